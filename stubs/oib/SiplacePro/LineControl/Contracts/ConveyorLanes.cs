// Stand-in for the bus SDK: the conveyor lanes a line-control command addresses (cast from the MES's int).
namespace Asm.As.Oib.SiplacePro.LineControl.Contracts
{
    public enum ConveyorLanes
    {
        Lane1 = 1,
        Lane2 = 2,
        Both = 3
    }
}
