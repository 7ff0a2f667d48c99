/*
 * Maps OIB packaging unit records, one at a time or in arrays, into local PackagingUnit objects.
 * PositionHelper and TraceabilityDataHelper use it for their nested lists.
 */
namespace com.daltenor.oib.traceability.data
{
    public class PackagingUnitHelper
    {
        /// <summary>
        /// Most fields are copied as they are, Operator is renamed to operatorId, and a null
        /// packagingUnit throws on the first member read.
        /// </summary>
        internal static PackagingUnit get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.PackagingUnit packagingUnit)
        {
            return new PackagingUnit()
                {
                    active = packagingUnit.Active,
                    batchId = packagingUnit.BatchId,
                    batchQuantity = packagingUnit.BatchQuantity.GetValueOrDefault(),
                    comment = packagingUnit.Comment,
                    componentBarcode = packagingUnit.ComponentBarcode,
                    componentTypeId = packagingUnit.ComponentTypeId,
                    expiryDate = packagingUnit.ExpiryDate,
                    extra1 = packagingUnit.Extra1,
                    extra2 = packagingUnit.Extra2,
                    extra3 = packagingUnit.Extra3,
                    id = packagingUnit.Id,
                    manufactureDate = packagingUnit.ManufactureDate,
                    manufacturer = packagingUnit.Manufacturer,
                    msdLevel = packagingUnit.MsdLevel,
                    msdOpenDate = packagingUnit.MsdOpenDate,
                    operatorId = packagingUnit.Operator,
                    originalQuantity = packagingUnit.OriginalQuantity,
                    packagingId = packagingUnit.PackagingId,
                    quantity = packagingUnit.Quantity.GetValueOrDefault(),
                    serial = packagingUnit.Serial,
                    supplier = packagingUnit.Supplier,
                    verifiedDate = packagingUnit.VerifiedDate
                };
        }
        /// <summary>
        /// A null array returns null and an empty array returns an empty array. Each element maps
        /// to the same index.
        /// </summary>
        internal static PackagingUnit[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.PackagingUnit[] packagingUnit)
        {
            if (packagingUnit == null)
            {
                return null;
            }

            var result = new PackagingUnit[packagingUnit.Length];

            for (int index = 0; index < packagingUnit.Length; index++)
            {
                result[index] = (get(packagingUnit[index]));
            }

            return result;
        }
    }
}
