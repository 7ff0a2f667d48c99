/*
 * Converts a contract TableRemovedReport into the local type, copying location and timestamp and
 * converting table locations through TableLocationHelper.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class TableRemovedReportHelper
    {
        internal static TableRemovedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.TableRemovedReport tableRemovedReport)
        {
            return new TableRemovedReport
            {
                factoryLocation = tableRemovedReport.FactoryLocation,
                tableLocations = TableLocationHelper.get(tableRemovedReport.TableLocations),
                timeStamp = tableRemovedReport.TimeStamp
            };
        }
    }
}
