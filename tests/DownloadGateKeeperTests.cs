using System;
using System.Linq;
using System.Threading;
using Asm.As.Oib.Client.CustomExtensions;
using Asm.As.Oib.StandIn;
using com.daltenor.oib.boardgatekeeper.data;
using com.daltenor.oib.linecontrol.data;
using MesStandIn;
using Xunit;
using LineChangeoverEventArgs = com.daltenor.oib.setupcenter.data.LineChangeoverEventArgs;
using Bgk = www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service;

namespace OibProxy.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and passes the collection's
    /// fixture, here the one running program, to the constructor.
    /// </summary>
    [Collection("proxy")]
    public class DownloadGateKeeperTests
    {
        private readonly SharedProxy shared;

        public DownloadGateKeeperTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void DownloadsOfTheLineAndProLinkStateReachTheMes()
        {
            int mark = shared.Mark();
            // Schedule2 belongs to a line the program is not configured for. Waiting for its skip
            // message before the second push makes sure it was handled first, so the
            // DoesNotContain check further down really covers it.
            shared.Proxy.Push("SiplaceProEventPort", "RecipeSecifiedForStation", Download("Schedule2", 0, 1));
            Assert.True(shared.Proxy.WaitFor("skip DownloadEvent for not configured line 'Line2'"), shared.Proxy.Output);
            shared.Proxy.Push("SiplaceProEventPort", "RecipeSecifiedForStation", Download("Schedule1", 1, 2));

            // Index 1 and Lanes 2 are expected to come out as element id 2, job Order-1002 and
            // Recipe2 on the Right lane. The predicate picks the Station3 event of that job among
            // all DownloadEvent calls after the mark.
            var data = (DownloadData)WaitForMes(shared, "DownloadEvent", mark, d => ((DownloadData)d).stationName == "Line1.Station3" && ((DownloadData)d).jobName == "Order-1002").Args[0];
            Assert.Equal(new[] { "Line1", "Right", "Order-1002", "Recipes.Recipe2", "Schedule1" },
                new[] { data.lineName, data.conveyorLanes, data.jobName, data.recipeName, data.productionScheduleName });
            Assert.Equal(2, data.productionScheduleElementId);
            Assert.Equal(new[] { "Boards.Board1", "Boards.Board2" }, data.placementInfo.boardElements.Select(e => e.board.fullPath));
            Assert.DoesNotContain(shared.Mes.Calls.Skip(mark), c => c.Method == "DownloadEvent" && ((DownloadData)c.Args[0]).lineName != "Line1");

            // A null request posts an empty body. Waiting for the disconnect before pushing the
            // reconnect keeps the two notifications in that order.
            shared.Proxy.Push("SiplaceProEventPort", "ServiceUnreachable", null);
            shared.WaitForMes("onServiceDisconnect", mark);
            shared.Proxy.Push("SiplaceProEventPort", "ServiceReconnect", null);
            shared.WaitForMes("onServiceReconnect", mark);
        }

        [Fact]
        public void DownloadOnTheLastStationIsALineChangeover()
        {
            int mark = shared.Mark();
            // Index 0 with Lanes 1 is the download expected to fill the left conveyor info with
            // Recipe1 and Board1.
            shared.Proxy.Push("SiplaceProEventPort", "RecipeSecifiedForStation", Download("Schedule1", 0, 1));

            // Changeover events with no left conveyor info are passed over by the predicate rather
            // than failing on null.
            var changeover = (LineChangeoverEventArgs)WaitForMes(shared, "LineChangeoverEvent", mark,
                c => ((LineChangeoverEventArgs)c).conveyorInfoLeft != null && ((LineChangeoverEventArgs)c).conveyorInfoLeft.recipeName == "Recipes.Recipe1").Args[0];
            Assert.Contains("Changeover completed for line 'Line1'", shared.Proxy.Output);
            Assert.Equal("Boards.Board1", changeover.conveyorInfoLeft.board.fullPath);
            Assert.Equal("Setup1", changeover.setup.setupName);
            Assert.Equal(new[] { "Line1.Station1", "Line1.Station2", "Line1.Station3" }, changeover.machineSetups.Select(m => m.machineLocator.machineName));
        }

        [Fact]
        public void BoardRequestCarriesTheMesDecision()
        {
            int mark = shared.Mark();
            using (shared.Answer("VirtualInkspotBoardRequest",
                "<BoardRequestResult><reason>x-out on panel 1</reason><requestResult>Accepted</requestResult><subPanelStates>" +
                "<SubPanelState><panelName>P1</panelName><place>false</place><reason>bad mark</reason></SubPanelState>" +
                "<SubPanelState><panelName>P2</panelName><place>true</place><reason>ok</reason></SubPanelState></subPanelStates></BoardRequestResult>"))
            {
                var result = shared.Proxy.Push<Bgk.BoardRequestResult>("BoardGateKeeperEventPort", "BoardRequest", BoardRequest());

                // The MES sees the request as sent, still Pending, with the position's line Line1
                // turned into the station name Line1.Station1.
                var request = (VirtualInkspotBoardRequest)shared.WaitForMes("VirtualInkspotBoardRequest", mark).Args[0];
                Assert.Equal("BC-4711", request.boardRequestData.board.barcode);
                Assert.Equal("Line1.Station1", request.boardRequestData.position.machineName);
                Assert.Equal("Pending", request.boardRequestResult.requestResult);
                Assert.Equal(new[] { "Accepted", "x-out on panel 1" }, new[] { result.RequestResult, result.Reason });
                // Place and Reason of each sub-panel are joined into one string. P1 is expected
                // False from the answer although the request had it true.
                Assert.Equal(new[] { "False bad mark", "True ok" }, result.VIHResult.SubPanelStates.Select(s => s.Place + " " + s.Reason));
            }
        }

        internal static DownloadRequest Download(string schedule, int index, int lanes)
        {
            return new DownloadRequest { ProductionSchedule = schedule, Index = index, Lanes = lanes };
        }

        /// <summary>
        /// Both sub-panels start with Place true, so a test can tell which ones the answer or the
        /// rejection turned to false. BoardTime is the current UTC time.
        /// </summary>
        internal static VirtualInkspotHandlerBoardRequest BoardRequest()
        {
            return new VirtualInkspotHandlerBoardRequest
            {
                BoardRequestData = new Bgk.BoardRequestData
                {
                    Board = new Bgk.BoardData { Barcode = "BC-4711", BoardTime = DateTime.UtcNow },
                    Position = new Bgk.PositionData { Line = "Line1", Conveyor = "Left" },
                },
                RecipeFullPath = "Recipes.Recipe1",
                BoardRequestResult = new Bgk.BoardRequestResult
                {
                    RequestResult = "Pending",
                    VIHResult = new Bgk.VirtualInkspotHandlingData
                    {
                        SubPanelStates = new[] { new Bgk.SubPanelState { PanelName = "P1", Place = true }, new Bgk.SubPanelState { PanelName = "P2", Place = true } },
                    },
                },
            };
        }

        /// <summary>
        /// The first call of the method after the mark whose first argument matches.
        /// </summary>
        internal static MesListener.Call WaitForMes(SharedProxy shared, string method, int mark, Func<object, bool> match)
        {
            // Polls every 50 ms for up to 20 seconds, re-reading the call record each time because
            // the program adds calls while the test waits. The predicate sees only the first
            // argument of each call.
            DateTime end = DateTime.Now.AddSeconds(20);
            MesListener.Call call;
            while ((call = shared.Mes.Calls.Skip(mark).FirstOrDefault(c => c.Method == method && match(c.Args[0]))) == null && DateTime.Now < end)
            {
                Thread.Sleep(50);
            }
            // On timeout the test fails with the program's whole output, to show what happened.
            Assert.True(call != null, "the MES got no matching " + method + "\n" + shared.Proxy.Output);
            return call;
        }
    }

    [Collection("unregistered")]
    public class GateKeeperWithoutMesTests
    {
        private readonly UnregisteredProxy unregistered;

        public GateKeeperWithoutMesTests(UnregisteredProxy unregistered)
        {
            this.unregistered = unregistered;
        }

        [Fact]
        public void BoardRequestIsRejectedWithoutMes()
        {
            // With no MES registered the gate keeper must reject on its own. It keeps the two
            // sub-panels of the request but sets none of them to be placed.
            var result = unregistered.Proxy.Push<Bgk.BoardRequestResult>("BoardGateKeeperEventPort", "BoardRequest", DownloadGateKeeperTests.BoardRequest());

            Assert.Equal(new[] { "Rejected", "Rejected because DataInterface was not available" }, new[] { result.RequestResult, result.Reason });
            Assert.Equal(2, result.VIHResult.SubPanelStates.Length);
            Assert.All(result.VIHResult.SubPanelStates, s => Assert.False(s.Place));
        }
    }
}
