// Stand-in for the bus SDK: traceability contract data, a feeder position with its packaging units.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class Position
    {
        public int Div { get; set; }
        public int Level { get; set; }
        public PackagingUnit[] PackagingUnits { get; set; }
        public int Tower { get; set; }
        public int Track { get; set; }
    }
}
