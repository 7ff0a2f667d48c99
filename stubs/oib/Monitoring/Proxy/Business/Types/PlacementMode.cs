// Stand-in for the bus SDK: the placement mode of a recipe add-on.
namespace Asm.As.Oib.Monitoring.Proxy.Business.Types
{
    public enum PlacementMode
    {
        Unknown,
        Sequential,
        Parallel
    }
}
