    
/*
 * Turns arrays of contract component location states into local objects. The two state fields are
 * copied here, and the component location and packaging unit go through the inherited
 * setPackagingUnitLocation.
 */
namespace com.daltenor.oib.setupcenter.data
{
public class ComponentLocationStateHelper : PackagingUnitLocationHelper
{
	/// <summary>
	/// A null array gives null and an empty array gives an empty one. Each element keeps its index
	/// and must not be null, since the single-item get reads its fields without a check.
	/// </summary>
	internal static ComponentLocationState[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocationState[] componentLocationState)
	{
		if (componentLocationState == null)
		{
			return null;	
		}
		else 
		{
		    ComponentLocationState[] result = new ComponentLocationState[componentLocationState.Length];

			for (int k = 0; k < componentLocationState.Length; k++) 
			{
				result[k] = get(componentLocationState[k]);
			}
		    return result;
		}
	}

	static ComponentLocationState get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocationState componentLocationState)
	{
		ComponentLocationState result = new ComponentLocationState();

		set(result, componentLocationState);
		return result;
	}

	static void set(ComponentLocationState destination, www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.ComponentLocationState componentLocationState)
	{
		destination.machineControllerState = componentLocationState.MachineControllerState;
		destination.validationStatus = componentLocationState.ValidationStatus;

		setPackagingUnitLocation(destination, componentLocationState);
	}
}
}
