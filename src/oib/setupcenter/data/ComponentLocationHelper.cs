    
/*
 * Converts component locations between the local data classes and the SetupCenter contract
 * classes, in both directions and for arrays of local locations. Each direction copies the four
 * component fields itself. It then hands the feeder fields, and everything below them, to the
 * inherited FeederLocationHelper methods, so a change to the location hierarchy has to be made in
 * both paths.
 */
namespace com.daltenor.oib.setupcenter.data
{
public class ComponentLocationHelper : FeederLocationHelper
{
	/// <summary>
	/// A null input gives null. Otherwise the result is passed to setFeederLocation as a
	/// FeederLocation, which fills the feeder and table fields after the component fields are set.
	/// </summary>
	internal static ComponentLocation get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation componentLocation)
	{
		if (componentLocation == null)
		{
			return null;
		}
		
		ComponentLocation result = new ComponentLocation();
		result.division = componentLocation.Division;
		result.level = componentLocation.Level;
		result.stationTrack = componentLocation.StationTrack;
		result.tower = componentLocation.Tower;
		FeederLocationHelper.setFeederLocation(result, componentLocation);
		return result;
	}

	/// <summary>
	/// There is no null check here, so the argument must not be null, because setComponentLocation
	/// reads its fields directly.
	/// </summary>
	internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation get(ComponentLocation componentLocation)
	{
		www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation();
		setComponentLocation(result, componentLocation);
		return result;
	}

	private static void setComponentLocation(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation result, ComponentLocation componentLocation)
	{
		result.Division = componentLocation.division;
		result.Level = componentLocation.level;
		result.StationTrack = componentLocation.stationTrack;
		result.Tower = componentLocation.tower;
		FeederLocationHelper.set(result, componentLocation);
	}

	/// <summary>
	/// A null array gives null and an empty array gives an empty one; each element is converted by
	/// the overload above and keeps its index.
	/// </summary>
	internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation[] get(ComponentLocation[] componentLocations)
	{
		if (componentLocations == null)
		{
			return null;
		}
		else 
		{
		    www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation[] result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocation[componentLocations.Length];

			for (int k = 0; k < componentLocations.Length; k++) 
			{
				result[k] = get(componentLocations[k]);
			}
		    return result;
		}
	}
}
}
