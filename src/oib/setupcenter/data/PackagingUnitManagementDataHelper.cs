/*
 * Converts contract packaging unit management data into local objects, singly and as arrays, with
 * the packaging unit converted by PackagingUnitHelper.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitManagementDataHelper
    {
        /// <summary>
        /// The contract Date is stored in the local DateTime member. There is no null check, so
        /// array entries must be non-null.
        /// </summary>
        internal static PackagingUnitManagementData get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitManagementData packagingUnitManagementData)
        {
            return new PackagingUnitManagementData()
            {
                DateTime = packagingUnitManagementData.Date,
                packagingUnit = PackagingUnitHelper.get(packagingUnitManagementData.PackagingUnit),
                source = packagingUnitManagementData.Source,
            };
        }

        /// <summary>
        /// A null array gives null; otherwise a new array of the same length is filled in index
        /// order.
        /// </summary>
        internal static PackagingUnitManagementData[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitManagementData[] packagingUnitManagementData)
        {
            if (packagingUnitManagementData == null)
            {
                return null;
            }
            else
            {
                PackagingUnitManagementData[] result = new PackagingUnitManagementData[packagingUnitManagementData.Length];

                for (int k = 0; k < packagingUnitManagementData.Length; k++)
                {
                    result[k] = get(packagingUnitManagementData[k]);
                }
                return result;
            }
        }
    }
}
