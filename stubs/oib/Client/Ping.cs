// Stand-in for the bus SDK: the answer to a bus server's ping.
namespace Asm.As.Oib.Client
{
    public delegate bool Ping();
}
