// Stand-in for the bus SDK: a Pro object that has a name and a full path.
namespace Asm.As.Oib.SiplacePro.Proxy.Architecture.Interfaces
{
    public interface INamedObject
    {
        string Name { get; set; }

        string FullPath { get; set; }
    }
}
