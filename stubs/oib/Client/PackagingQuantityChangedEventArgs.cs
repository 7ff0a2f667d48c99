// Stand-in for the bus SDK: a pushed Setup Center packaging quantity changed report.
using System;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Asm.As.Oib.Client
{
    public class PackagingQuantityChangedEventArgs : EventArgs
    {
        public PackagingQuantityChangedEventArgs(PackagingQuantityChangedReportRequest request)
        {
            PackagingQuantityChangedReportRequest = request;
        }

        public PackagingQuantityChangedReportRequest PackagingQuantityChangedReportRequest { get; private set; }
    }
}
