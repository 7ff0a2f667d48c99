/*
 * Checks lookups the program answers from its product data without an MES. These are the placement
 * tree of a board, the completion of check-in data, the production data of the current changeover,
 * and operator messages handed to the display service. Calls go straight to the program's
 * listening port through MesCaller, and display messages are checked in the program's output.
 */
using System;
using System.Linq;
using System.Threading;
using Asm.As.Oib.StandIn;
using com.daltenor.oib.displayservice.data;
using com.daltenor.oib.setupcenter.data;
using com.daltenor.oib.siplacepro.data;
using com.daltenor.oib.traceability.data;
using MesStandIn;
using Xunit;

namespace OibProxy.Tests
{
    /// <summary>
    /// On the program with no MES registered: none of these calls needs it, and no other test there
    /// downloads a recipe, so the line has had no changeover before CurrentProductionDataFollowsTheDownload.
    /// </summary>
    [Collection("unregistered")]
    public class ProLookupTests
    {
        private readonly ProxyProcess proxy;

        public ProLookupTests(UnregisteredProxy unregistered)
        {
            proxy = unregistered.Proxy;
        }

        /// <summary>
        /// Calls the named service method on the program's listening port and answers its return
        /// value, so each test reads as a list of service calls.
        /// </summary>
        private object Call(string method, params object[] args)
        {
            return MesCaller.Call("localhost", proxy.ListenPort, method, args);
        }

        [Fact]
        public void BoardPlacementsAndCheckInDataComeFromPro()
        {
            // Board1's tree holds R1 and C1 on top, and a first child panel with U1 plus a nested
            // panel whose single placement is omitted. A second child panel is named Panel2, and
            // C2 sits on the bottom.
            var info = (PlacementInfo)Call("getPlacementForBoard", "Boards.Board1");
            Board board = Assert.Single(info.boardElements).board;
            Assert.Equal("Boards.Board1", board.fullPath);
            Assert.Equal(new[] { "R1", "C1" }, board.topSide.placements.Select(p => p.refDesignator));
            var panel = board.topSide.childpanels[0].panel;
            Assert.Equal("U1", Assert.Single(panel.placements).refDesignator);
            Assert.True(Assert.Single(panel.childPanels[0].panel.placements).omit);
            Assert.Equal("Panel2", board.topSide.childpanels[1].panel.name);
            Assert.Equal("C2", Assert.Single(board.bottomSide.placements).refDesignator);

            // Only board id, line, recipe and scan time are sent. The setup, the target boards of
            // Recipe2 and the line's stations are filled in by the program.
            var data = (CheckInData)Call("completeCheckinData",
                new CheckInData { boardID = "BRD-1", lineName = "Line1", recipe = "Recipes.Recipe2", scanTime = DateTime.UtcNow });
            Assert.Equal("BRD-1", data.boardID);
            Assert.Equal("Setup1", data.recipeInfo.setupName);
            Assert.Equal(new[] { "Boards.Board1", "Boards.Board2" }, data.recipeInfo.targetBoards.Select(b => b.boardFullPath));
            Assert.Equal(new[] { "Line1.Station1", "Line1.Station2", "Line1.Station3" }, data.lineInfo.stations.Select(s => s.stationFullPath));
        }

        [Fact]
        public void CurrentProductionDataFollowsTheDownload()
        {
            Assert.Null(Call("getCurrentLineProductionData"));

            // Index 0 with Lanes 1 is expected to land on the left conveyor as Order-1001 with
            // Recipe1.
            proxy.Push("SiplaceProEventPort", "RecipeSecifiedForStation", new DownloadRequest { ProductionSchedule = "Schedule1", Index = 0, Lanes = 1 });
            LineChangeoverEventArgs current = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            // The push does not wait for the changeover, so the query is repeated every 100 ms for
            // up to 20 seconds until it answers something other than null.
            while ((current = (LineChangeoverEventArgs)Call("getCurrentLineProductionData")) == null && DateTime.Now < end)
            {
                Thread.Sleep(100);
            }
            Assert.True(current != null, proxy.Output);
            Assert.Equal("Order-1001", current.conveyorInfoLeft.orderId);
            Assert.Equal("Recipes.Recipe1", current.conveyorInfoLeft.recipeName);
            Assert.Equal("Boards.Board1", current.conveyorInfoLeft.board.fullPath);
            Assert.Equal("Setup1", current.setup.setupName);
            Assert.Equal(new[] { "Line1.Station1", "Line1.Station2", "Line1.Station3" }, current.machineSetups.Select(m => m.machineLocator.machineName));
        }

        [Fact]
        public void OperatorMessageReachesTheDisplay()
        {
            // A fresh GUID makes the awaited output line belong to this call alone, even if
            // another test sent a message earlier.
            string text = Guid.NewGuid().ToString("N");
            Call("SendMessageByStationPath", "Line1.Station2", text, "details", AcknowledgementType.YesNo, true, SeverityLevel.Error);
            Assert.True(proxy.WaitFor("DisplayService: SendMessageByStationPath path='Line1.Station2' text='" + text
                + "' description='details' ack=YesNo callback=True severity=Error"), proxy.Output);
        }

        [Fact]
        public void MessagePathsResolveToTheConfiguredLineAndItsStations()
        {
            // Null, empty and "*" line paths all resolve to the configured Line1. For a station
            // path, "*" is the first station and "#" is the last, Station3.
            var cases = new[]
            {
                new { Method = "SendMessageByLinePathAllStations", Path = (string)null, Expected = "Line1" },
                new { Method = "SendMessageByLinePathAllStations", Path = "", Expected = "Line1" },
                new { Method = "SendMessageByLinePathAllStations", Path = "*", Expected = "Line1" },
                new { Method = "SendMessageByLinePathFirstStation", Path = "*", Expected = "Line1" },
                new { Method = "SendMessageByStationPath", Path = "*", Expected = "Line1.Station1" },
                new { Method = "SendMessageByStationPath", Path = "#", Expected = "Line1.Station3" },
            };
            foreach (var c in cases)
            {
                // Each case gets its own text so one case cannot satisfy the wait of the next. The
                // failure message names the method and the path, with null written out.
                string text = Guid.NewGuid().ToString("N");
                Call(c.Method, c.Path, text, "", AcknowledgementType.None, false, SeverityLevel.Information);
                Assert.True(proxy.WaitFor("DisplayService: " + c.Method + " path='" + c.Expected + "' text='" + text + "'"),
                    c.Method + "(" + (c.Path ?? "null") + ")\n" + proxy.Output);
            }
        }
    }
}
