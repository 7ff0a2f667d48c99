// Stand-in for the bus SDK: anchors the namespace Asm.As.Oib.DisplayService.Contracts, which callers import but take no type from.
namespace Asm.As.Oib.DisplayService.Contracts
{
    /// <summary>
    /// Holds nothing; OIBServiceImpl imports this namespace.
    /// </summary>
    public static class DisplayServiceContractsNamespace
    {
    }
}
