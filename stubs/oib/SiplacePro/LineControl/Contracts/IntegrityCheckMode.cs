// Stand-in for the bus SDK: the integrity check a download asks for.
namespace Asm.As.Oib.SiplacePro.LineControl.Contracts
{
    public enum IntegrityCheckMode
    {
        Chips
    }
}
