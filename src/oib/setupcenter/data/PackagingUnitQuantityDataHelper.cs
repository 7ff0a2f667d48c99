/*
 * Converts setup-center contract PackagingUnitQuantityData into the local type. Scalar fields are
 * copied directly, while the component location and packaging unit go through their own helpers.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitQuantityDataHelper
    {
        /// <summary>
        /// Has no null check on its argument, so callers must pass a non-null item; the array
        /// overload passes each element through unchecked.
        /// </summary>
        internal static PackagingUnitQuantityData get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitQuantityData packagingUnitQuantityData)
        {
            return new PackagingUnitQuantityData
            {
                componentLocation = ComponentLocationHelper.get(packagingUnitQuantityData.ComponentLocation),
                date = packagingUnitQuantityData.Date,
                packagingUnit = PackagingUnitHelper.get(packagingUnitQuantityData.PackagingUnit),
                quanityCorrection = packagingUnitQuantityData.QuanityCorrection,
                source = packagingUnitQuantityData.Source,
                stationQuantityChangeReason = packagingUnitQuantityData.StationQuantityChangeReason
            };
        }

        /// <summary>
        /// Maps a null array to null and otherwise builds an array of the same length in the same
        /// order. For example, two inputs give two converted entries at indices 0 and 1.
        /// </summary>
        internal static PackagingUnitQuantityData[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitQuantityData[] packagingUnitQuantityData)
        {
            if (packagingUnitQuantityData == null)
                return null;

            PackagingUnitQuantityData[] packagingUnitQuantityDatas =
                new PackagingUnitQuantityData[packagingUnitQuantityData.Length];
            for (int i = 0; i < packagingUnitQuantityData.Length; i++)
            {
                packagingUnitQuantityDatas[i] = get(packagingUnitQuantityData[i]);
            }
            return packagingUnitQuantityDatas;
        }
    }
}
