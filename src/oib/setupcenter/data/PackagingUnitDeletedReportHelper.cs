/*
 * Builds local packaging unit deleted reports from contract ones in the same way as the
 * created-report helper: the factory location and time stamp are copied, and the management data
 * list goes through PackagingUnitManagementDataHelper.
 */
using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitDeletedReportHelper
    {
        /// <summary>
        /// The report must not be null, because its members are read without a check.
        /// </summary>
        internal static PackagingUnitDeletedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitDeletedReport packagingUnitDeletedReport)
        {
            return new PackagingUnitDeletedReport()
            {
                factoryLocation = packagingUnitDeletedReport.FactoryLocation,
                packagingUnitManagementDataList = PackagingUnitManagementDataHelper.get(packagingUnitDeletedReport.PackagingUnitManagementDataList),
                timeStamp = packagingUnitDeletedReport.TimeStamp,
            };
        }

        /// <summary>
        /// This array overload is private. A null array gives null, an empty array gives an empty
        /// one, and each entry keeps its index.
        /// </summary>
        static PackagingUnitDeletedReport[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitDeletedReport[] packagingUnitDeletedReports)
        {
            if (packagingUnitDeletedReports == null)
            {
                return null;
            }
            else
            {
                PackagingUnitDeletedReport[] result = new PackagingUnitDeletedReport[packagingUnitDeletedReports.Length];

                for (int k = 0; k < packagingUnitDeletedReports.Length; k++)
                {
                    result[k] = get(packagingUnitDeletedReports[k]);
                }
                return result;
            }
        }
    }
}
