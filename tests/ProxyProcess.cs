/*
 * Starts the program as a child process in a folder of its own and gives tests ways to talk to it
 * and watch it. The constructor copies the built files, reserves free loopback ports, writes them
 * and any given settings into the copied config, and starts the process with stdin kept open.
 * Every line of stdout and stderr is collected in one list under a lock. WaitFor and Count search
 * that list, and Push posts events to the program's event ports. Stop and Dispose end the program
 * through the console, with a kill as last resort.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace OibProxy.Tests
{
    /// <summary>
    /// The program as its README starts it: `mono OibProxy.exe` in a folder of its own, with its
    /// settings and line model, stdin left open; its output is collected line by line.
    /// </summary>
    public class ProxyProcess : IDisposable
    {
        private readonly Process process;
        /// <summary>
        /// Output and error lines in arrival order. The list is also the monitor that WaitFor
        /// sleeps on and Add pulses.
        /// </summary>
        private readonly List<string> lines = new List<string>();

        public string Folder { get; private set; }
        public int ListenPort { get; private set; }
        /// <summary>
        /// The port chosen for each settings key, as written into the config.
        /// </summary>
        public Dictionary<string, int> Ports { get; private set; }

        public int Id
        {
            get { return process.Id; }
        }

        /// <summary>
        /// Copies the program into a new folder, sets free ports and the given settings, creates
        /// the given sub-folders (./xml, ./output) and starts it.
        /// </summary>
        public ProxyProcess(Dictionary<string, string> settings = null, params string[] folders) : this(null, settings, folders)
        {
        }

        /// <summary>
        /// The same, started from the sub-folder workingFolder (one of the folders), as a service
        /// manager starts the program elsewhere.
        /// </summary>
        public ProxyProcess(string workingFolder, Dictionary<string, string> settings, params string[] folders)
        {
            // The test assembly's folder holds the built program, so its dll, exe, config and xml
            // files are copied from there.
            string source = AppDomain.CurrentDomain.BaseDirectory;
            Folder = Path.Combine(Path.GetTempPath(), "oibproxy-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            foreach (string file in Directory.GetFiles(source).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".config") || f.EndsWith(".xml")))
            {
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            }
            foreach (string folder in folders)
            {
                Directory.CreateDirectory(Path.Combine(Folder, folder));
            }

            string[] portKeys = { "ListenPort", "SiplaceProEventPort", "DisplayServiceEventPort", "SetupCenterNotifyPort", "SetupCenterExternalControlPort",
                                  "TraceServicePort", "MonitoringReceiverPort", "BoardGateKeeperEventPort" };
            // All listeners bind port 0 at once so the operating system hands out distinct ports.
            // They are closed again before the program starts and binds them itself.
            var free = portKeys.Select(k => new TcpListener(IPAddress.Loopback, 0)).ToList();
            free.ForEach(l => l.Start());
            Ports = new Dictionary<string, int>();
            var all = new Dictionary<string, string>();
            for (int i = 0; i < portKeys.Length; i++)
            {
                Ports[portKeys[i]] = ((IPEndPoint)free[i].LocalEndpoint).Port;
                all[portKeys[i]] = Ports[portKeys[i]].ToString();
            }
            free.ForEach(l => l.Stop());
            ListenPort = Ports["ListenPort"];
            // Given settings are applied after the ports, so they can override a chosen port.
            foreach (var pair in settings ?? new Dictionary<string, string>())
            {
                all[pair.Key] = pair.Value;
            }
            string config = Path.Combine(Folder, "OibProxy.exe.config");
            XDocument document = XDocument.Load(config);
            // Only keys already present in appSettings get a value. A setting with no matching add
            // element is left out without notice.
            foreach (XElement add in document.Root.Element("appSettings").Elements("add"))
            {
                string value;
                if (all.TryGetValue((string)add.Attribute("key"), out value))
                {
                    add.SetAttributeValue("value", value);
                }
            }
            document.Save(config);

            process = new Process();
            // The exe is run with mono. The working directory is Folder itself unless
            // workingFolder names one of the created sub-folders.
            process.StartInfo = new ProcessStartInfo("mono", Path.Combine(Folder, "OibProxy.exe"))
            {
                WorkingDirectory = Path.Combine(Folder, workingFolder ?? ""),
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Standard error goes into the same list as output, so WaitFor finds messages on
            // either stream.
            process.OutputDataReceived += (sender, e) => Add(e.Data);
            process.ErrorDataReceived += (sender, e) => Add(e.Data);
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        private void Add(string line)
        {
            // A null line marks the end of the stream and is not stored.
            if (line == null) return;
            lock (lines)
            {
                lines.Add(line);
                // Wakes every waiting WaitFor so it re-checks the list with the new line.
                Monitor.PulseAll(lines);
            }
        }

        public string Output
        {
            get { lock (lines) { return string.Join("\n", lines); } }
        }

        /// <summary>
        /// Waits until the output holds the text; false after the timeout.
        /// </summary>
        public bool WaitFor(string text, int milliseconds = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            lock (lines)
            {
                // Each line is tested on its own, so the text must lie within one line.
                while (!lines.Any(l => l.Contains(text)))
                {
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0) return false;
                    // Monitor.Wait releases the lock while sleeping so Add can append. The
                    // remaining time is recomputed after each wake.
                    Monitor.Wait(lines, left);
                }
                return true;
            }
        }

        public int Count(string text)
        {
            lock (lines) { return lines.Count(l => l.Contains(text)); }
        }

        public bool WaitForExit(int milliseconds, out int exitCode)
        {
            bool exited = process.WaitForExit(milliseconds);
            // After a timed wait succeeds, the untimed WaitForExit also waits for the redirected
            // streams to be read to their end, so Output is complete.
            if (exited) process.WaitForExit();
            // exitCode is 0 when the process has not exited, so callers must check the return
            // value first.
            exitCode = exited ? process.ExitCode : 0;
            return exited;
        }

        /// <summary>
        /// Enter on the console: the program stops.
        /// </summary>
        public void Stop()
        {
            try
            {
                // An empty line on stdin is the Enter the program waits for, and stdin is closed
                // after it. Write errors are ignored, for the process may already have ended.
                process.StandardInput.WriteLine();
                process.StandardInput.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Posts the XML of the request to the bus stand-in's port, as the bus pushes an event;
        /// answers the reply's body.
        /// </summary>
        public string Push(string portKey, string eventName, object request)
        {
            // A null request posts an empty body. Otherwise the request's runtime type decides the
            // XML.
            string body = "";
            if (request != null)
            {
                var text = new StringWriter();
                new XmlSerializer(request.GetType()).Serialize(text, request);
                body = text.ToString();
            }
            using (var client = new HttpClient())
            {
                // The event name is the path on the port of the given settings key. The call
                // blocks until the answer arrives.
                var response = client.PostAsync("http://localhost:" + Ports[portKey] + "/" + eventName,
                    new StringContent(body, Encoding.UTF8, "text/xml")).Result;
                string reply = response.Content.ReadAsStringAsync().Result;
                // A non-success status throws with the status and the body, so a test fails with
                // the program's own reason.
                if (!response.IsSuccessStatusCode)
                {
                    throw new InvalidOperationException(eventName + " answered " + response.StatusCode + ": " + reply);
                }
                return reply;
            }
        }

        public T Push<T>(string portKey, string eventName, object request)
        {
            // The reply body must be XML that deserializes to T.
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(Push(portKey, eventName, request)));
        }

        public void Dispose()
        {
            Stop();
            // Stop asks the program to end, and after 3 seconds it is killed. A failing kill, such
            // as on a process that has already ended, is ignored.
            if (!process.WaitForExit(3000))
            {
                try { process.Kill(); } catch (Exception) { }
            }
        }
    }
}
