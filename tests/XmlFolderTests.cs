/*
 * Checks the watched xml folder and the XML export of the proxy. Drop puts files into the shared
 * proxy's xml folder, and Gone polls until they are deleted. A file must reach the MES and then be
 * deleted, or be deleted with an error logged when its content is unknown or broken. Separate
 * proxy processes check the folder beside the program when started elsewhere, and the export of
 * messages into an output folder, which Exported polls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using com.daltenor.oib.linecontrol.data;
using Xunit;

namespace OibProxy.Tests
{
    [Collection("proxy")]
    public class XmlFolderTests
    {
        private readonly SharedProxy shared;

        public XmlFolderTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void FileInXmlFolderReachesTheMesAndIsDeleted()
        {
            int mark = shared.Mark();
            string file = Drop("download.xml", "<?xml version=\"1.0\"?><DownloadData><lineName>Line1</lineName><stationName>Line1.Station2</stationName>" +
                "<conveyorLanes>Left</conveyorLanes><jobName>Xml-Job-1</jobName></DownloadData>");

            // The predicate picks the DownloadEvent by jobName, so other DownloadEvents after the
            // mark are passed over.
            var data = (DownloadData)DownloadGateKeeperTests.WaitForMes(shared, "DownloadEvent", mark, d => ((DownloadData)d).jobName == "Xml-Job-1").Args[0];
            Assert.Equal("Line1.Station2", data.stationName);
            Assert.True(Gone(file), shared.Proxy.Output);

            // names and paths beyond ASCII arrive as written
            Drop("umlaut.xml", "<DownloadData><lineName>Line1</lineName><stationName>Line1.Station2</stationName>" +
                "<conveyorLanes>Left</conveyorLanes><jobName>Xml-Größe-ü</jobName></DownloadData>");
            // The same mark is reused, and the predicate still singles out this file's event.
            DownloadGateKeeperTests.WaitForMes(shared, "DownloadEvent", mark, d => ((DownloadData)d).jobName == "Xml-Größe-ü");
        }

        [Fact]
        public void UnknownAndBrokenFilesAreDeleted()
        {
            // Error lines counted before the drops, so only new ones count.
            int errors = shared.Proxy.Count("error processing xml file, ");
            string unknown = Drop("unknown.xml", "<Unknown><a>1</a></Unknown>");
            Assert.True(Gone(unknown), shared.Proxy.Output);
            // The process's file-descriptor listing must not name the file, so the proxy does not
            // hold it open after deleting it.
            Assert.DoesNotContain("unknown.xml", OpenFiles(shared.Proxy.Id));

            string broken = Drop("broken.xml", "<BoardProcessedData> this is not xml");
            string text = Drop("text.xml", "no markup here");
            string declaration = Drop("declaration.xml", "<?xml version=\"1.0\"?>");

            // Malformed XML, plain text and a bare declaration are all deleted as well.
            Assert.True(Gone(broken) && Gone(text) && Gone(declaration), shared.Proxy.Output);
            // At least one new error line is required, not one per file.
            Assert.True(shared.Proxy.Count("error processing xml file, ") > errors, shared.Proxy.Output);
        }

        [Fact]
        public void XmlFolderBesideTheProgramIsWatchedWhenStartedElsewhere()
        {
            using (var proxy = new ProxyProcess("elsewhere", null, "xml", "elsewhere"))
            {
                Assert.True(proxy.WaitFor("Initialization completed"), proxy.Output);
                Assert.Contains("directory ./xml exists, start scanning", proxy.Output);
            }
        }

        [Theory]
        [InlineData("true")]
        [InlineData("false")]
        public void MessageIsLoggedAsXmlAndExported(string xmlLogging)
        {
            // Export is on in both cases, and only logging of the message as XML changes.
            var settings = new Dictionary<string, string> { { "xmlLogging", xmlLogging }, { "xmlExport", "true" } };
            using (var proxy = new ProxyProcess(settings, "output"))
            {
                Assert.True(proxy.WaitFor("Initialization completed"), proxy.Output);
                proxy.Push("SiplaceProEventPort", "RecipeSecifiedForStation", DownloadGateKeeperTests.Download("Schedule1", 0, 1));

                string exported = Exported(proxy, "DownloadData");
                // Exported files are named digits_digits_Type.xml.
                Assert.Matches(@"^\d+_\d+_DownloadData\.xml$", Path.GetFileName(exported));
                Assert.Contains("<jobName>Order-1001</jobName>", File.ReadAllText(exported));
                // With xmlLogging false the log is not checked, because || returns before WaitFor
                // runs.
                Assert.True(xmlLogging == "false" || proxy.WaitFor("<jobName>Order-1001</jobName>"), proxy.Output);
                Assert.Contains("<String>Line1.Station1</String>", File.ReadAllText(Exported(proxy, "LineChangeoverEventArgs")));

                // a null entry in an array member is left out
                proxy.Push("MonitoringReceiverPort", "BoardProcessed", new BoardProcessedData
                {
                    ProcessedBoards = new List<ProcessedBoard> { null, new ProcessedBoard { Barcode = "BRD-24", StationTime = DateTime.UtcNow } }
                });
                // The null entry in ProcessedBoards is left out. The board after it is still
                // exported, and no write failure text lands in the file.
                string boards = File.ReadAllText(Exported(proxy, "BoardProcessedData"));
                Assert.Contains("<barcode>BRD-24</barcode>", boards);
                Assert.DoesNotContain("write failed", boards);
            }
        }

        private static string Exported(ProxyProcess proxy, string type)
        {
            string output = Path.Combine(proxy.Folder, "output");
            DateTime end = DateTime.Now.AddSeconds(20);
            // Polls every 50 ms for up to 20 s for a file matching *_Type.xml and then takes the
            // first match. On timeout the test fails with the process output.
            while (!Directory.GetFiles(output, "*_" + type + ".xml").Any() && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            string exported = Directory.GetFiles(output, "*_" + type + ".xml").FirstOrDefault();
            Assert.True(exported != null, proxy.Output);
            return exported;
        }

        /// <summary>
        /// Writes the file beside ./xml and moves it in, so the program never reads it half written.
        /// </summary>
        private string Drop(string name, string text)
        {
            string temp = Path.Combine(shared.Proxy.Folder, name);
            string file = Path.Combine(shared.Proxy.Folder, "xml", name);
            File.WriteAllText(temp, text);
            // File.Move throws if the target name already exists in xml, so each drop needs a name
            // not still waiting there.
            File.Move(temp, file);
            return file;
        }

        /// <summary>
        /// The files the process holds open, as /proc lists them.
        /// </summary>
        private static string OpenFiles(int id)
        {
            var ls = Process.Start(new ProcessStartInfo("ls", "-l /proc/" + id + "/fd") { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, so a full pipe cannot block
            // ls.
            string text = ls.StandardOutput.ReadToEnd();
            ls.WaitForExit();
            return text;
        }

        private static bool Gone(string file)
        {
            // Polls every 50 ms for up to 20 s, and returns true once the file no longer exists.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (File.Exists(file) && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            return !File.Exists(file);
        }
    }
}
