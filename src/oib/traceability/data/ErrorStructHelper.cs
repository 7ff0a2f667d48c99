/*
 * Maps OIB error structs to local ErrorStruct objects, copying the error level and converting the
 * reason array through ReasonStructHelper.
 */
namespace com.daltenor.oib.traceability.data
{
    public class ErrorStructHelper
    {
        /// <summary>
        /// A null errorStruct throws on member access, while a null ErrorReasons array just leaves
        /// errorReasons null.
        /// </summary>
        internal static ErrorStruct get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ErrorStruct errorStruct)
        {
            return new ErrorStruct()
                {
                    errorLevel = errorStruct.ErrorLevel,
                    errorReasons = ReasonStructHelper.get(errorStruct.ErrorReasons)
                };
        }
        /// <summary>
        /// A null array returns null. Each element is converted into the same index of a new array.
        /// </summary>
        internal static ErrorStruct[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ErrorStruct[] errorStructs)
        {
            if (errorStructs == null)
            {
                return null;
            }

            var result = new ErrorStruct[errorStructs.Length];

            for (int index = 0; index < errorStructs.Length; index++)
            {
                result[index] = (get(errorStructs[index]));
            }

            return result;
        }
    }
}
