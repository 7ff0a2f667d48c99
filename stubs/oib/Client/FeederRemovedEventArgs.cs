// Stand-in for the bus SDK: a pushed Setup Center feeder removed report.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    public class FeederRemovedEventArgs : EventArgs
    {
        public FeederRemovedEventArgs(FeederRemovedReportRequest request)
        {
            FeederRemovedReportRequest = request;
        }

        public FeederRemovedReportRequest FeederRemovedReportRequest { get; private set; }
    }
}
