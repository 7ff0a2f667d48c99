// Stand-in for the bus SDK: a download line control keeps for a station.
namespace Asm.As.Oib.SiplacePro.Proxy.Business.Objects
{
    public class DownloadData
    {
        public long OID { get; set; }
    }
}
