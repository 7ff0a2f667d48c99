// Stand-in for the bus SDK: traceability contract data, the job a board was produced in.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class Job
    {
        public string BoardName { get; set; }
        public string BoardSide { get; set; }
        public string OrderID { get; set; }
        public string Recipe { get; set; }
        public string Setup { get; set; }
    }
}
