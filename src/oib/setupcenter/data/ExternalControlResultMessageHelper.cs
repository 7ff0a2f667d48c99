/*
 * Converts local external control result messages to the contract form, for arrays and single
 * items, with one message text per object.
 */
using com.daltenor.oib.setupcenter.data;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace com.daltenor.oib.setupcenter.data
{
    public class ExternalControlResultMessageHelper
    {
        /// <summary>
        /// A null array gives null; otherwise the elements are converted one by one into a new
        /// array of the same length.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResultMessage[] get(com.daltenor.oib.setupcenter.data.ExternalControlResultMessage[] externalControlResultMessage)
        {
            if (externalControlResultMessage == null)
            {
                return null;
            }
            else
            {
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResultMessage[] result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResultMessage[externalControlResultMessage.Length];

                for (int i = 0; i < externalControlResultMessage.Length; i++)
                {
                    result[i] = get(externalControlResultMessage[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// There is no null check, so every element of an array passed to the array overload must
        /// be non-null; a null entry fails when its message field is read.
        /// </summary>
        static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResultMessage get(com.daltenor.oib.setupcenter.data.ExternalControlResultMessage externalControlResultMessage)
        {
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ExternalControlResultMessage()
            {
                Message = externalControlResultMessage.message,
            };
        }
    }
}
