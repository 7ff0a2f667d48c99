/*
 * Converts contract PackagingUnitResult objects into local ones, copying the result state and
 * delegating messages and the packaging unit to their helpers.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitResultHelper
    {
        /// <summary>
        /// Expects a non-null argument; a null Messages list becomes null through the message
        /// helper.
        /// </summary>
        internal static PackagingUnitResult get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitResult packagingUnitResult)
        {
            return new PackagingUnitResult
            {
                messages = PackagingUnitResultMessageHelper.get(packagingUnitResult.Messages),
                packagingUnit = PackagingUnitHelper.get(packagingUnitResult.PackagingUnit),
                resultState = packagingUnitResult.ResultState
            };
        }

        /// <summary>
        /// A null array gives null; otherwise it gives one converted entry per input at the same
        /// index.
        /// </summary>
        internal static PackagingUnitResult[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitResult[] packagingUnitResult)
        {
            if (packagingUnitResult == null)
                return null;

            PackagingUnitResult[] packagingUnitResults =
                new PackagingUnitResult[packagingUnitResult.Length];

            for (int i = 0; i < packagingUnitResult.Length; i++)
            {
                packagingUnitResults[i] = get(packagingUnitResult[i]);
            }
            return packagingUnitResults;
        }
    }
}
