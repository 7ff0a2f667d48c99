// Stand-in for the bus SDK: the result of a subscription queue check.
namespace Asm.As.Oib.Client
{
    public class OibSubscriptionCheckResult
    {
        public bool Succeeded { get; set; }
        public string QueueStatus { get; set; }
        public int MessagesInQueue { get; set; }
    }
}
