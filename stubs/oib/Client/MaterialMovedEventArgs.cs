// Stand-in for the bus SDK: a pushed Setup Center material moved report.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    public class MaterialMovedEventArgs : EventArgs
    {
        public MaterialMovedEventArgs(MaterialMovedReportRequest request)
        {
            MaterialMovedReportRequest = request;
        }

        public MaterialMovedReportRequest MaterialMovedReportRequest { get; private set; }
    }
}
