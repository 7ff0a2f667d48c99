/*
 * Logs a block of process statistics once a minute until asked to stop. DoWork is meant to run on
 * a thread of its own, which it names and then blocks. RequestStop sets a volatile flag that the
 * loop reads only at the top of each pass, so stopping can take up to the full 60 second sleep. On
 * every tenth pass, starting with the first, the key/value pairs handed in through setVersionList
 * are appended to the block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace com.daltenor.mes.proxy
{
    public class StatisticWorker
    {
        /// <summary>
        /// Volatile so that a stop request made on another thread is seen by the worker loop and
        /// not read from a cached copy.
        /// </summary>
        private volatile Boolean _shouldStop;
        private DateTime startupTime = DateTime.Now;
        /// <summary>
        /// Counts the passes already logged. Passes 0, 10, 20 and so on also print the version
        /// list, which at one pass a minute is about every ten minutes.
        /// </summary>
        private Int64 count = 0;
        private List<com.daltenor.oib.KeyValue> versionList;

        public StatisticWorker()
        {
        }

        public void DoWork()
        {
            // This names the thread that runs the worker, not the one that constructed it.
            Thread.CurrentThread.Name = "StatisticThread";
            while (!_shouldStop)
            {
                // A fresh Process object is taken each pass so memory and CPU figures are current;
                // it is disposed once the pass has logged them.
                Process currentProcess = Process.GetCurrentProcess();
                System.Diagnostics.ProcessThreadCollection threads = currentProcess.Threads;

                TimeSpan uptime = DateTime.Now - startupTime;

                // Memory sizes are divided by 1024, and the format puts a literal dot before the
                // last three digits, so kilobytes read as megabytes: 126,418,944 bytes gives
                // 123456, which is shown as "123.456 Mb".
                string statistic = "dalteNor.OIB.Adapter Statistics\n"
                                   + String.Format("   {0,-21}: {1}\n", "Adapter started", startupTime.ToLocalTime())
                                   + String.Format("   {0,-21}: {1}\n", "uptime",  uptime)
                                   + String.Format("   {0,-21}: {1}\n", "MachineName", currentProcess.MachineName)
                                   + String.Format("   {0,-21}: {1}\n", "MainModule", currentProcess.MainModule)
                                   + String.Format("   {0,-21}: {1,9:####0\\.###} Mb\n", "PrivateMemorySize64", currentProcess.PrivateMemorySize64 / 1024)
                                   + String.Format("   {0,-21}: {1,9:####0\\.###} Mb\n", "PeakWorkingSet64", currentProcess.PeakWorkingSet64 / 1024)
                                   + String.Format("   {0,-21}: {1,9:####0\\.###} Mb\n", "WorkingSet64", currentProcess.WorkingSet64 / 1024)
                                   + String.Format("   {0,-21}: {1,9:####0\\.###} Mb\n", "MinWorkingSet", WorkingSetLimit(() => currentProcess.MinWorkingSet) / 1024)
                                   + String.Format("   {0,-21}: {1,9:####0\\.###} Mb\n", "MaxWorkingSet", WorkingSetLimit(() => currentProcess.MaxWorkingSet) / 1024)
                                   + String.Format("   {0,-21}: {1}\n", "TotalProcessorTime", currentProcess.TotalProcessorTime)
                                   + String.Format("   {0,-21}: {1}\n", "UserProcessorTime", currentProcess.UserProcessorTime)
                                   + String.Format("   {0,-21}: {1}\n", "Threads", threads.Count)
                    ;

                // only every 10 iteration
                if (count % 10 == 0)
                {
                    // The list may not be set yet. Until setVersionList is called, only the
                    // process figures are logged.
                    if (versionList != null)
                    {
                        foreach (var item in versionList)
                        {
                            statistic += String.Format("   {0,-21}: {1}\n", item.key, item.value);
                        }
                    }
                }
                LogHandler.log(Constants.LOGGER, TraceEventType.Information, statistic);
                currentProcess.Dispose();

                // count is raised only after the sleep, so when the next pass tests it, it equals
                // the number of passes already logged.
                Thread.Sleep(60000);
                count++;
            }
        }

        /// <summary>
        /// Mono on Linux cannot read the working-set limits and throws; they are shown as 0 there.
        /// </summary>
        private static long WorkingSetLimit(Func<IntPtr> limit)
        {
            try
            {
                return limit().ToInt64();
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public void RequestStop()
        {
            _shouldStop = true;
        }

        /// <summary>
        /// Keeps a reference to the caller's list rather than a copy, so changes the caller makes
        /// later appear on the next tenth pass.
        /// </summary>
        public void setVersionList(List<com.daltenor.oib.KeyValue> versionList)
        {
            this.versionList = versionList;
        }
    }
}
