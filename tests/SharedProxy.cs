using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MesStandIn;
using Xunit;

namespace OibProxy.Tests
{
    /// <summary>
    /// One program started on the sample model with ./xml present and the monitoring age filters
    /// set, and the MES stand-in's listener registered as its data interface.
    /// </summary>
    public class SharedProxy : IDisposable
    {
        public ProxyProcess Proxy { get; private set; }
        public MesListener Mes { get; private set; }
        public string Answers { get; private set; }

        public SharedProxy()
        {
            Answers = Path.Combine(Path.GetTempPath(), "oibproxy-tests", "answers-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Answers);
            Mes = new MesListener(0, Answers);
            Mes.Start();
            Proxy = new ProxyProcess(new Dictionary<string, string>
            {
                { "BoardProcessedDataMaxAge", "01:00:00" },
                { "StationEventMaxAge", "01:00:00" },
            }, "xml");
            Assert.True(Proxy.WaitFor("Initialization completed"), Proxy.Output);
            Proxy.WaitFor("OibBoardGateKeeperEvents: started");
            Call("setInterfaceHost", Mes.Port, "127.0.0.1", "localhost", Environment.MachineName);
            WaitForMes("setVersionInfo", 0);
        }

        public object Call(string method, params object[] args)
        {
            return MesCaller.Call("localhost", Proxy.ListenPort, method, args);
        }

        /// <summary>
        /// Number of calls the MES has received so far; pass it to WaitForMes to see only later ones.
        /// </summary>
        public int Mark()
        {
            return Mes.Calls.Count;
        }

        /// <summary>
        /// The first call of the method that the MES received after the mark; fails after the timeout.
        /// </summary>
        public MesListener.Call WaitForMes(string method, int mark, int milliseconds = 20000)
        {
            MesListener.Call call = TryWaitForMes(method, mark, milliseconds);
            Assert.True(call != null, "the MES got no " + method + "\n" + Proxy.Output);
            return call;
        }

        public MesListener.Call TryWaitForMes(string method, int mark, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                MesListener.Call call = Mes.Calls.Skip(mark).FirstOrDefault(c => c.Method == method);
                if (call != null) return call;
                Thread.Sleep(50);
            }
            while (DateTime.Now < end);
            return null;
        }

        /// <summary>
        /// Makes the MES answer the method with this XML until the returned object is disposed.
        /// </summary>
        public IDisposable Answer(string method, string xml)
        {
            string path = Path.Combine(Answers, method + ".xml");
            File.WriteAllText(path, xml);
            return new Removal(path);
        }

        private class Removal : IDisposable
        {
            private readonly string path;
            public Removal(string path) { this.path = path; }
            public void Dispose() { File.Delete(path); }
        }

        public void Dispose()
        {
            Proxy.Dispose();
            Mes.Stop();
        }
    }

    [CollectionDefinition("proxy")]
    public class ProxyCollection : ICollectionFixture<SharedProxy>
    {
    }

    /// <summary>
    /// One program started on the sample model with no MES registered.
    /// </summary>
    public class UnregisteredProxy : IDisposable
    {
        public ProxyProcess Proxy { get; private set; }

        public UnregisteredProxy()
        {
            Proxy = new ProxyProcess();
            Assert.True(Proxy.WaitFor("Initialization completed"), Proxy.Output);
            Proxy.WaitFor("OibBoardGateKeeperEvents: started");
        }

        public void Dispose()
        {
            Proxy.Dispose();
        }
    }

    [CollectionDefinition("unregistered")]
    public class UnregisteredCollection : ICollectionFixture<UnregisteredProxy>
    {
    }
}
