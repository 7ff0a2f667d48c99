// Stand-in for the bus SDK: Setup Center contract data, the answer of an external control request for one location.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class ExternalControlResult
    {
        public ExternalControlResultMessage[] Messages { get; set; }
        public PackagingUnit PackagingUnit { get; set; }
        public int ResultState { get; set; }
    }
}
