/*
 * Converts OIB error-code containers into local ErrorCodes. The inner list goes through
 * ErrorStructHelper, which in turn converts reasons with ReasonStructHelper.
 */
namespace com.daltenor.oib.traceability.data
{
    public class ErrorCodesHelper
    {
        internal static ErrorCodes get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ErrorCodes errorCodes)
        {
            var result = new ErrorCodes();
            // A null input still gives a new ErrorCodes with errorCodesList left unset, so null
            // array elements do not throw here.
            if (errorCodes != null)
            {
                result.errorCodesList = ErrorStructHelper.get(errorCodes.ErrorCodesList);
            }
            return result;
        }

        /// <summary>
        /// A null array gives null. Otherwise the result has the same length and order, with one
        /// conversion per element.
        /// </summary>
        internal static ErrorCodes[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ErrorCodes[] errorCode)
        {
            if (errorCode == null)
            {
                return null;
            }

            var result = new ErrorCodes[errorCode.Length];

            for (int index = 0; index < errorCode.Length; index++)
            {
                result[index] = (get(errorCode[index]));
            }

            return result;
        }
    }
}
