namespace com.daltenor.oib.setupcenter.data
{
    /// <summary>
    /// Converts an updated-report from the setup center, carrying factory location and timestamp
    /// unchanged.
    /// </summary>
    public class PackagingUnitUpdatedReportHelper
    {
        /// <summary>
        /// The parameter name says "created" but this maps the updated report; the management data
        /// list goes through its own helper.
        /// </summary>
        internal static PackagingUnitUpdatedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitUpdatedReport packagingUnitCreatedReport)
        {
            return new PackagingUnitUpdatedReport
            {
                factoryLocation = packagingUnitCreatedReport.FactoryLocation,
                packagingUnitManagementDataList = PackagingUnitManagementDataHelper.get(packagingUnitCreatedReport.PackagingUnitManagementDataList),
                timeStamp = packagingUnitCreatedReport.TimeStamp
            };
        }

        /// <summary>
        /// Private array overload: null input returns null, each report maps to the same index, and
        /// a null element throws.
        /// </summary>
        private static PackagingUnitUpdatedReport[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitUpdatedReport[] packagingUnitManagementData)
        {
            if (packagingUnitManagementData == null)
                return null;

            PackagingUnitUpdatedReport[] packagingUnitUpdatedReports =
                new PackagingUnitUpdatedReport[packagingUnitManagementData.Length];
            for (int i = 0; i < packagingUnitManagementData.Length; i++)
            {
                packagingUnitUpdatedReports[i] = get(packagingUnitManagementData[i]);
            }
            return packagingUnitUpdatedReports;
        }
    }
}
