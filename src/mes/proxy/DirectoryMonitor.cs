/*
 * Polls the ./xml folder and turns each file it finds into one of several message objects, then
 * hands that object to the receiver stored through the setters or the boardGateKeeperReceiver
 * property. For each file, the text before the root element is cut off. The first name from a
 * fixed list found anywhere in the text picks the XmlSerializer type, and the result is dispatched
 * by its exact runtime type. The setters and the property must be assigned before Start, because
 * Run reads those fields on its own thread. A file is deleted once it has been read, whether it
 * parsed or not; if reading or deleting throws, the file stays for the next pass.
 */
using System;
using System.Xml.Serialization;
using Asm.As.Oib.Client;
using com.daltenor.oib.linecontrol.data;
using com.daltenor.oib.monitoring.data;
using com.daltenor.oib.setupcenter.data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Daltenor.Oib;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;
using www.siplace.com.OIB._2009._03.Traceability.Contracts.Data;
using MaterialMovedReport = com.daltenor.oib.setupcenter.data.MaterialMovedReport;
using FeederPlacedReport = www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederPlacedReport;
using PackagingUnitLocation = www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation;
using PackagingUnitConsumedReport = com.daltenor.oib.setupcenter.data.PackagingUnitConsumedReport;

namespace com.daltenor.mes.proxy
{
    class DirectoryMonitor
    {
        /// <summary>
        /// Ends the polling loop in Run once it is true. It is checked only between passes over the
        /// folder, so a pass already under way finishes first.
        /// </summary>
        private bool _isShutdown = false;
        /// <summary>
        /// These receivers and siplacePro are filled by the internal setters below and read by the
        /// dispatch in Run without a null check. A message whose target is not set ends in the
        /// dispatch catch and is logged.
        /// </summary>
        private TraceabilityReceiver traceOibReceiver;
        private MonitoringReceiver monitoringReceiver;
        private SetupCenterReceiver setupCenter;
        private SetupCenterExternalControlReceiver externalcontrolReceiver;
        private com.daltenor.oib.siplacepro.service.SiplacePro siplacePro;

        public Daltenor.Oib.ChangeoverReceiver changeoverReceiver { get; set; }

        /// <summary>
        /// Receives VirtualInkspotBoardRequest messages from Run; assign it before Start, like the
        /// setters.
        /// </summary>
        public Daltenor.Oib.BoardGateKeeperReceiver boardGateKeeperReceiver { get; set; }

        /// <summary>
        /// The thread is a background thread, so it ends with the process.
        /// </summary>
        public void Start() { Thread thread = new Thread(new ThreadStart(Run)) { IsBackground = true }; thread.Start(); }

