// Stand-in for the bus SDK: a pushed Setup Center setup changed report.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    public class SetupChangedEventArgs : EventArgs
    {
        public SetupChangedEventArgs(SetupChangedReportRequest request)
        {
            SetupChangedReportRequest = request;
        }

        public SetupChangedReportRequest SetupChangedReportRequest { get; private set; }
    }
}
