/*
 * Copies monitoring proxy heads into local Head objects, singly or as a list.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class HeadHelper
    {
        /// <summary>
        /// Plain field copy; a null head gives null.
        /// </summary>
        static com.daltenor.oib.monitoring.data.Head get(BM.Head head)
        {
            if (head == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.Head
            {
                bypassed = head.Bypassed,
                gantryNumber = head.GantryNumber,
                headNumber = head.HeadNumber,
                headType = head.HeadType
            };
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty array. A null element stays null
        /// at its index, so a list of 3 with one null yields a 3-slot array with that slot null.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.Head[] get(List<BM.Head> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.Head[] { };
            }

            com.daltenor.oib.monitoring.data.Head[] array = new com.daltenor.oib.monitoring.data.Head[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = HeadHelper.get(list[i]);
            }

            return array;
        }
    }
}
