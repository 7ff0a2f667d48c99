/*
 * Builds a local feeder placed report from the contract one. It copies the factory location and
 * time stamp and converts the feeder locations array through FeederLocationHelper, where a null
 * array stays null.
 */
using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.data
{
    public class FeederPlacedReportHelper
    {
        internal static FeederPlacedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederPlacedReport feederPlacedReport)
        {
            return new FeederPlacedReport()
            {
                factoryLocation = feederPlacedReport.FactoryLocation,
                feederLocations = FeederLocationHelper.get(feederPlacedReport.FeederLocations),
                timeStamp = feederPlacedReport.TimeStamp,
            };
        }
    }
}
