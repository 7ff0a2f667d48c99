/*
 * Pushes traceability and monitoring events into the proxy's ports and checks what the MES
 * receives. It also checks how MES rejection and fault answers reach the operator, and which
 * monitoring events are filtered out. Most tests use the shared proxy, taking a mark of the MES
 * calls or counting log lines first, so earlier tests cannot satisfy them. The fault test starts
 * its own proxy instead and points it at a local listener. AnswerFaults serves that listener on a
 * background thread and refuses every call except setChannelName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.daltenor.artes.ihap;
using MesStandIn;
using Xunit;
using Mon = Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using MonDom = com.daltenor.oib.monitoring.data;
using Trc = www.siplace.com.OIB._2009._03.Traceability.Contracts.Data;
using TrcDom = com.daltenor.oib.traceability.data;
using Sc = www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace OibProxy.Tests
{
    [Collection("proxy")]
    public class TraceMonitoringTests
    {
        private readonly SharedProxy shared;
        /// <summary>
        /// The current UTC time cut to whole seconds. Integer division of the ticks by
        /// TicksPerSecond drops the fraction, so 08:00:00.734 becomes 08:00:00, and compared values
        /// carry no sub-second part.
        /// </summary>
        private readonly DateTime now = new DateTime(DateTime.UtcNow.Ticks / TimeSpan.TicksPerSecond * TimeSpan.TicksPerSecond, DateTimeKind.Utc);

        public TraceMonitoringTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void TraceabilityDataReachesTheMesAndIsAcknowledged()
        {
            int mark = shared.Mark();
            var data = new Trc.TraceabilityData { BoardID = "BRD-19", Line = "Line1", Station = "Line1.Station1", DateBegin = now };

            Assert.True(shared.Proxy.Push<bool>("TraceServicePort", "TraceabilityData", data));
            // The trace port answers true, and the MES receives NewTraceabilityData with board,
            // line, station and begin time unchanged.
            var sent = (TrcDom.TraceabilityData)shared.WaitForMes("NewTraceabilityData", mark).Args[0];
            Assert.Equal(new object[] { "BRD-19", "Line1", "Line1.Station1", now }, new object[] { sent.boardID, sent.line, sent.station, sent.dateBegin });
        }

        [Fact]
        public void RejectionAnswersOfTheMesReachTheOperator()
        {
            // Keys are MES answers and values are the operator texts expected for them. The bare
            // code gives a fixed text, while a code followed by a colon passes the text after the
            // colon on.
            var answers = new Dictionary<string, string>
            {
                { "RC_TRCDATA_REJECTED", "Die letzte Station wurde gestoppt, da dalteNor die Tracedaten als fehlerhaft erkannt hat." },
                { "RC_TRCDATA_REJECTED:Board BRD-20 has no solder paste inspection", "Board BRD-20 has no solder paste inspection" },
            };
            foreach (var answer in answers)
            {
                string notice = "OperatorNotification: TraceDataRejected '" + answer.Value + "'";
                // Counted before the push, because the same notice may already be in the output
                // from an earlier test or loop round.
                int before = shared.Proxy.Count(notice);
                using (shared.Answer("NewTraceabilityData", "<string>" + answer.Key + "</string>"))
                {
                    // The trace port still answers true when the MES rejects the data. The
                    // rejection only shows as an operator notification.
                    Assert.True(shared.Proxy.Push<bool>("TraceServicePort", "TraceabilityData", new Trc.TraceabilityData { BoardID = "BRD-20" }));
                }
                Assert.True(WaitForMore(notice, before), shared.Proxy.Output);
            }
        }

        [Fact]
        public void FaultAnswersOfTheMesAreFailuresAndCloseTheirChannels()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // setInterfaceHost.
            var mes = new TcpListener(IPAddress.Loopback, 0);
            mes.Start();
            // A background thread does not keep the test run alive while the accept loop is still
            // running.
            new Thread(() => AnswerFaults(mes)) { IsBackground = true }.Start();
            try
            {
                // A separate proxy process, so the refused registration does not touch the shared
                // one.
                using (var proxy = new ProxyProcess())
                {
                    Assert.True(proxy.WaitFor("Initialization completed"), proxy.Output);
                    proxy.WaitFor("OibBoardGateKeeperEvents: started");
                    // setInterfaceHost makes the proxy connect to the listener. The fault answered
                    // to RegisterAdapter comes back to this caller as MesFaultException, carrying
                    // the refusal text.
                    var fault = Assert.Throws<MesFaultException>(() => MesCaller.Call("localhost", proxy.ListenPort, "setInterfaceHost", ((IPEndPoint)mes.LocalEndpoint).Port, "127.0.0.1", "localhost", Environment.MachineName));
                    Assert.Contains("RegisterAdapter refused", fault.Message);
                    Assert.True(proxy.WaitFor("ADAPTER: interfaceControlChannel#0 connectionClosed"), proxy.Output);

                    // With the MES refusing, trace data is still accepted but the operator gets
                    // the rejection notice, and every control-status location gets state 2.
                    Assert.True(proxy.Push<bool>("TraceServicePort", "TraceabilityData", new Trc.TraceabilityData { BoardID = "BRD-22" }));
                    Assert.True(proxy.WaitFor("OperatorNotification: TraceDataRejected 'Die letzte Station wurde gestoppt"), proxy.Output);
                    var results = proxy.Push<Sc.ExternalControlResult[]>("SetupCenterExternalControlPort", "GetPackagingUnitControlStatus", SetupCenterReportTests.Locations());
                    Assert.All(results, r => Assert.Equal(2, r.ResultState));
                }
            }
            finally
            {
                // Stopping the listener makes a pending AcceptTcpClient throw, which ends the
                // AnswerFaults thread through its outer catch.
                mes.Stop();
            }
        }

        /// <summary>
        /// A data interface that answers setChannelName and a fault to every other call.
        /// </summary>
        private static void AnswerFaults(TcpListener mes)
        {
            try
            {
                while (true)
                {
                    // Connections are served one at a time, and the next is accepted only after
                    // the current one ends.
                    using (TcpClient client = mes.AcceptTcpClient())
                    {
                        var input = new IhapInputStream(client.GetStream());
                        var output = new IhapOutputStream(client.GetStream());
                        // An IOException, such as the proxy closing the connection, ends this
                        // connection and returns to accepting.
                        try
                        {
                            while (true)
                            {
                                // When readBoolean returns true, no call is read and nothing is
                                // answered, and the loop reads again.
                                if (input.readBoolean()) continue;
                                string name = input.readCall().getOverloadMethodName();
                                if (name == "setChannelName") output.writeSuccessReply(null);
                                else output.writeFaultReply(FaultCode.APP_METHOD_ERROR, new Exception(name + " refused"));
                                // Flush sends the reply before the next read blocks.
                                output.Flush();
                            }
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        [Fact]
        public void BoardProcessedAndStationEventReachTheMes()
        {
            int mark = shared.Mark();
            shared.Proxy.Push("MonitoringReceiverPort", "BoardProcessed", new Mon.BoardProcessedData
            {
                ProcessedBoards = new List<Mon.ProcessedBoard> { new Mon.ProcessedBoard { Barcode = "BRD-21", PanelCount = 4, StationTime = now } },
            });
            // Two identical transitions, of which the test checks the first.
            shared.Proxy.Push("MonitoringReceiverPort", "StationEvent", StationEvent(now, 2));

            // Each event is looked for among the MES calls after the mark, with barcode, panel
            // count and time carried over.
            var boards = (MonDom.BoardProcessedData)shared.WaitForMes("BoardProcessedEventReceived", mark).Args[0];
            MonDom.ProcessedBoard board = Assert.Single(boards.processedBoards);
            Assert.Equal(new object[] { "BRD-21", 4, now }, new object[] { board.barcode, board.panelCount, board.stationTime });
            var station = (MonDom.StationEventComposite)shared.WaitForMes("StationEventReceived", mark).Args[0];
            Assert.Equal(now, station.stationTime);
            Assert.Equal(new object[] { 2, "Producing" }, new object[] { station.stateTransitions[0].processingArea, station.stateTransitions[0].stationState });
        }

        [Fact]
        public void OldEventsAndStationEventsWithoutTransitionsAreNotPushed()
        {
            // Two hours back, older than the 01:00:00 limit the proxy names in its log.
            DateTime old = now.AddHours(-2);
            string[] logs =
            {
                "ignore BoardProcessedEvent because one of its stationEvents is older than configured time 01:00:00",
                "ignore StationEvent because its time",
                "do not push StationEvent to java because it doesn't contain any stateTransitions!",
            };
            // Counts of each log line before the pushes. Each count must then grow by at least
            // one.
            int[] before = logs.Select(shared.Proxy.Count).ToArray();
            int mark = shared.Mark();

            // One current board and one old board in the same event. The old one makes the whole
            // event ignored.
            shared.Proxy.Push("MonitoringReceiverPort", "BoardProcessed", new Mon.BoardProcessedData
            {
                ProcessedBoards = new List<Mon.ProcessedBoard> { new Mon.ProcessedBoard { StationTime = now }, new Mon.ProcessedBoard { StationTime = old } },
            });
            // An old station event is dropped for its time, and a current one with zero
            // transitions is not pushed.
            shared.Proxy.Push("MonitoringReceiverPort", "StationEvent", StationEvent(old, 1));
            shared.Proxy.Push("MonitoringReceiverPort", "StationEvent", StationEvent(now, 0));

            for (int i = 0; i < logs.Length; i++)
            {
                Assert.True(WaitForMore(logs[i], before[i]), shared.Proxy.Output);
            }
            // After all three log lines have appeared, none of these events may show among the MES
            // calls after the mark.
            Assert.DoesNotContain(shared.Mes.Calls.Skip(mark), c => c.Method == "BoardProcessedEventReceived" || c.Method == "StationEventReceived");
        }

        /// <summary>
        /// Builds a station event at the given time with that many identical transitions, each in
        /// area 2 and state Producing. A count of 0 gives an empty list.
        /// </summary>
        private static Mon.StationEventComposite StationEvent(DateTime time, int transitions)
        {
            return new Mon.StationEventComposite
            {
                StationTime = time,
                StateTransitions = Enumerable.Range(0, transitions)
                    .Select(i => new Mon.StateTransition { ProcessingArea = 2, StationState = Asm.As.Oib.Monitoring.Proxy.Business.Types.StationState.Producing }).ToList(),
            };
        }

        private bool WaitForMore(string text, int before)
        {
            // Polls every 50 ms for up to 20 s until the line occurs more often than before, and
            // returns false on timeout.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (shared.Proxy.Count(text) <= before)
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
