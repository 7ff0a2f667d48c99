// Stand-in for the bus SDK: Setup Center contract data, a message of a packaging unit result.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class PackagingUnitResultMessage
    {
        public string Message { get; set; }
    }
}
