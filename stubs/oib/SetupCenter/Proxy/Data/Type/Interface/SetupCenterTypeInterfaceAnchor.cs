// Stand-in for the bus SDK: keeps the namespace Asm.As.Oib.SetupCenter.Proxy.Data.Type.Interface present (imported, no type used).
namespace Asm.As.Oib.SetupCenter.Proxy.Data.Type.Interface
{
    public static class SetupCenterTypeInterfaceAnchor
    {
    }
}
