/*
 * Builds a local new setup active report from the contract one by copying the factory location,
 * setup name, station name and time stamp. The report must not be null.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class NewSetupActiveReportHelper
    {
        internal static NewSetupActiveReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.NewSetupActiveReport newSetupActiveReport)
        {
            return new NewSetupActiveReport()
            {
                factoryLocation = newSetupActiveReport.FactoryLocation,
                setupName = newSetupActiveReport.SetupName,
                stationName = newSetupActiveReport.StationName,
                timeStamp = newSetupActiveReport.TimeStamp,
            };
        }
    }
}
