/*
 * Converts OIB reason records, made of a reason and its source, into local ReasonStruct objects,
 * one at a time or as arrays.
 */
namespace com.daltenor.oib.traceability.data
{
    public class ReasonStructHelper
    {
        /// <summary>
        /// A null reasonStruct throws when its first member is read.
        /// </summary>
        internal static ReasonStruct get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ReasonStruct reasonStruct)
        {
            return new ReasonStruct()
                {
                    reason = reasonStruct.Reason,
                    source = reasonStruct.Source
                };
        }
        /// <summary>
        /// A null array returns null. Each element is converted into the matching index.
        /// </summary>
        internal static ReasonStruct[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ReasonStruct[] reasonStructs)
        {
            if (reasonStructs == null)
            {
                return null;
            }

            var result = new ReasonStruct[reasonStructs.Length];

            for (int index = 0; index < reasonStructs.Length; index++)
            {
                result[index] = (get(reasonStructs[index]));
            }

            return result;
        }
    }
}
