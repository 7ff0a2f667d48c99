// Stand-in for the bus SDK: traceability contract data, the consumption of one packaging unit.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class Consumption
    {
        public int AccessTotal { get; set; }
        public string PackagingUID { get; set; }
        public int RejectIdent { get; set; }
        public int RejectVacuum { get; set; }
        public int TrackEmpty { get; set; }
    }
}
