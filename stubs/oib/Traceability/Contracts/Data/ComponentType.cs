// Stand-in for the bus SDK: traceability contract data, a component type.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Data
{
    public class ComponentType
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string PackForm { get; set; }
    }
}
