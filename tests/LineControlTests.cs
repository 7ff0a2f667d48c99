/*
 * Calls the program's line control methods over iHap and reads their effect back through
 * GetLineStatus, which reports each Line1 station with a left and a right conveyor state. It
 * covers stopping, continuing and blocking, the fixed status answers, and starting a job, which
 * must lead to a DownloadEvent at the MES. States reduces the status to one left/right string per
 * station, in station order.
 */
using System.Linq;
using com.daltenor.oib.linecontrol.data;
using Xunit;

namespace OibProxy.Tests
{
    [Collection("proxy")]
    public class LineControlTests
    {
        private readonly SharedProxy shared;

        public LineControlTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void LineAndStationsAreStoppedContinuedAndBlocked()
        {
            // The try/finally returns Line1 to running and unblocked even when an assertion fails,
            // since the program is shared and later tests expect that state.
            try
            {
                Assert.Equal(true, shared.Call("StopLine", "Line1"));
                Assert.Equal("Stopped/Stopped", States()[0]);
                // Per the expected states, conveyor 1 is the left one and 3 means both: continuing
                // 1 after StopLine gives Running/Stopped, and continuing 3 leaves every station
                // Running/Running.
                Assert.Equal(true, shared.Call("ContinueLineConveyor", "Line1", 1));
                Assert.Equal("Running/Stopped", States()[0]);
                Assert.Equal(true, shared.Call("ContinueLine", "Line1"));
                Assert.Equal(true, shared.Call("StopLineConveyor", "Line1", 1));
                Assert.Equal("Stopped/Running", States()[0]);
                Assert.Equal(true, shared.Call("ContinueLineConveyor", "Line1", 3));

                // Blocking acts on Station2 only, so the first and third stations stay
                // Running/Running.
                Assert.Equal(true, shared.Call("BlockStationInputConveyor", "Line1.Station2", true, "MES"));
                Assert.Equal(new[] { "Running/Running", "Blocked/Blocked", "Running/Running" }, States());
                Assert.Equal(true, shared.Call("UnBlockStationInputConveyor", "Line1.Station2", "MES"));
                Assert.Equal("Running/Running", States()[1]);

                // Unknown line or station names answer false instead of raising a fault.
                Assert.Equal(false, shared.Call("StopLine", "NoSuchLine"));
                Assert.Equal(false, shared.Call("BlockStationInputConveyor", "Line1.NoSuchStation", true, "MES"));
            }
            finally
            {
                shared.Call("ContinueLine", "Line1");
                shared.Call("UnBlockStationInputConveyor", "Line1.Station2", "MES");
            }
        }

        [Fact]
        public void LineStatusQueriesAnswerFromLineControl()
        {
            Assert.Equal("LC-DB-0001", shared.Call("get_DatabaseId"));
            Assert.Equal("W. Europe Standard Time", shared.Call("GetAdapterTimeZone"));
            Assert.Equal("Schedule1", shared.Call("GetActiveProductionSchedule", "Line1"));
            var status = (LineControlLineStatus)shared.Call("GetLineStatus", "Line1");
            Assert.Equal("Schedule1", status.productionSchedule);
            Assert.Equal(new[] { "Line1.Station1", "Line1.Station2", "Line1.Station3" }, status.lineControlStationStati.Select(s => s.name));
            Assert.Equal("192.168.10.12", status.lineControlStationStati[1].hostIP);
            Assert.Equal("Running", status.lineControlStationStati[2].rightConveyorStatus.processState);
        }

        [Fact]
        public void StartingAJobOfTheActiveScheduleDownloadsItsRecipe()
        {
            int mark = shared.Mark();
            // The schedule "*" stands for the active one, Schedule1, in which Recipe2 is element
            // 1. Lane 2 becomes Lane2, downloaded to all three stations. errorText carries the
            // success message too, and serves as the assertion message if result is false.
            var started = (StartJobResult)shared.Call("startPlacementRecipe", "*", "Recipe2", 2);
            Assert.True(started.result, started.errorText);
            Assert.Equal("Download of 'Schedule1' element 1 on lane Lane2 started for 3 stations", started.errorText);
            var download = (DownloadData)shared.WaitForMes("DownloadEvent", mark).Args[0];
            Assert.Equal("Order-1002", download.jobName);
            var status = (LineControlLineStatus)shared.Call("GetLineStatus", "Line1");
            // Lane 2 shows up as the right conveyor of Station1.
            Assert.Equal("Recipes.Recipe2", status.lineControlStationStati[0].rightConveyorStatus.recipeName);
        }

        [Fact]
        public void UnknownScheduleOrJobIsNotStarted()
        {
            // Both an unknown schedule and an unknown job come back as a false result with an
            // explaining errorText, not as faults.
            var result = (StartJobResult)shared.Call("startPlacementRecipe", "NoSuchSchedule", "Recipe1", 1);
            Assert.False(result.result);
            Assert.Equal("ProductionSchedule 'NoSuchSchedule' not found in SIPLACE Pro.", result.errorText);

            result = (StartJobResult)shared.Call("startPlacementRecipe", "Schedule1", "NoSuchJob", 1);
            Assert.False(result.result);
            Assert.Equal("Job NoSuchJob not found in ProductionSchedule 'Schedule1'.", result.errorText);
        }

        /// <summary>
        /// "left/right" process state of each station of Line1.
        /// </summary>
        private string[] States()
        {
            // Stations come in line order, so index 0 is Station1 and index 1 is Station2.
            var status = (LineControlLineStatus)shared.Call("GetLineStatus", "Line1");
            return status.lineControlStationStati
                .Select(s => s.leftConveyorStatus.processState + "/" + s.rightConveyorStatus.processState).ToArray();
        }
    }
}
