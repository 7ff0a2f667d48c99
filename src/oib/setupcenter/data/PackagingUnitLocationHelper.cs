    
/*
 * Converts packaging unit locations, each pairing a component location with a packaging unit,
 * between contract and local form, singly and as arrays, in both directions. All four get
 * overloads map null to null, so null entries come through array conversion as nulls. The
 * protected setPackagingUnitLocation fills an existing object instead, which lets subclass helpers
 * such as ComponentLocationStateHelper add their own fields to a derived location type.
 */
namespace com.daltenor.oib.setupcenter.data
{
public class PackagingUnitLocationHelper
{
	/// <summary>
	/// There is no null check, so the caller must pass a non-null contract location. The component
	/// location and packaging unit are converted through ComponentLocationHelper and
	/// PackagingUnitHelper.
	/// </summary>
	protected static void setPackagingUnitLocation(PackagingUnitLocation destination, www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation packagingUnitLocation)
	{
		destination.componentLocation = ComponentLocationHelper.get(packagingUnitLocation.ComponentLocation);
		destination.packagingUnit = PackagingUnitHelper.get(packagingUnitLocation.PackagingUnit);
	}

	/// <summary>
	/// The overload is chosen by argument type: this one and the next turn local data into contract
	/// data, and the last two do the reverse.
	/// </summary>
	internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation[] get(PackagingUnitLocation[] packagingUnitLocations)
	{
		if (packagingUnitLocations == null)
		{
			return null;	
		}
		else 
		{
			www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation[] result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation[packagingUnitLocations.Length];
		    for (int k = 0; k < packagingUnitLocations.Length; k++) 
			{
				result[k] = get(packagingUnitLocations[k]);
			}
		    return result;
		}
	}

	internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation get(PackagingUnitLocation packagingUnitLocation)
	{
		if (packagingUnitLocation == null)
		{
			return null;	
		}
		else 
		{
			return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation()
			{
				ComponentLocation = ComponentLocationHelper.get(packagingUnitLocation.componentLocation),
				PackagingUnit = PackagingUnitHelper.get(packagingUnitLocation.packagingUnit),
			};
		}
	}

	internal static PackagingUnitLocation get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation packagingUnitLocation)
	{
		if (packagingUnitLocation == null)
		{
			return null;
		}
		else
		{
			return new PackagingUnitLocation()
			{
				componentLocation = ComponentLocationHelper.get(packagingUnitLocation.ComponentLocation),
				packagingUnit = PackagingUnitHelper.get(packagingUnitLocation.PackagingUnit)
			};
		}
	}

	internal static PackagingUnitLocation[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitLocation[] packagingUnitLocations)
	{
		if (packagingUnitLocations == null)
		{
			return null;		
		}
		else 
		{
			PackagingUnitLocation[] result = new PackagingUnitLocation[packagingUnitLocations.Length];
			for (int k=0; k < packagingUnitLocations.Length; k++) 
			{
				result[k] = get(packagingUnitLocations[k]);
			}
            return result;
		}
	}
}
}
