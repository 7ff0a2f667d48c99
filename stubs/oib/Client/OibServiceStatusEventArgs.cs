// Stand-in for the bus SDK: a subscription health report.
using System;

namespace Asm.As.Oib.Client
{
    public class OibServiceStatusEventArgs : EventArgs
    {
        public OibServiceStatusEventArgs(OibSubscriptionCheckResult subscriptionCheckResult)
        {
            SubscriptionCheckResult = subscriptionCheckResult;
        }

        public OibSubscriptionCheckResult SubscriptionCheckResult { get; private set; }
    }
}
