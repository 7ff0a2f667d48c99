/*
 * Converts a contract TablePlacedReport into the local type, copying location and timestamp and
 * converting table locations through TableLocationHelper.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class TablePlacedReportHelper
    {
        internal static TablePlacedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.TablePlacedReport tablePlacedReport)
        {
            return new TablePlacedReport
            {
                factoryLocation = tablePlacedReport.FactoryLocation,
                tableLocations = TableLocationHelper.get(tablePlacedReport.TableLocations),
                timeStamp = tablePlacedReport.TimeStamp
            };
        }
    }
}
