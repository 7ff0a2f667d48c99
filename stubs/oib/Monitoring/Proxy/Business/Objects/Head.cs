// Stand-in for the bus SDK: a placement head of a station.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class Head
    {
        public bool Bypassed { get; set; }
        public int GantryNumber { get; set; }
        public int HeadNumber { get; set; }
        public string HeadType { get; set; }
    }
}
