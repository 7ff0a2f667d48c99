// Stand-in for the bus SDK: a pushed Setup Center feeder placed report.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    public class FeederPlacedEventArgs : EventArgs
    {
        public FeederPlacedEventArgs(FeederPlacedReportRequest request)
        {
            FeederPlacedReportRequest = request;
        }

        public FeederPlacedReportRequest FeederPlacedReportRequest { get; private set; }
    }
}
