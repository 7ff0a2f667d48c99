// Stand-in for the bus SDK: keeps the namespace Asm.As.Oib.SetupCenter.Contracts.Data.Types present (imported, no type used).
namespace Asm.As.Oib.SetupCenter.Contracts.Data.Types
{
    public static class SetupCenterDataTypesAnchor
    {
    }
}
