/*
 * Converts local external control results to their contract form, for arrays and single items. The
 * messages are filled through ExternalControlResultMessageHelper and the packaging unit through
 * PackagingUnitHelper.
 */
using com.daltenor.oib.setupcenter.data;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace com.daltenor.oib.setupcenter.data
{
    public class ExternalControlResultHelper
    {
        /// <summary>
        /// A null array gives null and an empty array gives an empty one; each converted element
        /// keeps its index.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[] get(com.daltenor.oib.setupcenter.data.ExternalControlResult[] externalResult)
        {
            if (externalResult == null)
            {
                return null;
            }
            else
            {
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[] result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult[externalResult.Length];

                for (int i = 0; i < externalResult.Length; i++)
                {
                    result[i] = get(externalResult[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// A null result still produces a contract object, with Messages, PackagingUnit and
        /// ResultState left at their defaults, so the slots of the output array are never null.
        /// </summary>
        static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult get(com.daltenor.oib.setupcenter.data.ExternalControlResult externalControlResult)
        {
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResult();

            if (externalControlResult != null)
            {
                result.Messages = ExternalControlResultMessageHelper.get(externalControlResult.messages);
                result.PackagingUnit = PackagingUnitHelper.get(externalControlResult.packagingUnit);
                result.ResultState = externalControlResult.resultState;
            }
            return result;
        }
    }
}
