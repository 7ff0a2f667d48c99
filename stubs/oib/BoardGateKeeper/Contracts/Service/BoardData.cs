// Stand-in for the bus SDK: board gatekeeper contract, the board's barcode and time.
using System;

namespace www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service
{
    public class BoardData
    {
        public string Barcode { get; set; }
        public DateTime BoardTime { get; set; }
    }
}
