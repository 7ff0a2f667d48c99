// Stand-in for the bus SDK: the body of a pushed RecipeSecifiedForStation (which schedule element to download on which lanes).
namespace Asm.As.Oib.StandIn
{
    public class DownloadRequest
    {
        public string ProductionSchedule { get; set; }
        public int Index { get; set; }
        public int Lanes { get; set; }
    }
}
