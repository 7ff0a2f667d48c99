/*
 * Converts packaging unit consumed reports between contract and local form in both directions.
 * Each direction copies the factory location and time stamp and converts three collections. The
 * packaging units go through PackagingUnitHelper, and the consumed and remaining packaging unit
 * locations go through PackagingUnitLocationHelper, whose array overloads map null to null and
 * convert each entry.
 */
using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitConsumedReportHelper
    {
        /// <summary>
        /// Null gives null here and in the reverse overload, whereas the other report helpers in
        /// these files require a non-null report.
        /// </summary>
        internal static PackagingUnitConsumedReport get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitConsumedReport packagingUnitConsumedReport)
        {
            if (packagingUnitConsumedReport == null) 
            {
                return null;
            }
            else 
            {
                return new PackagingUnitConsumedReport()
                {
                    factoryLocation = packagingUnitConsumedReport.FactoryLocation,
                    packagingUnits = PackagingUnitHelper.get(packagingUnitConsumedReport.PackagingUnits),
                    timeStamp = packagingUnitConsumedReport.TimeStamp,
                    packagingUnitLocations = PackagingUnitLocationHelper.get(packagingUnitConsumedReport.PackagingUnitLocations),
                    remainingPackagingUnitLocations = PackagingUnitLocationHelper.get(packagingUnitConsumedReport.RemainingPackagingUnitLocations)
                };
            }
        }

        /// <summary>
        /// Builds the contract report from the same five members. The locations and the remaining
        /// locations are converted by separate calls, so each yields its own new contract array.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitConsumedReport get(PackagingUnitConsumedReport packagingUnitConsumedReport)
        {
            if (packagingUnitConsumedReport == null)
            {
                return null;
            }
            else
            {
                return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitConsumedReport()
                {
                    FactoryLocation = packagingUnitConsumedReport.factoryLocation,
                    PackagingUnits = PackagingUnitHelper.get(packagingUnitConsumedReport.packagingUnits),
                    TimeStamp = packagingUnitConsumedReport.timeStamp,
                    PackagingUnitLocations = PackagingUnitLocationHelper.get(packagingUnitConsumedReport.packagingUnitLocations),
                    RemainingPackagingUnitLocations = PackagingUnitLocationHelper.get(packagingUnitConsumedReport.remainingPackagingUnitLocations)
                };
            }
        }
    }
}
