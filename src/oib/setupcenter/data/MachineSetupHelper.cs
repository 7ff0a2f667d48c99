/*
 * Builds local machine setups from contract ones, converting the machine locator with
 * MachineLocatorHelper and the tables with TableHelper.
 */
using System.Collections.Generic;
using System.Linq;

namespace com.daltenor.oib.setupcenter.data
{
    public class MachineSetupHelper
    {
        internal static MachineSetup get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineSetup machineSetup)
        {
            return new MachineSetup()
            {
                machineLocator = MachineLocatorHelper.get(machineSetup.MachineLocator),
                tables = TableHelper.get(machineSetup.Tables),
            };
        }

        /// <summary>
        /// Takes a List rather than an array. The list must not be null, because foreach on null
        /// throws; an empty list gives an empty array, and the list's order is kept.
        /// </summary>
        internal static MachineSetup[] get(List<www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineSetup> list)
        {
            List<MachineSetup> result = new List<MachineSetup>();
            foreach (www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MachineSetup machineSetup in list)
            {
                result.Add(get(machineSetup));
            }
            return result.ToArray();
        }
    }
}
