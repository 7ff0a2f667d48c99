// Stand-in for the bus SDK: the kinds of object Session.GetObject looks up; both spellings of a kind have the same value.
namespace Asm.As.Oib.SiplacePro.Proxy.Types
{
    public enum ObjectServerType
    {
        Board = 1,
        Recipe = 2,
        Line = 3,
        ObjectServerTypeLine = 3,
        ObjectServerTypeProductionSchedule = 4
    }
}
