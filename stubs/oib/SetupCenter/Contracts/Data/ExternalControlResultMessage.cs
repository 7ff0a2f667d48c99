// Stand-in for the bus SDK: Setup Center contract data, a message of an external control result.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class ExternalControlResultMessage
    {
        public string Message { get; set; }
    }
}
