using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Converts a lock state changed report from the contract into the model.
    /// </summary>
    public class LockStateChangedReportHelper
    {
        internal static LockStateChangedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.LockStateChangedReport lockStateChangedReport)
        {
            // The report must not be null; its packaging unit list is converted by the packaging
            // unit helper.
            return new LockStateChangedReport()
            {
                factoryLocation = lockStateChangedReport.FactoryLocation,
                packagingUnits = PackagingUnitHelper.get(lockStateChangedReport.PackagingUnits),
                timeStamp = lockStateChangedReport.TimeStamp,
            };
        }
    }
}
