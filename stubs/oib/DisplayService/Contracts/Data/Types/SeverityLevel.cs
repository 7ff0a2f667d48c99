// Stand-in for the bus SDK: the severity of a display message (same names as the dalteNor enum).
namespace Asm.As.Oib.DisplayService.Contracts.Data.Types
{
    public enum SeverityLevel
    {
        Information,
        Warning,
        Error
    }
}
