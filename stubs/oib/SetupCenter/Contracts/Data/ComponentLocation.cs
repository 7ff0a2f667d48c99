// Stand-in for the bus SDK: Setup Center contract data, a component pick-up location on a feeder.
namespace www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data
{
    public class ComponentLocation : FeederLocation
    {
        public int Division { get; set; }
        public int Level { get; set; }
        public int StationTrack { get; set; }
        public int Tower { get; set; }
    }
}
