// Stand-in for the bus SDK: a named matrix of panels on a board side or panel.
namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class PanelMatrix
    {
        public string Name { get; set; }
        public Panel Panel { get; set; }
    }
}
