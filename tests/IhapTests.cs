/*
 * Talks to the program's listening port over the iHap protocol and checks three things. Argument
 * values must survive the round trip with their types, and faults must carry a code and a message
 * naming their cause. A ping between calls must get no answer while the connection keeps serving.
 * The first two tests go through shared.Call, while the ping test writes the stream by hand on its
 * own TCP connection.
 */
using System;
using System.Net.Sockets;
using com.daltenor.artes.ihap;
using com.daltenor.oib.displayservice.data;
using com.daltenor.oib.traceability.data;
using MesStandIn;
using Xunit;

namespace OibProxy.Tests
{
    /// <summary>
    /// The iHap protocol as the program serves it: SocketAdapter, IhapHandler, OIBServiceImpl.
    /// </summary>
    [Collection("proxy")]
    public class IhapTests
    {
        private readonly SharedProxy shared;

        public IhapTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void ValuesComeBackWithTheirTypes()
        {
            // Milliseconds, UTC kind, a non-ASCII character, a negative number, an extreme date
            // and a null are each chosen to show one way the encoding could lose a value.
            var scanTime = new DateTime(2026, 3, 4, 5, 6, 7, 890, DateTimeKind.Utc);
            var sent = new CheckInData
            {
                boardID = "Board-\u00fc-77",
                checkInErrorCode = -3,
                criticalMSDExpireDate = new DateTime(9999, 12, 31, 0, 0, 0, DateTimeKind.Utc),
                scanTime = scanTime,
                lineName = "Line1",
                recipe = null,
            };
            var back = (CheckInData)shared.Call("completeCheckinData", sent);
            Assert.Equal("Board-\u00fc-77", back.boardID);
            Assert.Equal(-3, back.checkInErrorCode);
            Assert.Equal(sent.criticalMSDExpireDate, back.criticalMSDExpireDate);
            Assert.Equal(scanTime, back.scanTime);
            Assert.Equal(DateTimeKind.Utc, back.scanTime.Kind);
            Assert.Null(back.recipe);
            // lineInfo was not sent: the program fills it from its line model, with three stations
            // for Line1.
            Assert.Equal("Line1", back.lineInfo.fullPath);
            Assert.Equal(3, back.lineInfo.stations.Length);

            // The null description is expected in the program's output as description=''.
            shared.Call("SendMessageByStationPath", "Line1.Station2", "text", null, AcknowledgementType.YesNo, true, SeverityLevel.Warning);
            Assert.True(shared.Proxy.WaitFor("path='Line1.Station2' text='text' description='' ack=YesNo callback=True severity=Warning"), shared.Proxy.Output);
        }

        [Fact]
        public void FaultsNameTheirCause()
        {
            // Trim is not a service method, so the program must answer METHOD_NOT_FOUND with the
            // method's name.
            var unknown = Assert.Throws<MesFaultException>(() =>
                MesCaller.Call("localhost", shared.Proxy.ListenPort, typeof(string).GetMethod("Trim", Type.EmptyTypes), new object[0]));
            Assert.Equal(FaultCode.METHOD_NOT_FOUND, unknown.Code);
            Assert.Equal("Unknown method 'Trim'", unknown.Message);

            // A null station path makes the service method fail. The fault carries
            // APP_METHOD_ERROR and the exception message, which is checked only by its start.
            var failed = Assert.Throws<MesFaultException>(() =>
                shared.Call("SendMessageByStationPath", null, "text", "", AcknowledgementType.None, false, SeverityLevel.Error));
            Assert.Equal(FaultCode.APP_METHOD_ERROR, failed.Code);
            Assert.StartsWith("Object reference not set to an instance of an object", failed.Message);
        }

        [Fact]
        public void PingGetsNoReplyAndTheNextCallIsServed()
        {
            using (var client = new TcpClient("localhost", shared.Proxy.ListenPort))
            {
                var output = new IhapOutputStream(client.GetStream());
                // A true flag sent alone is a ping. Half a second with no bytes available shows it
                // got no reply.
                output.writeBoolean(true);
                output.Flush();
                System.Threading.Thread.Sleep(500);
                Assert.Equal(0, client.Available);

                // A false flag is written before the call itself. The reply on the same connection
                // shows the ping left the stream in step.
                output.writeBoolean(false);
                output.call(MesCaller.Find(typeof(com.daltenor.mes.domain.OIBService), "isSetupStation"), new object[0]);
                output.Flush();
                var reply = (IhapSuccessReply)new IhapInputStream(client.GetStream()).readReply();
                Assert.Equal(false, reply.getReturnValue());
            }
        }
    }
}
