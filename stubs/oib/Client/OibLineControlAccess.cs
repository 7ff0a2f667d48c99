// Stand-in for the bus SDK: access to line control through its session.
using System;
using Asm.As.Oib.SiplacePro.LineControl.Proxy;
using Asm.As.Oib.StandIn;

namespace Asm.As.Oib.Client
{
    public class OibLineControlAccess : IDisposable
    {
        public OibLineControlAccess()
        {
            var lineControl = LineModel.Current.LineControl;
            OibServiceComputerName = lineControl != null ? lineControl.ComputerName : null;
            LineControlSession = new LineControlClient();
        }

        public string OibServiceComputerName { get; private set; }

        public LineControlClient LineControlSession { get; private set; }

        public void Dispose()
        {
        }
    }
}
