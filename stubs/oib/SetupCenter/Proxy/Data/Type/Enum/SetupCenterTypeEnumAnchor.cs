// Stand-in for the bus SDK: keeps the namespace Asm.As.Oib.SetupCenter.Proxy.Data.Type.Enum present (imported, no type used).
namespace Asm.As.Oib.SetupCenter.Proxy.Data.Type.Enum
{
    public static class SetupCenterTypeEnumAnchor
    {
    }
}
