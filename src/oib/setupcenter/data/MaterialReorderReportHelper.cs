/*
 * Builds a local material reorder report from the contract one, copying the factory location and
 * time stamp and passing Reorders to MaterialReorderDataHelper.get. The report must not be null.
 */
using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.data
{
    public class MaterialReorderReportHelper
    {
        static internal MaterialReorderReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialReorderReport materialReorderReport)
        {
            return new MaterialReorderReport()
            {
                factoryLocation = materialReorderReport.FactoryLocation,
                reorders = MaterialReorderDataHelper.get(materialReorderReport.Reorders),
                timeStamp = materialReorderReport.TimeStamp,
            };
        }
    }
}
