// Stand-in for the bus SDK: the Setup Center part of the line model (configuration, packaging units and where they are placed).
using System.Collections.Generic;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace Asm.As.Oib.StandIn
{
    public class SetupCenterModel
    {
        public SetupCenterModel()
        {
            Connected = true;
        }

        public bool Connected { get; set; }
        public string DatabaseName { get; set; }
        public int MessageLevel { get; set; }
        public Configuration Configuration { get; set; }
        public PackagingUnit[] PackagingUnits { get; set; }

        /// <summary>
        /// The placed units; MachineControllerState 1 = active, 0 = deactivated.
        /// </summary>
        public ComponentLocationState[] Placements { get; set; }

        /// <summary>
        /// Makes every placement refer to the unit of the same UID in PackagingUnits (adding unknown ones).
        /// </summary>
        internal void Resolve()
        {
            var units = new List<PackagingUnit>(PackagingUnits ?? new PackagingUnit[0]);
            var placements = new List<ComponentLocationState>();
            foreach (var placement in Placements ?? new ComponentLocationState[0])
            {
                if (placement == null || placement.ComponentLocation == null) continue;
                if (placement.PackagingUnit != null)
                {
                    var known = units.Find(u => u != null && u.UID == placement.PackagingUnit.UID);
                    if (known == null)
                    {
                        units.Add(placement.PackagingUnit);
                    }
                    else
                    {
                        placement.PackagingUnit = known;
                    }
                }
                placements.Add(placement);
            }
            PackagingUnits = units.ToArray();
            Placements = placements.ToArray();
        }
    }
}
