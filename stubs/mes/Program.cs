// Stand-in for the MES: the command line of the MES side (call the proxy, listen for its events).
using System;
using System.Threading;

namespace MesStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length >= 4 && args[0] == "call")
            {
                string[] callArgs = new string[args.Length - 4];
                Array.Copy(args, 4, callArgs, 0, callArgs.Length);
                try
                {
                    object result = MesCaller.Call(args[1], int.Parse(args[2]), args[3], callArgs);
                    Console.WriteLine(MesXml.Text(result));
                    return 0;
                }
                catch (MesFaultException e)
                {
                    Console.WriteLine("fault " + e.Code + ": " + e.Message);
                    return 1;
                }
                catch (ArgumentException e)
                {
                    Console.WriteLine(e.Message);
                    return 2;
                }
            }
            if (args.Length >= 2 && args[0] == "listen")
            {
                var listener = new MesListener(int.Parse(args[1]), args.Length > 2 ? args[2] : null);
                listener.Start();
                Console.WriteLine("MES listening on port " + listener.Port);
                Thread.Sleep(Timeout.Infinite);
                return 0;
            }
            Console.WriteLine("usage: MesStandIn call HOST PORT METHOD [ARG ...]   (ARG: literal or @file.xml)");
            Console.WriteLine("       MesStandIn listen PORT [FOLDER]              (answers FOLDER/<Method>.xml)");
            return 2;
        }
    }
}
