/*
 * Bridges the OIB setup-center external-control callbacks to an OIBEventHandler. The constructor
 * points the Ping, GetNewPackagingUnitData and GetPackagingUnitControlStatus delegates of the
 * events object at this instance, and Start, Stop and Dispose forward to that object. Each data
 * call hands its locations to _eventHandler. On any exception the call clears _eventHandler and
 * returns an empty array, and Ping reports false until the property is assigned again.
 * GetPackagingUnitControlStatus then fills a missing BatchPackagingUnit in each result from the
 * request entry at the same index. DeepCopy is a reflective property copier that stands apart from
 * this flow.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Configuration.Install;
using Asm.As.Oib.Client;
using com.daltenor.mes.proxy;
using com.daltenor.mes.proxy.business;
using System.Reflection;
using Asm.As.Oib.Client.CustomExtensions;
using System.ServiceModel;
using System.ServiceModel.Description;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Service;

namespace Daltenor.Oib
{
    /// <summary>
    /// With InstanceContextMode.Single, WCF serves every call through one instance, so all callers
    /// share _eventHandler and a reset by one failing call affects the others.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SetupCenterExternalControlReceiver : ISiplaceSetupCenterExternalControl, IDisposable, IReceiver
    {
        /// <summary>
        /// Supplies Start, Stop and Dispose, and holds the delegates wired in the constructor.
        /// </summary>
        private readonly OibSetupCenterExternalControlEvents _oibSetupCenterExternalControlEvents;
        /// <summary>
        /// Starts as null and is set from outside; it is reset to null whenever a forwarded call
        /// throws, which is what Ping reports on.
        /// </summary>
        public OIBEventHandler _eventHandler { get; set; }

        public SetupCenterExternalControlReceiver(OibSetupCenterExternalControlEvents oibSetupCenterExternalControlEvents)
        {
            _oibSetupCenterExternalControlEvents = oibSetupCenterExternalControlEvents;
            // Method-group assignment, so the events object calls straight into this instance;
            // this must happen before Start for the callbacks to reach these methods.
            oibSetupCenterExternalControlEvents.Ping = Ping;
            oibSetupCenterExternalControlEvents.GetNewPackagingUnitData = GetNewPackagingUnitData;
            oibSetupCenterExternalControlEvents.GetPackagingUnitControlStatus = GetPackagingUnitControlStatus;
        }
		
        public void Start()
        {
            _oibSetupCenterExternalControlEvents.Start();
        }

        public void Stop()
        {
            _oibSetupCenterExternalControlEvents.Stop();
        }

        public bool Ping()
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterExternalControl.Ping");
            // True only while a handler is attached, so after a failed call the remote side sees
            // the link as down.
            return _eventHandler != null;
        }

        public ExternalControlResult[] GetPackagingUnitControlStatus(PackagingUnitLocation[] packagingUnitLocations)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterExternalControl.GetPackagingUnitControlStatus");
            try
            {
                // If _eventHandler is null here, the call raises a NullReferenceException, which
                // the catch below turns into an empty result.
                ExternalControlResult[] result = _eventHandler
                    .GetPackagingUnitControlStatus(packagingUnitLocations);
                // Runs before returning so the caller gets results already patched with the
                // request's batch data.
                UpdateEmptyFields(packagingUnitLocations, result);
                return result;
            }
            catch (Exception)
            {
                // Dropping the handler makes Ping return false, and every later call ends in this
                // catch until a new handler is assigned.
                _eventHandler = null;
            }
            // Failures return an empty array, never null.
            return new ExternalControlResult[0];
        }


        /// <summary>
        /// Pairs locations and results strictly by index, so both arrays must be non-empty and of
        /// equal length. For example, 3 locations and 2 results only log an error and leave every
        /// result unchanged.
        /// </summary>
        public void UpdateEmptyFields(PackagingUnitLocation[] packagingUnitLocations, ExternalControlResult[] result)
        {
            if (packagingUnitLocations == null || packagingUnitLocations.Length == 0)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "SetupCenterExternalControl.updateEmptyFields: packagingUnitLocations empty or null");
                return;
            }
            if (result == null || result.Length == 0)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "SetupCenterExternalControl.updateEmptyFields: result empty or null");
                return;
            }
            if (packagingUnitLocations.Length != result.Length)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "SetupCenterExternalControl.updateEmptyFields: packagingUnitLocations and result different size");
                return;
            }

            for (var i = 0; i < packagingUnitLocations.Length; i++)
            {
                // The per-element overload skips and logs null entries on either side, so one null
                // pair does not stop the loop.
                UpdateEmptyFields(packagingUnitLocations[i], result[i]);
            }
        }

        public void UpdateEmptyFields(PackagingUnitLocation packagingUnitLocation, ExternalControlResult result)
        {
            if (packagingUnitLocation == null)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "SetupCenterExternalControl.updateEmptyFields: packagingUnitLocation is null");
                return;
            }

            if (result == null)
            {
                LogHandler.log("dalteNor-OIB", TraceEventType.Error, "SetupCenterExternalControl.updateEmptyFields: result is null");
                return;
            }

            // A result or location without a PackagingUnit is left as it is.
            if (packagingUnitLocation.PackagingUnit != null && result.PackagingUnit != null
                && packagingUnitLocation.PackagingUnit.BatchPackagingUnit != null && result.PackagingUnit.BatchPackagingUnit == null)
            {
                // Copies the reference, so the result then shares the request's BatchPackagingUnit
                // object instead of holding a copy.
                result.PackagingUnit.BatchPackagingUnit = packagingUnitLocation.PackagingUnit.BatchPackagingUnit;
            }
        }

        /// <summary>
        /// Reflective copy matching public properties by name. String, int, long and bool values
        /// are assigned; other class-typed properties, arrays aside, recurse into the existing
        /// destination value.
        /// </summary>
        public void DeepCopy(Object sourceObject, Object destObject)
        {
            Type sourceType = sourceObject.GetType();
            Type destType = destObject.GetType();
            // GetMembers returns public members only, so private properties are never copied.
            foreach (MemberInfo sourceMember in sourceType.GetMembers())
            {
                if (sourceMember.MemberType == MemberTypes.Property)
                {
                    LogHandler.log("dalteNor-OIB", TraceEventType.Error, sourceMember + " is a " + sourceMember.MemberType);
                    // Looked up by name, so source and destination may be different types as long
                    // as the property names match.
                    PropertyInfo sourceProperty = sourceType.GetProperty(sourceMember.Name);
                    foreach (MemberInfo destMember in destType.GetMembers())
                    {
                        // The inner loop scans every destination member for each source property,
                        // so the cost grows with the product of the two member counts.
                        if (destMember.MemberType == sourceMember.MemberType && destMember.Name == sourceMember.Name)
                        {
                            PropertyInfo destProperty = destType.GetProperty(destMember.Name);
                            object sourceValue = sourceProperty.GetValue(sourceObject, null);
                            object destValue = destProperty.GetValue(destObject, null);
                            if (sourceProperty.PropertyType == typeof(string)
                                || sourceProperty.PropertyType == typeof(int)
                                || sourceProperty.PropertyType == typeof(long)
                                || sourceProperty.PropertyType == typeof(bool))
                            {
                                // != compares object references here, so boxed int, long and bool
                                // values count as different even when equal and are written
                                // anyway. Strings are written unless both hold the same instance.
                                if (sourceValue != destValue)
                                {
                                    LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, "primitive type copy value");
                                    destProperty.SetValue(destObject, sourceValue, null);
                                }
                            }
                            else if (!sourceProperty.PropertyType.IsArray && !sourceProperty.PropertyType.IsValueType)
                            {
                                LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, sourceMember.Name + " is complex type ");
                                if (sourceValue != null)
                                {
                                    // Recursion writes into the object the destination property
                                    // already holds and never replaces that object.
                                    DeepCopy(sourceValue, destValue);
                                }
                                else
                                {
                                    LogHandler.log("dalteNor-OIB", TraceEventType.Verbose, sourceMember.Name + " is complex type, sourceValue is null");
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Nachladeservice.
        /// </summary>
        /// <param name="packagingUnitLocations">Locations where to reload packs</param>
        public ExternalControlResult[] GetNewPackagingUnitData(PackagingUnitLocation[] packagingUnitLocations)
        {
            LogHandler.log("dalteNor-OIB", TraceEventType.Information, "SetupCenterExternalControl.GetNewPackagingUnitData");
            try
            {
                // Returned as the handler produced it; unlike GetPackagingUnitControlStatus, no
                // batch data is filled in.
                return _eventHandler.GetNewPackagingUnitData(packagingUnitLocations);
            }
            catch (Exception)
            {
                // Same reset as in GetPackagingUnitControlStatus: Ping turns false until a handler
                // is set again.
                _eventHandler = null;
            }
            return new ExternalControlResult[0];
        }

        public void Dispose()
        {

            // Only the events object is released; _eventHandler is left to its owner.
            if (_oibSetupCenterExternalControlEvents != null)
                _oibSetupCenterExternalControlEvents.Dispose();
        }
    }
}
