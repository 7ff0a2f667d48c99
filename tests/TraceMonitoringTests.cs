using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;
using Mon = Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using MonDom = com.daltenor.oib.monitoring.data;
using Trc = www.siplace.com.OIB._2009._03.Traceability.Contracts.Data;
using TrcDom = com.daltenor.oib.traceability.data;

namespace OibProxy.Tests
{
    [Collection("proxy")]
    public class TraceMonitoringTests
    {
        private readonly SharedProxy shared;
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
            var sent = (TrcDom.TraceabilityData)shared.WaitForMes("NewTraceabilityData", mark).Args[0];
            Assert.Equal(new object[] { "BRD-19", "Line1", "Line1.Station1", now }, new object[] { sent.boardID, sent.line, sent.station, sent.dateBegin });
        }

        [Fact]
        public void RejectionAnswersOfTheMesReachTheOperator()
        {
            var answers = new Dictionary<string, string>
            {
                { "RC_TRCDATA_REJECTED", "Die letzte Station wurde gestoppt, da dalteNor die Tracedaten als fehlerhaft erkannt hat." },
                { "RC_TRCDATA_REJECTED:Board BRD-20 has no solder paste inspection", "Board BRD-20 has no solder paste inspection" },
            };
            foreach (var answer in answers)
            {
                string notice = "OperatorNotification: TraceDataRejected '" + answer.Value + "'";
                int before = shared.Proxy.Count(notice);
                using (shared.Answer("NewTraceabilityData", "<string>" + answer.Key + "</string>"))
                {
                    Assert.True(shared.Proxy.Push<bool>("TraceServicePort", "TraceabilityData", new Trc.TraceabilityData { BoardID = "BRD-20" }));
                }
                Assert.True(WaitForMore(notice, before), shared.Proxy.Output);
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
            shared.Proxy.Push("MonitoringReceiverPort", "StationEvent", StationEvent(now, 2));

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
            DateTime old = now.AddHours(-2);
            string[] logs =
            {
                "ignore BoardProcessedEvent because one of its stationEvents is older than configured time 01:00:00",
                "ignore StationEvent because its time",
                "do not push StationEvent to java because it doesn't contain any stateTransitions!",
            };
            int[] before = logs.Select(shared.Proxy.Count).ToArray();
            int mark = shared.Mark();

            shared.Proxy.Push("MonitoringReceiverPort", "BoardProcessed", new Mon.BoardProcessedData
            {
                ProcessedBoards = new List<Mon.ProcessedBoard> { new Mon.ProcessedBoard { StationTime = now }, new Mon.ProcessedBoard { StationTime = old } },
            });
            shared.Proxy.Push("MonitoringReceiverPort", "StationEvent", StationEvent(old, 1));
            shared.Proxy.Push("MonitoringReceiverPort", "StationEvent", StationEvent(now, 0));

            for (int i = 0; i < logs.Length; i++)
            {
                Assert.True(WaitForMore(logs[i], before[i]), shared.Proxy.Output);
            }
            Assert.DoesNotContain(shared.Mes.Calls.Skip(mark), c => c.Method == "BoardProcessedEventReceived" || c.Method == "StationEventReceived");
        }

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
