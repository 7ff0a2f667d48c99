// Stand-in for the bus SDK: a pushed Setup Center new setup active report.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    public class NewSetupActiveEventArgs : EventArgs
    {
        public NewSetupActiveEventArgs(NewSetupActiveReportRequest request)
        {
            NewSetupActiveReportRequest = request;
        }

        public NewSetupActiveReportRequest NewSetupActiveReportRequest { get; private set; }
    }
}
