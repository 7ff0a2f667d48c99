/*
 * Converts the contract online verification settings, which are the splice monitor flag and the
 * missing splice threshold percent, into a local object, and returns null for a null input.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class OnlineVerificationHelper
    {
        internal static OnlineVerification get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.OnlineVerification onlineVerification)
        {
            if (onlineVerification == null)
            {
                return null;
            }
            else
            {
                return new OnlineVerification()
                {
                    isSpliceMonitorActive = onlineVerification.IsSpliceMonitorActive,
                    missingSpliceThresholdPercent = onlineVerification.MissingSpliceThresholdPercent,
                };
            }
        }
    }
}
