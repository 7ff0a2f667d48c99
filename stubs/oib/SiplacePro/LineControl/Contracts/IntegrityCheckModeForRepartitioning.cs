// Stand-in for the bus SDK: the integrity check a download asks for when the line is repartitioned.
namespace Asm.As.Oib.SiplacePro.LineControl.Contracts
{
    public enum IntegrityCheckModeForRepartitioning
    {
        Chips
    }
}
