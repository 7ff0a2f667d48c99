// Stand-in for the bus SDK: how the operator acknowledges a display message (same names as the dalteNor enum).
namespace Asm.As.Oib.DisplayService.Contracts.Data.Types
{
    public enum AcknowledgementType
    {
        None,
        Acknowledge,
        YesNo
    }
}
