// Stand-in for the bus SDK: a feeder track and the component it holds.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Objects
{
    public class TrackEntry
    {
        public string ComponentFullPath { get; set; }
        public string ComponentName { get; set; }
        public string ComponentShapeFullPath { get; set; }
        public string ComponentShapeName { get; set; }
        public int Division { get; set; }
        public string FeederLongType { get; set; }
        public string FeederType { get; set; }
        public string FeederTypeName { get; set; }
        public int Level { get; set; }
        public int TableLocation { get; set; }
        public string TableTypeName { get; set; }
        public int Tower { get; set; }
        public int Track { get; set; }
        public bool Used { get; set; }
    }
}
