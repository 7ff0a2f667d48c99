// Stand-in for the bus SDK: access to the Setup Center, answering from and changing the line model's Setup Center part.
using System;
using System.Collections.Generic;
using Asm.As.Oib.StandIn;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace Asm.As.Oib.Client
{
    public class OibSetupCenterAccess : IDisposable
    {
        private const int ResultOk = 0;
        private const int ResultFailed = 1;
        private const int StateActive = 1;
        private const int StateInactive = 0;

        private static SetupCenterModel Model
        {
            get { return LineModel.Current.SetupCenter; }
        }

        public void Set(PackagingUnitLocation[] packagingUnitLocations)
        {
            Place("Set", packagingUnitLocations);
        }

        public void Refill(PackagingUnitLocation[] packagingUnitLocations)
        {
            Place("Refill", packagingUnitLocations);
        }

        public void TearDown(string setup, ComponentLocation[] componentLocations)
        {
            var model = Model;
            lock (model)
            {
                var placements = new List<ComponentLocationState>(model.Placements);
                foreach (var location in componentLocations ?? new ComponentLocation[0])
                {
                    var placement = placements.Find(p => SameLocation(p.ComponentLocation, location));
                    if (placement == null)
                    {
                        Console.WriteLine("SetupCenter: TearDown setup='" + setup + "' " + Describe(location) + " (nothing placed)");
                        continue;
                    }
                    placements.Remove(placement);
                    Console.WriteLine("SetupCenter: TearDown setup='" + setup + "' " + Describe(location) + " removed uid='" + Uid(placement.PackagingUnit) + "'");
                }
                model.Placements = placements.ToArray();
            }
        }

        public MachineSetup GetReducedActualSetup(string machineId)
        {
            var setup = BuildMachineSetup(machineId);
            Console.WriteLine("SetupCenter: GetReducedActualSetup machine='" + machineId + "' -> "
                + (setup == null ? "unknown machine" : setup.Tables.Length + " table(s)"));
            return setup;
        }

        public PackagingUnitResult[] Get(PackagingUnit[] packagingUnits)
        {
            return ForEachUnit("Get", packagingUnits, (units, unit, known) =>
            {
                return known == null ? NotFound(unit) : Result(known, ResultOk, "Packaging unit '" + known.UID + "' found");
            });
        }

        public PackagingUnitResult[] Create(PackagingUnit[] packagingUnits)
        {
            return ForEachUnit("Create", packagingUnits, (units, unit, known) =>
            {
                if (known != null || unit == null || unit.UID == null)
                {
                    return Result(unit, ResultFailed, known != null ? "Packaging unit '" + unit.UID + "' already exists" : "Packaging unit without UID");
                }
                units.Add(unit);
                return Result(unit, ResultOk, "Packaging unit '" + unit.UID + "' created");
            });
        }

        public PackagingUnitResult[] Update(PackagingUnit[] packagingUnits)
        {
            var model = Model;
            return ForEachUnit("Update", packagingUnits, (units, unit, known) =>
            {
                if (known == null)
                {
                    return NotFound(unit);
                }
                if (unit.LockInfos == null)
                {
                    unit.LockInfos = known.LockInfos;
                }
                units[units.IndexOf(known)] = unit;
                foreach (var placement in model.Placements)
                {
                    if (placement.PackagingUnit == known)
                    {
                        placement.PackagingUnit = unit;
                    }
                }
                return Result(unit, ResultOk, "Packaging unit '" + unit.UID + "' updated");
            });
        }

        public PackagingUnitResult[] Delete(PackagingUnit[] packagingUnits)
        {
            var model = Model;
            return ForEachUnit("Delete", packagingUnits, (units, unit, known) =>
            {
                if (known == null)
                {
                    return NotFound(unit);
                }
                units.Remove(known);
                model.Placements = Array.FindAll(model.Placements, p => p.PackagingUnit != known);
                return Result(known, ResultOk, "Packaging unit '" + known.UID + "' deleted");
            });
        }

        public void Activate(ComponentLocation[] componentLocations)
        {
            Mark("Activate", componentLocations, StateActive, null);
        }

        public void Deactivate(ComponentLocation[] componentLocations, string reason)
        {
            Mark("Deactivate", componentLocations, StateInactive, reason);
        }

        public void Lock(PackagingUnit[] packagingUnits, string reason)
        {
            var model = Model;
            lock (model)
            {
                foreach (var unit in packagingUnits ?? new PackagingUnit[0])
                {
                    var known = Find(model, unit);
                    if (known == null)
                    {
                        Console.WriteLine("SetupCenter: Lock uid='" + Uid(unit) + "' not found");
                        continue;
                    }
                    var lockInfos = new List<LockInfo>(known.LockInfos ?? new LockInfo[0]);
                    lockInfos.Add(new LockInfo { Date = DateTime.UtcNow, Message = reason, Reason = reason, Source = "SetupCenter" });
                    known.LockInfos = lockInfos.ToArray();
                    Console.WriteLine("SetupCenter: Lock uid='" + known.UID + "' reason='" + reason + "'");
                }
            }
        }

        public void Unlock(PackagingUnit[] packagingUnits)
        {
            var model = Model;
            lock (model)
            {
                foreach (var unit in packagingUnits ?? new PackagingUnit[0])
                {
                    var known = Find(model, unit);
                    if (known == null)
                    {
                        Console.WriteLine("SetupCenter: Unlock uid='" + Uid(unit) + "' not found");
                        continue;
                    }
                    known.LockInfos = new LockInfo[0];
                    Console.WriteLine("SetupCenter: Unlock uid='" + known.UID + "'");
                }
            }
        }

        public Configuration GetConfiguration()
        {
            return Model.Configuration;
        }

        public bool IsConnected()
        {
            return Model.Connected;
        }

        public void SetMessageLevel(int messageLevel)
        {
            Model.MessageLevel = messageLevel;
            Console.WriteLine("SetupCenter: SetMessageLevel " + messageLevel);
        }

        public string GetDatabaseName()
        {
            return Model.DatabaseName;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The machine's setup from what is placed on it, one Table per table id; null for an unknown machine.
        /// </summary>
        internal static MachineSetup BuildMachineSetup(string machineId)
        {
            var model = Model;
            lock (model)
            {
                MachineLocator machine = null;
                var lines = model.Configuration != null ? model.Configuration.LineConfigurations : null;
                foreach (var line in lines ?? new LineConfiguration[0])
                {
                    foreach (var candidate in line.Machines ?? new MachineLocator[0])
                    {
                        if (machine == null && machineId != null && (candidate.MachineId == machineId || candidate.MachineName == machineId))
                        {
                            machine = candidate;
                        }
                    }
                }
                if (machine == null)
                {
                    return null;
                }
                var tables = new List<Table>();
                foreach (var placement in model.Placements)
                {
                    if (!SameMachine(placement.ComponentLocation.Machine, machine)) continue;
                    var table = tables.Find(t => t.TableID == placement.ComponentLocation.TableId);
                    if (table == null)
                    {
                        table = new Table { TableID = placement.ComponentLocation.TableId, ComponentLocationStates = new ComponentLocationState[0] };
                        tables.Add(table);
                    }
                    var states = new List<ComponentLocationState>(table.ComponentLocationStates);
                    states.Add(placement);
                    table.ComponentLocationStates = states.ToArray();
                }
                return new MachineSetup { MachineLocator = machine, Tables = tables.ToArray() };
            }
        }

        private static void Place(string call, PackagingUnitLocation[] packagingUnitLocations)
        {
            var model = Model;
            lock (model)
            {
                var units = new List<PackagingUnit>(model.PackagingUnits);
                var placements = new List<ComponentLocationState>(model.Placements);
                foreach (var location in packagingUnitLocations ?? new PackagingUnitLocation[0])
                {
                    if (location == null || location.ComponentLocation == null) continue;
                    var unit = location.PackagingUnit;
                    if (unit != null)
                    {
                        var known = unit.UID == null ? null : units.Find(u => u.UID == unit.UID);
                        if (known == null)
                        {
                            units.Add(unit);
                        }
                        else
                        {
                            unit = known;
                        }
                        placements.RemoveAll(p => p.PackagingUnit == unit);
                    }
                    placements.RemoveAll(p => SameLocation(p.ComponentLocation, location.ComponentLocation));
                    placements.Add(new ComponentLocationState { ComponentLocation = location.ComponentLocation, PackagingUnit = unit, MachineControllerState = StateActive });
                    Console.WriteLine("SetupCenter: " + call + " uid='" + Uid(unit) + "' " + Describe(location.ComponentLocation));
                }
                model.PackagingUnits = units.ToArray();
                model.Placements = placements.ToArray();
            }
        }

        private static void Mark(string call, ComponentLocation[] componentLocations, int state, string reason)
        {
            var model = Model;
            lock (model)
            {
                foreach (var location in componentLocations ?? new ComponentLocation[0])
                {
                    var placement = Array.Find(model.Placements, p => SameLocation(p.ComponentLocation, location));
                    if (placement != null)
                    {
                        placement.MachineControllerState = state;
                    }
                    Console.WriteLine("SetupCenter: " + call + " " + Describe(location)
                        + (placement == null ? " (nothing placed)" : " uid='" + Uid(placement.PackagingUnit) + "'")
                        + (reason == null ? "" : " reason='" + reason + "'"));
                }
            }
        }

        private static PackagingUnitResult[] ForEachUnit(string call, PackagingUnit[] packagingUnits,
            Func<List<PackagingUnit>, PackagingUnit, PackagingUnit, PackagingUnitResult> action)
        {
            var model = Model;
            lock (model)
            {
                var units = new List<PackagingUnit>(model.PackagingUnits);
                var results = new List<PackagingUnitResult>();
                foreach (var unit in packagingUnits ?? new PackagingUnit[0])
                {
                    var result = action(units, unit, Find(model, unit));
                    model.PackagingUnits = units.ToArray();
                    Console.WriteLine("SetupCenter: " + call + " uid='" + Uid(unit) + "' -> " + result.ResultState + " " + result.Messages[0].Message);
                    results.Add(result);
                }
                return results.ToArray();
            }
        }

        private static PackagingUnit Find(SetupCenterModel model, PackagingUnit unit)
        {
            if (unit == null || unit.UID == null) return null;
            return Array.Find(model.PackagingUnits, u => u.UID == unit.UID);
        }

        private static PackagingUnitResult NotFound(PackagingUnit unit)
        {
            return Result(unit, ResultFailed, "Packaging unit '" + Uid(unit) + "' not found");
        }

        private static PackagingUnitResult Result(PackagingUnit unit, int state, string message)
        {
            return new PackagingUnitResult
            {
                PackagingUnit = unit,
                ResultState = state,
                Messages = new[] { new PackagingUnitResultMessage { Message = message } }
            };
        }

        private static bool SameLocation(ComponentLocation a, ComponentLocation b)
        {
            if (a == null || b == null) return false;
            return SameMachine(a.Machine, b.Machine) && a.Location == b.Location && a.Track == b.Track
                && a.Division == b.Division && a.Level == b.Level && a.Tower == b.Tower;
        }

        /// <summary>
        /// Machines match by id or by name (whichever both sides carry).
        /// </summary>
        private static bool SameMachine(MachineLocator a, MachineLocator b)
        {
            if (a == null || b == null) return a == b;
            return (!String.IsNullOrEmpty(a.MachineId) && a.MachineId == b.MachineId)
                || (!String.IsNullOrEmpty(a.MachineName) && a.MachineName == b.MachineName);
        }

        private static string Uid(PackagingUnit unit)
        {
            return unit == null ? null : unit.UID;
        }

        private static string Describe(ComponentLocation location)
        {
            if (location == null) return "at no location";
            var machine = location.Machine == null ? null : (location.Machine.MachineName ?? location.Machine.MachineId);
            return "at machine='" + machine + "' table=" + location.Location + " track=" + location.Track
                + " division=" + location.Division + " level=" + location.Level + " tower=" + location.Tower;
        }
    }
}
