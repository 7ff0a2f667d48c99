// Stand-in for the bus SDK: a board a monitoring recipe produces.
using Asm.As.Oib.Monitoring.Proxy.Business.Types;

namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class TargetBoard
    {
        public string BoardFullPath { get; set; }
        public string BoardName { get; set; }
        public BoardSide BoardSide { get; set; }
        public int LotSize { get; set; }
        public string OrderId { get; set; }
        public SubConveyor SubConveyor { get; set; }
    }
}
