// Stand-in for the bus SDK: a pushed Setup Center packaging unit consumed report.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    public class PackagingUnitConsumedEventArgs : EventArgs
    {
        public PackagingUnitConsumedEventArgs(PackagingUnitConsumedReportRequest request)
        {
            PackagingUnitConsumedReportRequest = request;
        }

        public PackagingUnitConsumedReportRequest PackagingUnitConsumedReportRequest { get; private set; }
    }
}
