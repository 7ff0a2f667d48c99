/*
 * Checks the reports and control requests that the SetupCenter side pushes into the proxy on its
 * notify and external-control ports. They must reach the MES converted from the contract types
 * (Sc) into the MES data types (Dom), and MES answers must be converted back.
 * SetupCenterReportTests runs against the shared proxy. SetupCenterReportWithoutMesTests uses the
 * unregistered proxy, where reports only reach the log and every requested location gets a failed
 * result. Locations supplies the same two-location request to both classes.
 */
using System;
using System.Linq;
using Xunit;
using Dom = com.daltenor.oib.setupcenter.data;
using Sc = www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;
using ScService = www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace OibProxy.Tests
{
    [Collection("proxy")]
    public class SetupCenterReportTests
    {
        private readonly SharedProxy shared;

        public SetupCenterReportTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void FeederPlacedReachesTheMesConvertedOnItsChannel()
        {
            var time = new DateTime(2026, 12, 14, 8, 0, 0, DateTimeKind.Utc);
            // A request without a report goes first. The receiver fails and the proxy logs it, and
            // the test waits for that log line before going on.
            shared.Proxy.Push("SetupCenterNotifyPort", "FeederPlaced", new ScService.FeederPlacedReportRequest());
            Assert.True(shared.Proxy.WaitFor("calling SetupCenterNotifyReceiver.FeederPlaced in eventHandler failed"), shared.Proxy.Output);
            // MES calls recorded before this mark are skipped below, so only calls caused by the
            // full report count.
            int mark = shared.Mark();
            string reply = shared.Proxy.Push("SetupCenterNotifyPort", "FeederPlaced", new ScService.FeederPlacedReportRequest
            {
                FeederPlacedReport = new Sc.FeederPlacedReport
                {
                    FactoryLocation = "Hall 1",
                    TimeStamp = time,
                    FeederLocations = new[] { new Sc.FeederLocation { FeederId = "F-17", Track = 3, TableId = "T1", Location = 1,
                                                                      Machine = new Sc.MachineLocator { MachineName = "Line1.Station1" } } },
                },
            });

            // The notify port answers with an empty reply.
            Assert.Equal("", reply);
            var report = (Dom.FeederPlacedReport)shared.WaitForMes("FeederPlaced", mark).Args[0];
            // The report is sent on its own channel, whose name is set through setChannelName with
            // the prefix FeederPlacedChannel#.
            Assert.Contains(shared.Mes.Calls.Skip(mark), c => c.Method == "setChannelName" && ((string)c.Args[0]).StartsWith("FeederPlacedChannel#"));
            Assert.Equal("Hall 1", report.factoryLocation);
            Assert.Equal(time, report.timeStamp);
            Dom.FeederLocation feeder = Assert.Single(report.feederLocations);
            // Every field of the single feeder location arrives unchanged under its lower-case
            // name.
            Assert.Equal(new object[] { "F-17", 3, "T1", 1, "Line1.Station1" },
                         new object[] { feeder.feederId, feeder.track, feeder.tableId, feeder.location, feeder.machine.machineName });
        }

        [Fact]
        public void ControlStatusAnswerOfTheMesGoesBackWithTheBatchUnitFromTheRequest()
        {
            int mark = shared.Mark();
            Sc.ExternalControlResult[] results;
            // While the using block is open, the MES answers GetPackagingUnitControlStatus with
            // this XML. It holds state 1, unit PU1 with quantity 250, one message, and no batch
            // unit.
            using (shared.Answer("GetPackagingUnitControlStatus",
                "<ArrayOfExternalControlResult><ExternalControlResult><resultState>1</resultState><packagingUnit><uid>PU1</uid><quantity>250</quantity></packagingUnit>" +
                "<messages><ExternalControlResultMessage><message>checked</message></ExternalControlResultMessage></messages></ExternalControlResult></ArrayOfExternalControlResult>"))
            {
                // Only the first location is sent: PU1 with batch unit B1.
                results = shared.Proxy.Push<Sc.ExternalControlResult[]>("SetupCenterExternalControlPort", "GetPackagingUnitControlStatus", Locations().Take(1).ToArray());
            }

            var asked = (Dom.PackagingUnitLocation[])shared.WaitForMes("GetPackagingUnitControlStatus", mark).Args[0];
            Assert.Equal("PU1", Assert.Single(asked).packagingUnit.uid);
            Sc.ExternalControlResult result = Assert.Single(results);
            Assert.Equal(1, result.ResultState);
            Assert.Equal("checked", Assert.Single(result.Messages).Message);
            // B1 shows in the result although the MES answer has no batch unit, so it comes from
            // the location in the request.
            Assert.Equal(new object[] { "PU1", 250, "B1" },
                         new object[] { result.PackagingUnit.UID, result.PackagingUnit.Quantity, result.PackagingUnit.BatchPackagingUnit.UID });

            // An answer holding only a resultState still yields one result, here with state 2.
            using (shared.Answer("GetPackagingUnitControlStatus", "<ArrayOfExternalControlResult><ExternalControlResult><resultState>2</resultState></ExternalControlResult></ArrayOfExternalControlResult>"))
            {
                results = shared.Proxy.Push<Sc.ExternalControlResult[]>("SetupCenterExternalControlPort", "GetPackagingUnitControlStatus", Locations().Take(1).ToArray());
            }
            Assert.Equal(2, Assert.Single(results).ResultState);
            // Ping on the same port answers true.
            Assert.True(shared.Proxy.Push<bool>("SetupCenterExternalControlPort", "Ping", null));
        }

        /// <summary>
        /// Two locations: F-17 track 3 with PU1 and batch unit B1, and F-18 track 1 with PU2 and no
        /// batch unit. Tests send either the first one or both.
        /// </summary>
        internal static Sc.PackagingUnitLocation[] Locations()
        {
            return new[]
            {
                new Sc.PackagingUnitLocation
                {
                    ComponentLocation = new Sc.ComponentLocation { FeederId = "F-17", Track = 3 },
                    PackagingUnit = new Sc.PackagingUnit { UID = "PU1", BatchPackagingUnit = new Sc.PackagingUnit { UID = "B1" } },
                },
                new Sc.PackagingUnitLocation
                {
                    ComponentLocation = new Sc.ComponentLocation { FeederId = "F-18", Track = 1 },
                    PackagingUnit = new Sc.PackagingUnit { UID = "PU2" },
                },
            };
        }
    }

    /// <summary>
    /// Runs in its own collection against the UnregisteredProxy fixture, where pushes to the MES
    /// fail.
    /// </summary>
    [Collection("unregistered")]
    public class SetupCenterReportWithoutMesTests
    {
        private readonly UnregisteredProxy unregistered;

        public SetupCenterReportWithoutMesTests(UnregisteredProxy unregistered)
        {
            this.unregistered = unregistered;
        }

        [Fact]
        public void WithoutMesReportsAreOnlyLoggedAndEachLocationGetsAFailedResult()
        {
            ProxyProcess proxy = unregistered.Proxy;
            // The report is still accepted, and the failed push only shows in the log.
            proxy.Push("SetupCenterNotifyPort", "FeederPlaced", new ScService.FeederPlacedReportRequest { FeederPlacedReport = new Sc.FeederPlacedReport() });
            Assert.True(proxy.WaitFor("failed to push FeederPlaced to java receiver"), proxy.Output);

            foreach (string request in new[] { "GetPackagingUnitControlStatus", "GetNewPackagingUnitData" })
            {
                // Both requests return one result per sent location, in the order sent. Each has
                // state 2 and the same single message.
                var results = proxy.Push<Sc.ExternalControlResult[]>("SetupCenterExternalControlPort", request, SetupCenterReportTests.Locations());
                Assert.Equal(new[] { "PU1", "PU2" }, results.Select(r => r.PackagingUnit.UID));
                Assert.All(results, r => Assert.Equal(2, r.ResultState));
                Assert.All(results, r => Assert.Equal("dalteNor.MES.Suite DataInterface is not available!", Assert.Single(r.Messages).Message));
            }
        }
    }
}
