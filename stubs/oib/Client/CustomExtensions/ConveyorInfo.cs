// Stand-in for the bus SDK: what runs on one conveyor lane after a line changeover.
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Types;

namespace Asm.As.Oib.Client.CustomExtensions
{
    public class ConveyorInfo
    {
        public string LineJobGuid { get; set; }
        public string OrderId { get; set; }
        public Recipe Recipe { get; set; }
        public Board Board { get; set; }
        public BoardSideType BoardSide { get; set; }
    }
}
