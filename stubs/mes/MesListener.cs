// Stand-in for the MES: the data interface that receives the proxy's event channels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using com.daltenor.artes.ihap;
using com.daltenor.mes.domain;

namespace MesStandIn
{
    public class MesListener
    {
        public class Call
        {
            public string Method;
            public object[] Args;
        }

        private readonly TcpListener listener;
        private readonly string folder;
        private readonly List<Call> calls = new List<Call>();

        public MesListener(int port, string folder)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            this.folder = folder;
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Every call received so far, in order.
        /// </summary>
        public List<Call> Calls
        {
            get { lock (calls) { return new List<Call>(calls); } }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "MesListener" }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "MesChannel" }.Start();
            }
        }

        /// <summary>
        /// Answers pings, prints each call and answers FOLDER/Method.xml (else null), until the
        /// proxy closes the channel.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            {
                var input = new IhapInputStream(client.GetStream());
                var output = new IhapOutputStream(client.GetStream());
                try
                {
                    while (true)
                    {
                        if (input.readBoolean())
                        {
                            continue;
                        }
                        IhapCall call = input.readCall();
                        string name = call.getOverloadMethodName();
                        object[] args = call.getArgs();
                        lock (calls)
                        {
                            calls.Add(new Call { Method = name, Args = args });
                        }
                        Console.WriteLine("MES received " + name);
                        foreach (object arg in args)
                        {
                            Console.WriteLine(MesXml.Text(arg));
                        }
                        output.writeSuccessReply(Answer(name));
                        output.Flush();
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private object Answer(string name)
        {
            if (folder == null || !File.Exists(Path.Combine(folder, name + ".xml")))
            {
                return null;
            }
            MethodInfo method = MesCaller.Find(typeof(OIBEvents), name);
            return MesXml.Read(Path.Combine(folder, name + ".xml"), method.ReturnType);
        }
    }
}
