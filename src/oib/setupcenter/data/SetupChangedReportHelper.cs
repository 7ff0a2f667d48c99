/*
 * Converts a contract SetupChangedReport into the local type, copying factory location and
 * timestamp and delegating component location states to ComponentLocationStateHelper.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class SetupChangedReportHelper
    {
        internal static SetupChangedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.SetupChangedReport setupChangedReport)
        {
            return new SetupChangedReport
            {
                componentLocationStates = ComponentLocationStateHelper.get(setupChangedReport.ComponentLocationStates),
                factoryLocation = setupChangedReport.FactoryLocation,
                timeStamp = setupChangedReport.TimeStamp
            };
        }
    }
}
