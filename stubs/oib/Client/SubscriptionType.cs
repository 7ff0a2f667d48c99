// Stand-in for the bus SDK: how a subscription gets its events.
namespace Asm.As.Oib.Client
{
    public enum SubscriptionType
    {
        PushNotification
    }
}
