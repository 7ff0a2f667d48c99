// Stand-in for the bus SDK: Setup Center contract data, a table of a machine setup with its placed units.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class Table
    {
        public ComponentLocationState[] ComponentLocationStates { get; set; }
        public string TableID { get; set; }
        public string TableType { get; set; }
    }
}
