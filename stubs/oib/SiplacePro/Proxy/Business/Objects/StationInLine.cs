// Stand-in for the bus SDK: a station's place in a Pro line.
namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class StationInLine
    {
        public Station Station { get; set; }
    }
}
