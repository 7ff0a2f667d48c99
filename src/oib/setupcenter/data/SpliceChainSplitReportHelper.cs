/*
 * Converts a contract SpliceChainSplitReport into the local type, copying factory location and
 * timestamp and converting the split list through SpliceChainSplitHelper.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class SpliceChainSplitReportHelper
    {
        internal static SpliceChainSplitReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.SpliceChainSplitReport spliceChainSplitReport)
        {
            return new SpliceChainSplitReport
            {
                factoryLocation = spliceChainSplitReport.FactoryLocation,
                spliceChainSplitList = SpliceChainSplitHelper.get(spliceChainSplitReport.SpliceChainSplitList),
                timeStamp = spliceChainSplitReport.TimeStamp
            };
        }
    }
}
