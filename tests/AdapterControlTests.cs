using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using com.daltenor.artes.ihap;
using com.daltenor.mes.domain;
using com.daltenor.oib;
using MesStandIn;
using Xunit;

namespace OibProxy.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which these need because they share a
    /// proxy and one of them stops its monitoring receiver for a while.
    /// </summary>
    [Collection("proxy")]
    public class AdapterControlTests
    {
        private readonly SharedProxy shared;

        public AdapterControlTests(SharedProxy shared)
        {
            this.shared = shared;
        }

        [Fact]
        public void TwoClientsAreServedAtOnceAndOneLeaving()
        {
            using (var staying = new TcpClient("localhost", shared.Proxy.ListenPort))
            {
                var leaving = new TcpClient("localhost", shared.Proxy.ListenPort);
                // The local port is read because the proxy names a disconnected socket by the
                // client's address and port.
                int leavingPort = ((IPEndPoint)leaving.Client.LocalEndPoint).Port;
                Assert.Equal(true, Send(leaving, "ping"));
                Assert.Equal(true, Send(staying, "ping"));

                leaving.Close();
                Assert.True(shared.Proxy.WaitFor("Socket 127.0.0.1:" + leavingPort + " disconnected for IhapHandler"), shared.Proxy.Output);
                // The staying client must still be answered after the proxy has logged the other
                // one's disconnect.
                Assert.Equal(true, Send(staying, "ping"));
            }
        }

        [Fact]
        public void SetInterfaceHostRegistersWithTheMesAndRefusesAnotherHost()
        {
            // Marking first means setVersionInfo, setChannelName and RegisterAdapter are looked
            // for only among the calls this setInterfaceHost caused.
            int mark = shared.Mark();
            shared.Call("setInterfaceHost", shared.Mes.Port, "127.0.0.1", "localhost", Environment.MachineName);
            var versions = ((KeyValue[])shared.WaitForMes("setVersionInfo", mark).Args[0]).ToList();
            var calls = shared.Mes.Calls.Skip(mark).ToList();
            string channel = (string)calls.First(c => c.Method == "setChannelName" && ((string)c.Args[0]).StartsWith("interfaceControlChannel#")).Args[0];
            object[] register = calls.Single(c => c.Method == "RegisterAdapter").Args;
            // RegisterAdapter carries the proxy's listen port, an IPv4 address, the machine's DNS
            // host name and the plain machine name, in that order.
            Assert.Equal(shared.Proxy.ListenPort, register[0]);
            Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse((string)register[1]).AddressFamily);
            Assert.Equal(Dns.GetHostEntry(Environment.MachineName).HostName, register[2]);
            Assert.Equal(Environment.MachineName, register[3]);
            Assert.Contains(versions, v => v.key == "SetupCenter" && v.value == "7.3.0.0");
            Assert.Contains(versions, v => v.key == "SIPLACE.Monitoring" && v.value == "4.0.0.0");
            Assert.Contains(versions, v => v.key == "SiplacePro" && v.value == "6.5.0.0");
            Assert.Contains(versions, v => v.key == "OibSetupCenterProxy" && v.value == "7.3.0.0");
            Assert.Single(versions, v => v.key == "AsmApi");
            Assert.True(shared.Proxy.WaitFor("channel shut down finished for " + channel), shared.Proxy.Output);

            const string refused = "changing DataInterface communication parameter not allowed and not changed";
            // The count is taken before the second call, so the refusal for another address and
            // host must add a new log line, not reuse an earlier one.
            int warned = shared.Proxy.Count(refused);
            mark = shared.Mark();
            shared.Call("setInterfaceHost", shared.Mes.Port, "127.0.0.2", "localhost", "otherhost");
            Assert.DoesNotContain(shared.Mes.Calls.Skip(mark), c => c.Method == "RegisterAdapter");
            Assert.True(Until(() => shared.Proxy.Count(refused) > warned), shared.Proxy.Output);
        }

        [Fact]
        public void SetupStationRegistersAndSendsItsVersions()
        {
            // A private MES and a proxy started with isSetupStation=true, so the shared proxy's
            // settings stay untouched.
            var mes = new MesListener(0, null);
            mes.Start();
            try
            {
                using (var proxy = new ProxyProcess(new Dictionary<string, string> { { "isSetupStation", "true" } }))
                {
                    Assert.True(proxy.WaitFor("Initialization completed"), proxy.Output);
                    Assert.Equal(true, MesCaller.Call("localhost", proxy.ListenPort, "isSetupStation"));
                    MesCaller.Call("localhost", proxy.ListenPort, "setInterfaceHost", mes.Port, "127.0.0.1", "localhost", Environment.MachineName);
                    Assert.True(Until(() => mes.Calls.Any(c => c.Method == "setVersionInfo")), proxy.Output);
                    var versions = (KeyValue[])mes.Calls.First(c => c.Method == "setVersionInfo").Args[0];
                    Assert.Contains(versions, v => v.key == "SetupCenter" && v.value == "7.3.0.0");
                    // In a fresh process the first control channel is numbered 0.
                    Assert.True(proxy.WaitFor("channel shut down finished for interfaceControlChannel#0"), proxy.Output);
                }
            }
            finally
            {
                // Stopped in finally, so a failed assertion does not leave the listener running.
                mes.Stop();
            }
        }

        [Fact]
        public void PingIsSetupStationAndSetChannelNameAnswer()
        {
            Assert.Equal(true, shared.Call("ping"));
            Assert.Equal(false, shared.Call("isSetupStation"));
            Assert.Null(shared.Call("setChannelName", "mesChannel#7"));
            Assert.True(shared.Proxy.WaitFor("ADAPTER: setting channel name(mesChannel#7)"), shared.Proxy.Output);
        }

        [Fact]
        public void StoppedMonitoringReceiverTakesNoEventsUntilStartedAgain()
        {
            // While the receiver is stopped, a push must fail; restarting it in finally keeps it
            // working for later tests even when the assertion fails.
            shared.Call("stopMonitoringReceiver");
            try
            {
                Assert.ThrowsAny<Exception>(() => shared.Proxy.Push("MonitoringReceiverPort", "BoardProcessed", Boards()));
            }
            finally
            {
                shared.Call("startMonitoringReceiver");
            }
            int mark = shared.Mark();
            // After the restart, the same push has to reach the MES as
            // BoardProcessedEventReceived.
            shared.Proxy.Push("MonitoringReceiverPort", "BoardProcessed", Boards());
            shared.WaitForMes("BoardProcessedEventReceived", mark);
        }

        private static BoardProcessedData Boards()
        {
            return new BoardProcessedData
            {
                ProcessedBoards = new List<ProcessedBoard> { new ProcessedBoard { Barcode = "BRD-23", StationTime = DateTime.UtcNow } }
            };
        }

        private static object Send(TcpClient client, string method, params object[] args)
        {
            var output = new IhapOutputStream(client.GetStream());
            // A false boolean goes ahead of the call on the stream, and Flush sends the buffered
            // request before the reply is read.
            output.writeBoolean(false);
            output.call(MesCaller.Find(typeof(OIBService), method), args);
            output.Flush();
            // A reply that is not a success reply fails the cast and throws, which fails the test.
            return ((IhapSuccessReply)new IhapInputStream(client.GetStream()).readReply()).getReturnValue();
        }

        private static bool Until(Func<bool> condition)
        {
            // Polls every 50 ms for up to 20 seconds; returning false on time-out lets the
            // caller's Assert.True show the proxy output.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
