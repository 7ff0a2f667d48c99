// Stand-in for the bus SDK: keeps the namespace Asm.As.Oib.SetupCenter.Proxy.Data.Type.Class present (imported, no type used).
namespace Asm.As.Oib.SetupCenter.Proxy.Data.Type.Class
{
    public static class SetupCenterTypeClassAnchor
    {
    }
}