        /// <summary>
        /// Loops until _isShutdown is set. Each pass lists the folder and, for every file in turn,
        /// reads, trims, deserializes, dispatches and deletes it before moving to the next; errors
        /// at any step are logged and the loop carries on.
        /// </summary>
        public void Run()
        {
            // Names the thread so log and debugger output can tell it apart from others.
            Thread.CurrentThread.Name = "DirectoryMonitor";
            while (!_isShutdown)
            {
                try
                {
                    // The path is relative, so it resolves against the process working directory.
                    // A missing folder throws here and goes to the outer catch, which waits a
                    // second and lists again.
                    string[] files = Directory.GetFiles("./xml");
                    if (files.Length == 0)
                    {
                        // An empty folder is checked again after one second.
                        Thread.Sleep(1000);
                        continue;
                    }

                    for (int i = 0; i < files.Length; i++)
                    {
                        // The file may have been removed since the listing; such an entry is
                        // skipped but is still followed by the one-second pause.
                        if (File.Exists(files[i]))
                        {
                            FileInfo fileInfo = new FileInfo(files[i]);
                            // Only names ending in xml are logged, but every listed file goes
                            // through the same parse and delete.
                            if (files[i].EndsWith("xml"))
                            {
                                Console.WriteLine("FILE: " + files[i] + " :Size>" + fileInfo.Length);
                            }

                            // Stays empty if the file vanishes before it is opened; then no
                            // serializer runs and only the delete is attempted.
                            String xmlString = "";
                            // The reader is closed on every path, so the file can be deleted.
                            if (File.Exists(files[i]))
                            using (StreamReader sr = new StreamReader(files[i], Encoding.Default))
                            {
                                xmlString = sr.ReadToEnd();
                                // Everything before the first '<' is dropped, such as a byte order
                                // mark or stray text. A file with no '<' is kept whole, is tried
                                // once like any other text below and is deleted.
                                int idx = Math.Max(xmlString.IndexOf("<"), 0);
                                xmlString = xmlString.Substring(idx);
                                // Declarations and comments ahead of the root are skipped so the
                                // root element comes first. Example: "<?xml version='1.0'?><!-- x
                                // --><DownloadData>" becomes "<DownloadData>". Searching from
                                // index 1 moves past the current '<'. A file holding only a
                                // declaration stops at it, matches no root and is deleted.
                                while ((xmlString.StartsWith("<?") || xmlString.StartsWith("<!--")) && xmlString.IndexOf("<", 1) > 0)
                                {
                                    idx = xmlString.IndexOf("<",1);
                                    xmlString = xmlString.Substring(idx);
                                }
                                sr.BaseStream.Seek(idx, SeekOrigin.Begin);
                                sr.BaseStream.Position = idx;
                                // UTF-8 keeps non-ASCII text in names and paths as it was read.
                                Byte[] byteArray = Encoding.UTF8.GetBytes(xmlString);
                                // The trimmed text is parsed from memory rather than from the
                                // file, and this reader's default UTF-8 decoding gives back the
                                // same string.
                                MemoryStream stream = new MemoryStream(byteArray);
                                StreamReader read = new StreamReader(stream);
                                sr.BaseStream.Seek(idx, SeekOrigin.Begin);
                                sr.BaseStream.Position = idx;

                                // Both stay null when none of the listed names is found, and such
                                // a file is deleted without dispatch.
                                XmlSerializer serializer = null;
                                Object objResult = null;
                                try
                                {
                                    // The first name found anywhere in the text wins, not the root
                                    // element's name, so the order of these tests matters.
                                    // Example: a DownloadData file that mentions TraceabilityData
                                    // in a value reaches the TraceabilityData test first and is
                                    // handed to that serializer.
                                    if (xmlString.Contains("MaterialMovedReport"))
                                    {
                                        serializer = new XmlSerializer(typeof (MaterialMovedReport));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("StationEventComposite"))
                                    {
                                        serializer = new XmlSerializer(typeof (StationEventComposite));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("BoardProcessedData"))
                                    {
                                        serializer = new XmlSerializer(typeof (BoardProcessedData));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("FeederPlacedReport"))
                                    {
                                        serializer = new XmlSerializer(typeof(FeederPlacedReport));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("TraceabilityData"))
                                    {
                                        serializer = new XmlSerializer(typeof (TraceabilityData));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("ArrayOfPackagingUnitLocation"))
                                    {
                                        serializer = new XmlSerializer(typeof (PackagingUnitLocation[]));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("DownloadData"))
                                    {
                                        serializer = new XmlSerializer(typeof(DownloadData));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("PackagingUnitConsumedReport"))
                                    {
                                        serializer = new XmlSerializer(typeof(PackagingUnitConsumedReport));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("LineChangeoverEventArgs"))
                                    {
                                        serializer = new XmlSerializer(typeof(LineChangeoverEventArgs));
                                        objResult = serializer.Deserialize(read);
                                    }
                                    else if (xmlString.Contains("VirtualInkspotBoardRequest"))
                                    {
                                        serializer = new XmlSerializer(typeof(com.daltenor.oib.boardgatekeeper.data.VirtualInkspotBoardRequest));
                                        objResult = serializer.Deserialize(read);
                                    }
                                }
                                catch (Exception any) 
                                { 
                                    // A parse failure leaves objResult null, so the file skips
                                    // dispatch but is still deleted below.
                                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "error processing xml file, ", any);

                                    Thread.Sleep(1000);
                                    sr.Close();
                                }

                                // Non-null only when a serializer ran and returned a result.
                                if (null != objResult)
                                {
                                    // Each receiver is called on this thread, so a slow call
                                    // delays every file still waiting in the folder.
                                    try
                                    {
                                        // The type comparison is exact, so a subclass of a listed
                                        // type matches no branch and is dropped without a log
                                        // entry.
                                        if (objResult.GetType() == typeof (MaterialMovedReport))
                                        {
                                            // The setup-center report is converted by
                                            // MaterialMovedReportHelper into the request shape and
                                            // wrapped in MaterialMovedEventArgs. It is then passed
                                            // to the setup-center handler with a new Object as
                                            // sender.
                                            var src = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service.MaterialMovedReportRequest();
                                            src.MaterialMovedReport = MaterialMovedReportHelper.get((MaterialMovedReport)objResult);
                                            MaterialMovedEventArgs arg = new MaterialMovedEventArgs(src);
                                            setupCenter.SetupCenterMaterialMoved(new Object(), arg);
                                            
                                        }
                                        else if (objResult.GetType() == typeof(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederPlacedReport))
                                        {

                                        }
                                        else if (objResult.GetType() == typeof (StationEventComposite))
                                        {
                                            monitoringReceiver.StationEventReceived((StationEventComposite) objResult);
                                        }
                                        else if (objResult.GetType() == typeof (BoardProcessedData))
                                        {
                                            monitoringReceiver.BoardProcesseDataReceived((BoardProcessedData) objResult);
                                        }
                                        else if (objResult.GetType() == typeof (TraceabilityData))
                                        {
                                            traceOibReceiver.TraceDataReceived((TraceabilityData) objResult);
                                        }
                                        else if (objResult.GetType() == typeof (PackagingUnitLocation[]))
                                        {
                                            // The whole array of packaging-unit locations goes to
                                            // the external-control receiver in one call.
                                            externalcontrolReceiver.GetPackagingUnitControlStatus((PackagingUnitLocation[]) objResult);
                                        }
                                        else if (objResult.GetType() == typeof (DownloadData))
                                        {
                                            DownloadData downloadData = (DownloadData)objResult;
                                            siplacePro.Download(downloadData);
                                        }
                                        else if (objResult.GetType() == typeof(PackagingUnitConsumedReport))
                                        {
                                        }
                                        else if (objResult.GetType() == typeof(LineChangeoverEventArgs))
                                        {
                                        }
                                        else if (objResult.GetType() == typeof(com.daltenor.oib.boardgatekeeper.data.VirtualInkspotBoardRequest))
                                        {
                                            com.daltenor.oib.boardgatekeeper.data.VirtualInkspotBoardRequest request = (com.daltenor.oib.boardgatekeeper.data.VirtualInkspotBoardRequest)objResult;
                                            boardGateKeeperReceiver.VirtualInkspotData(request);
                                            
                                        }
                                    }
                                    catch (Exception any)
                                    {
                                        // Catches any receiver failure, including a receiver field
                                        // that was never set, so one bad message does not stop the
                                        // loop.
                                        LogHandler.log("dalteNor-OIB", TraceEventType.Error, "error processing xml file failed, probably no DataInterface available\n", any);
                                    }

                                    sr.Close();
                                }

                            }
                            // Runs after the using block has released the file. A file that
                            // parsed, failed to parse or matched no name is removed in the same
                            // way.
                            fileInfo.Delete();
                        }
                        // Paces processing to at most one file per second, including entries
                        // skipped because they were gone.
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception any)
                {
                    // Reached for errors outside the per-file parse and dispatch, such as listing,
                    // opening or deleting. Only the message is logged, and the rest of the current
                    // listing is abandoned until the next pass, so a file that could not be
                    // deleted is tried again.
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, "error processing xml file, " + any.Message);
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Each setter only stores the reference. Call them before Start, because Run reads these
        /// fields from its own thread without locking.
        /// </summary>
        internal void setTraceReceiver(TraceabilityReceiver traceOibReceiver)
        {
            this.traceOibReceiver = traceOibReceiver;
        }

        internal void setMonitoringReceiver(MonitoringReceiver monitoringReceiver)
        {
            this.monitoringReceiver = monitoringReceiver;
        }

        internal void setSiplacePro(com.daltenor.oib.siplacepro.service.SiplacePro siplacePro)
        {
            this.siplacePro = siplacePro;
        }

        internal void setSetupCenterReceiver(SetupCenterReceiver setupCenter)
        {
            this.setupCenter = setupCenter;
        }

        internal void setSetupCenterExternalControl(SetupCenterExternalControlReceiver externalcontrolReceiver)
        {
            this.externalcontrolReceiver = externalcontrolReceiver;
        }
    }
}
