// Stand-in for the bus SDK: anchors the namespace Asm.As.Oib.DisplayService.Contracts.Data, which callers import but take no type from.
namespace Asm.As.Oib.DisplayService.Contracts.Data
{
    /// <summary>
    /// Holds nothing; OIBServiceImpl imports this namespace.
    /// </summary>
    public static class DisplayServiceDataNamespace
    {
    }
}
