/*
 * Drives SetupCenter calls through the proxy that the "proxy" collection shares, and checks the
 * answers. It covers material placement and removal on one machine location, the life cycle of a
 * packaging unit, configuration and status queries, and how dates and an empty component name are
 * converted. Each test makes its own units under separate uids. Placed reads the actual setup of
 * Line1.Station3 back after each step, so every call's effect is checked before the next one runs.
 */
using System;
using System.Linq;
using com.daltenor.oib.setupcenter.data;
using Xunit;

namespace OibProxy.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share the SharedProxy fixture and run one after another, so
    /// anything a test leaves behind is seen by the next.
    /// </summary>
    [Collection("proxy")]
    public class SetupCenterCallTests
    {
        private readonly SharedProxy shared;

        public SetupCenterCallTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void MaterialPlacedOnALocationShowsInTheMachineSetupUntilTornDown()
        {
            // Table T9, location 5, track 7 on Line1.Station3, the machine that Placed reads back.
            ComponentLocation location = new ComponentLocation
            {
                machine = new MachineLocator { machineId = "Line1.Station3", machineName = "Line1.Station3", lineName = "Line1" },
                dockingStation = new DockingStation(), tableId = "T9", location = 5, track = 7
            };
            var located = new[] { location };
            try
            {
                shared.Call("Set", (object)new[] { new PackagingUnitLocation { componentLocation = location, packagingUnit = Unit("REEL-SET") } });
                // Each entry is uid:machineControllerState, and after Set the reel shows with
                // state 1.
                Assert.Equal(new[] { "REEL-SET:1" }, Placed());
                shared.Call("Deactivate", located, "empty");
                // Deactivate with reason "empty" keeps the reel on the location but drops its
                // state to 0.
                Assert.Equal(new[] { "REEL-SET:0" }, Placed());
                shared.Call("Activate", (object)located);
                // Refill after Activate replaces the reel, so only REEL-REFILL shows, again with
                // state 1.
                shared.Call("Refill", (object)new[] { new PackagingUnitLocation { componentLocation = location, packagingUnit = Unit("REEL-REFILL") } });
                Assert.Equal(new[] { "REEL-REFILL:1" }, Placed());
                // TearDown of Setup1 clears the location, so Placed returns an empty array.
                shared.Call("TearDown", "Setup1", located);
                Assert.Empty(Placed());
            }
            finally
            {
                // Runs even when an assertion fails, so neither reel stays in the shared
                // SetupCenter for later tests.
                shared.Call("Delete", (object)new[] { Unit("REEL-SET"), Unit("REEL-REFILL") });
            }
        }

        [Fact]
        public void PackagingUnitsAreCreatedLockedUpdatedAndDeleted()
        {
            PackagingUnit unit = Unit("REEL-NEW");
            unit.quantity = 100;
            // Creating the same uid twice gives resultState 0 the first time and 1 the second
            // time.
            Assert.Equal(0, Single("Create", unit).resultState);
            Assert.Equal(1, Single("Create", unit).resultState);
            Assert.Equal(100, Single("Get", Unit("REEL-NEW")).packagingUnit.quantity);

            // Lock stores its reason as the single entry of lockInfos, and Unlock empties the list
            // again.
            shared.Call("Lock", new[] { Unit("REEL-NEW") }, "damaged reel");
            Assert.Equal("damaged reel", Single("Get", Unit("REEL-NEW")).packagingUnit.lockInfos.Single().reason);
            shared.Call("Unlock", (object)new[] { Unit("REEL-NEW") });
            Assert.Empty(Single("Get", Unit("REEL-NEW")).packagingUnit.lockInfos);

            unit.quantity = 60;
            // Update is sent with the same unit object, now holding quantity 60 instead of 100.
            Assert.Equal(0, Single("Update", unit).resultState);
            Assert.Equal(60, Single("Get", Unit("REEL-NEW")).packagingUnit.quantity);

            Assert.Equal(0, Single("Delete", Unit("REEL-NEW")).resultState);
            // After Delete, Get of the uid answers resultState 1, the same code the duplicate
            // Create gave.
            Assert.Equal(1, Single("Get", Unit("REEL-NEW")).resultState);
        }

        [Fact]
        public void QueriesAnswerFromTheSetupCenter()
        {
            var configuration = (Configuration)shared.Call("GetConfiguration");
            LineConfiguration line = configuration.lineConfigurations.Single(l => l.lineName == "Line1");
            Assert.Equal(new[] { "Line1.Station1", "Line1.Station2", "Line1.Station3" }, line.machines.Select(m => m.machineId));
            Assert.Equal(true, shared.Call("IsConnected"));
            Assert.Equal("SetupCenterDB", shared.Call("GetDatabaseName"));
            shared.Call("SetMessageLevel", 3);
            // Output is passed as the failure message so that a failed wait shows the log.
            Assert.True(shared.Proxy.WaitFor("SetupCenter: SetMessageLevel 3"), shared.Proxy.Output);
            // Set back to 0 because the process keeps running for the other tests of the
            // collection.
            shared.Call("SetMessageLevel", 0);
        }

        [Fact]
        public void DatesAndComponentNameAreConvertedOnTheWayToTheSetupCenter()
        {
            PackagingUnit unit = Unit("REEL-DATES");
            unit.componentBarcode = "BARCODE-1";
            // An empty componentName comes back replaced by the component barcode.
            unit.componentName = "";
            unit.expiryDate = new DateTime(2038, 12, 29, 23, 59, 59, DateTimeKind.Utc);
            unit.manufacturerDate = new DateTime(2038, 12, 29, 23, 59, 58, DateTimeKind.Utc);
            unit.msdOpenDate = new DateTime(1970, 12, 31, 23, 59, 59, DateTimeKind.Utc);
            // an unknown unit comes back from the stand-in as it received it
            PackagingUnit received = Single("Get", unit).packagingUnit;
            // The expiry date comes back replaced by a fixed far-future value. The manufacturer
            // date, only one second earlier, passes unchanged, and msdOpenDate comes back as
            // DateTime.MinValue.
            Assert.Equal(new DateTime(9999, 12, 31, 23, 59, 59), received.expiryDate);
            Assert.Equal(unit.manufacturerDate, received.manufacturerDate);
            Assert.Equal(DateTime.MinValue, received.msdOpenDate);
            Assert.Equal("BARCODE-1", received.componentName);
        }

        /// <summary>
        /// Every test unit carries the same component, with name equal to barcode, and differs only
        /// in uid.
        /// </summary>
        private static PackagingUnit Unit(string uid)
        {
            return new PackagingUnit { uid = uid, componentBarcode = "R-0603-10K", componentName = "R-0603-10K" };
        }

        private PackagingUnitResult Single(string method, PackagingUnit unit)
        {
            // Wraps the unit in a one-element array. Single throws unless exactly one result comes
            // back.
            return ((PackagingUnitResult[])shared.Call(method, (object)new[] { unit })).Single();
        }

        /// <summary>
        /// "uid:machineControllerState" of each unit placed on Line1.Station3.
        /// </summary>
        private string[] Placed()
        {
            // Flattens the component location states of all tables of the machine, giving an empty
            // array when nothing is placed.
            var setup = (MachineSetup)shared.Call("GetReducedActualSetup", "Line1.Station3");
            return setup.tables.SelectMany(t => t.componentLocationStates)
                .Select(s => s.packagingUnit.uid + ":" + s.machineControllerState).ToArray();
        }
    }
}
