// Stand-in for the bus SDK: traceability contract data, a table location with its positions.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class Location
    {
        public int Loc { get; set; }
        public Position[] Positions { get; set; }
        public string Station { get; set; }
        public string TableID { get; set; }
    }
}
