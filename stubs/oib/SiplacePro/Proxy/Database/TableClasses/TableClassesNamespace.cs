// Stand-in for the bus SDK: anchors the namespace Asm.As.Oib.SiplacePro.Proxy.Database.TableClasses, which callers import but take no type from.
namespace Asm.As.Oib.SiplacePro.Proxy.Database.TableClasses
{
    /// <summary>
    /// Holds nothing; the setup center helpers import this namespace.
    /// </summary>
    public static class TableClassesNamespace
    {
    }
}
