/*
 * Copies table-location data field by field between the SetupCenter contract TableLocation and the
 * local TableLocation, in both directions. Docking station and machine are converted through their
 * helpers, while location, table id, table state and device are assigned directly. The array
 * overload maps each element with the single-item get and keeps the order.
 */
using System.Security.Policy;
using Asm.As.Oib.Client;


namespace com.daltenor.oib.setupcenter.data
{
    public class TableLocationHelper
    {
        /// <summary>
        /// Fills an existing destination instead of creating a new one, using the same mapping as
        /// the static get.
        /// </summary>
        public void setTableLocation(
            TableLocation destination,
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.TableLocation tableLocation)
        {
            destination.dockingStation = DockingStationHelper.get(tableLocation.DockingStation);
            destination.location = tableLocation.Location;
            destination.machine = MachineLocatorHelper.get(tableLocation.Machine);
            destination.tableId = tableLocation.TableId;
            destination.tableState = tableLocation.TableState;
            destination.device = tableLocation.Device;
        }

        internal static TableLocation get(
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.TableLocation tableLocation)
        {
            return new TableLocation()
            {
                dockingStation = DockingStationHelper.get(tableLocation.DockingStation),
                location = tableLocation.Location,
                machine = MachineLocatorHelper.get(tableLocation.Machine),
                tableId = tableLocation.TableId,
                tableState = tableLocation.TableState,
                device = tableLocation.Device
            };
        }

        /// <summary>
        /// Reverse direction: writes a local TableLocation into a contract FeederLocation,
        /// converting docking station and machine back through the helpers.
        /// </summary>
        protected static void set(
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.FeederLocation result,
            TableLocation tableLocation)
        {
            result.DockingStation = DockingStationHelper.get(tableLocation.dockingStation);
            result.Location = tableLocation.location;
            result.Machine = MachineLocatorHelper.get(tableLocation.machine);
            result.TableId = tableLocation.tableId;
            result.TableState = tableLocation.tableState;
            result.Device = tableLocation.device;
        }

        /// <summary>
        /// Same mapping as setTableLocation, but static and protected.
        /// </summary>
        protected static void set(TableLocation result,
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.TableLocation tableLocation)
        {
            result.dockingStation = DockingStationHelper.get(tableLocation.DockingStation);
            result.location = tableLocation.Location;
            result.machine = MachineLocatorHelper.get(tableLocation.Machine);
            result.tableId = tableLocation.TableId;
            result.tableState = tableLocation.TableState;
            result.device = tableLocation.Device;
        }

        /// <summary>
        /// A null input gives null, and an empty array gives an empty array. Length and order are
        /// kept, so three contract entries give three local entries at the same indexes.
        /// </summary>
        internal static TableLocation[] get(
            www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.TableLocation[] tableLocation)        
        {
            if (tableLocation == null)
            {
                return null;
            }
            var result = new TableLocation[tableLocation.Length];
            for (int i = 0; i < tableLocation.Length; i++)
            {
                result[i] = get(tableLocation[i]);
            }

            return result;
        }
    }
}
