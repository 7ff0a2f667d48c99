/*
 * Converts machine locators, which hold the machine id, name, line name and type, between contract
 * and local form in both directions, and for contract arrays.
 */
namespace com.daltenor.oib.setupcenter.data
{
public class MachineLocatorHelper
{
	/// <summary>
	/// Null gives null, and the reverse overload does the same, so null array entries come through
	/// as nulls.
	/// </summary>
	internal static MachineLocator get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineLocator machineLocator)
	{
		if (machineLocator == null)
		{
			return null;
		}

		return new MachineLocator()
		{
			machineId = machineLocator.MachineId,
			machineName = machineLocator.MachineName,
			lineName = machineLocator.LineName,
			machineType = machineLocator.MachineType,
		};
	}
	
	/// <summary>
	/// A null array gives null; otherwise every entry is converted and keeps its index.
	/// </summary>
	internal static MachineLocator[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineLocator[] machineLocator)
	{
        if (machineLocator == null)
        {
            return null;
        }
        else 
        {
            MachineLocator[] result = new MachineLocator[machineLocator.Length];

            for (int k = 0; k < machineLocator.Length; k++) 
            {
                result[k] = get(machineLocator[k]);
            }
            return result;
        }
	}

	internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineLocator get(MachineLocator machineLocator)
	{
		if (machineLocator == null) {
			return null;
		}
		
		return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineLocator()
		{    
			MachineId =	machineLocator.machineId,
            MachineName = machineLocator.machineName,
            LineName = machineLocator.lineName,
			MachineType = machineLocator.machineType,
		};
	}
}
}
