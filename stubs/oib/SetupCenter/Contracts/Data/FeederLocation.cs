// Stand-in for the bus SDK: Setup Center contract data, a feeder on a table.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class FeederLocation : TableLocation
    {
        public string FeederId { get; set; }
        public string FeederType { get; set; }
        public int Track { get; set; }
    }
}
