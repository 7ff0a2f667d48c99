// Stand-in for the bus SDK: one service the service locator knows.
namespace Asm.As.Oib.Client
{
    public class ServiceEntry
    {
        public string ServiceName { get; set; }
        public string ServiceVersion { get; set; }

        /// <summary>
        /// Null for a service that is registered but not configured.
        /// </summary>
        public ServiceConfiguration Configuration { get; set; }
    }
}
