/*
 * Converts a contract PackagingUnitUpdatedReport into the local type, copying factory location and
 * timestamp directly.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitUpdatedReportHelper
    {
        /// <summary>
        /// The management data list goes through its own helper.
        /// </summary>
        internal static PackagingUnitUpdatedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitUpdatedReport packagingUnitUpdatedReport)
        {
            return new PackagingUnitUpdatedReport
            {
                factoryLocation = packagingUnitUpdatedReport.FactoryLocation,
                packagingUnitManagementDataList = PackagingUnitManagementDataHelper.get(packagingUnitUpdatedReport.PackagingUnitManagementDataList),
                timeStamp = packagingUnitUpdatedReport.TimeStamp
            };
        }

        /// <summary>
        /// Private, so it can only be called inside this class. It maps null to null and otherwise
        /// converts each report at the same index, keeping length and order.
        /// </summary>
        private static PackagingUnitUpdatedReport[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitUpdatedReport[] packagingUnitUpdatedReport)
        {
            if (packagingUnitUpdatedReport == null)
                return null;

            PackagingUnitUpdatedReport[] packagingUnitUpdatedReports =
                new PackagingUnitUpdatedReport[packagingUnitUpdatedReport.Length];
            for (int i = 0; i < packagingUnitUpdatedReport.Length; i++)
            {
                packagingUnitUpdatedReports[i] = get(packagingUnitUpdatedReport[i]);
            }
            return packagingUnitUpdatedReports;
        }
    }
}
