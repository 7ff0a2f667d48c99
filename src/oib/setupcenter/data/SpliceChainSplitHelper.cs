/*
 * Converts contract splice-chain splits into local ones, converting both the remaining and the
 * split packaging unit through PackagingUnitHelper.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    public class SpliceChainSplitHelper
    {
        internal static SpliceChainSplit get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.SpliceChainSplit spliceChainSplit)
        {
            return new SpliceChainSplit
            {
                remaining = PackagingUnitHelper.get(spliceChainSplit.Remaining),
                split = PackagingUnitHelper.get(spliceChainSplit.Split)
            };
        }

        /// <summary>
        /// Null gives null; otherwise the output array has the input's length and order, one
        /// converted split per element.
        /// </summary>
        internal static SpliceChainSplit[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.SpliceChainSplit[] spliceChainSplit)
        {
            if (spliceChainSplit == null)
                return null;

            SpliceChainSplit[] spliceChainSplits = new SpliceChainSplit[spliceChainSplit.Length];
            for (int i = 0; i < spliceChainSplit.Length; i++)
            {
                spliceChainSplits[i] = get(spliceChainSplit[i]);
            }
            return spliceChainSplits;
        }
    }
}
