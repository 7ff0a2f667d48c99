/*
 * Builds a local feeder removed report from the contract report, copying the factory location and
 * time stamp and converting the feeder location array with FeederLocationHelper. The report itself
 * must not be null.
 */
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace com.daltenor.oib.setupcenter.data
{
    public class FeederRemovedReportHelper
    {
        internal static FeederRemovedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederRemovedReport feederRemovedReport)
        {
            return new FeederRemovedReport()
            {
                factoryLocation = feederRemovedReport.FactoryLocation,
                feederLocations = FeederLocationHelper.get(feederRemovedReport.FeederLocations),
                timeStamp = feederRemovedReport.TimeStamp,
            };
        }
    }
}
