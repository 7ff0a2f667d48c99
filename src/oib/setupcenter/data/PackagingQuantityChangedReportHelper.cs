/*
 * Builds a local packaging quantity changed report from the contract one, copying the factory
 * location and time stamp and converting the packaging unit quantities through
 * PackagingUnitQuantityDataHelper. The report must not be null.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingQuantityChangedReportHelper
    {
        internal static PackagingQuantityChangedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingQuantityChangedReport packagingQuantityChangedReport)
        {
            return new PackagingQuantityChangedReport()
            {
                factoryLocation = packagingQuantityChangedReport.FactoryLocation,
                packagingUnitQuantities = PackagingUnitQuantityDataHelper.get(packagingQuantityChangedReport.PackagingUnitQuantities),
                timeStamp = packagingQuantityChangedReport.TimeStamp,
            };
        }
    }
}
