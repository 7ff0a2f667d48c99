/*
 * Converts station statuses from either contract type into this program's
 * LineControlStationStatus. A single status is copied field by field, and both of its conveyor
 * statuses go through LineControlConveyorStatusHelper. The array and List overloads return null
 * for null input and otherwise build an array of equal length, converting each element in order.
 */
using System.Collections.Generic;
using System.ServiceModel;

using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.LineControl.Proxy;
using com.daltenor.oib.linecontrol.data;
using com.daltenor.oib.linecontrol.service;

namespace com.daltenor.oib.linecontrol.data
{
    public class LineControlStationStatusHelper
    {
        /// <summary>
        /// Example: a 3-element input gives a 3-element result whose element i comes from input[i];
        /// an empty input gives an empty array, not null.
        /// </summary>
        internal static LineControlStationStatus[] get(www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data.LineControlStationStatus[] lineControlStationStatus)
        {
            if (lineControlStationStatus == null)
                return null;
            LineControlStationStatus[] _lineControlStationStatus = new LineControlStationStatus[lineControlStationStatus.Length];
            for (int i = 0; i < lineControlStationStatus.Length; i++)
            {
                // Calls the single-status overload; a null element throws there.
                _lineControlStationStatus[i] = LineControlStationStatusHelper.get(lineControlStationStatus[i]);
            }
            return _lineControlStationStatus;
        }

        /// <summary>
        /// Same as the overload above, for the other contract's array type.
        /// </summary>
        internal static LineControlStationStatus[] get(Asm.As.Oib.SiplacePro.LineControl.Contracts.Data.LineControlStationStatus[] lineControlStationStatus)
        {
            if (lineControlStationStatus == null)
                return null;
            LineControlStationStatus[] _lineControlStationStatus = new LineControlStationStatus[lineControlStationStatus.Length];
            for (int i = 0; i < lineControlStationStatus.Length; i++)
            {
                _lineControlStationStatus[i] = LineControlStationStatusHelper.get(lineControlStationStatus[i]);
            }
            return _lineControlStationStatus;
        }
        /// <summary>
        /// Both conveyor statuses go through LineControlConveyorStatusHelper.get, which throws if
        /// either one is null.
        /// </summary>
        internal static LineControlStationStatus get(www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data.LineControlStationStatus lineControlStationStatus)
        {
            return new LineControlStationStatus(){
                connectionState = lineControlStationStatus.ConnectionState,
                hostIP = lineControlStationStatus.HostIP,
                hostName = lineControlStationStatus.HostName,
                isControlledByExternSystem = lineControlStationStatus.IsControlledByExternSystem,
                isEndOfCluster = lineControlStationStatus.IsEndOfCluster,
                lastDownloadedSetupTimeStamp = lineControlStationStatus.LastDownloadedSetupTimeStamp,
                leftConveyorStatus = LineControlConveyorStatusHelper.get(lineControlStationStatus.LeftConveyorStatus),
                name = lineControlStationStatus.Name,
                rightConveyorStatus = LineControlConveyorStatusHelper.get(lineControlStationStatus.RightConveyorStatus),
                setupName = lineControlStationStatus.SetupName,
                softwareVersion = lineControlStationStatus.SoftwareVersion
            };
        }
        /// <summary>
        /// Field-for-field twin of the overload above for the other contract type; both conveyors
        /// must be non-null here as well.
        /// </summary>
        internal static LineControlStationStatus get(Asm.As.Oib.SiplacePro.LineControl.Contracts.Data.LineControlStationStatus lineControlStationStatus)
        {
            return new LineControlStationStatus()
            {
                connectionState = lineControlStationStatus.ConnectionState,
                hostIP = lineControlStationStatus.HostIP,
                hostName = lineControlStationStatus.HostName,
                isControlledByExternSystem = lineControlStationStatus.IsControlledByExternSystem,
                isEndOfCluster = lineControlStationStatus.IsEndOfCluster,
                lastDownloadedSetupTimeStamp = lineControlStationStatus.LastDownloadedSetupTimeStamp,
                leftConveyorStatus = LineControlConveyorStatusHelper.get(lineControlStationStatus.LeftConveyorStatus),
                name = lineControlStationStatus.Name,
                rightConveyorStatus = LineControlConveyorStatusHelper.get(lineControlStationStatus.RightConveyorStatus),
                setupName = lineControlStationStatus.SetupName,
                softwareVersion = lineControlStationStatus.SoftwareVersion
            };
        }
        /// <summary>
        /// Gives the same result as the array overload, using Count and the indexer instead of
        /// Length.
        /// </summary>
        internal static LineControlStationStatus[] get(List<Asm.As.Oib.SiplacePro.LineControl.Contracts.Data.LineControlStationStatus> lineControlStationStatus)
        {
            if (lineControlStationStatus == null)
                return null;
            LineControlStationStatus[] _lineControlStationStatus = new LineControlStationStatus[lineControlStationStatus.Count];
            for (int i = 0; i < lineControlStationStatus.Count; i++)
            {
                _lineControlStationStatus[i] = LineControlStationStatusHelper.get(lineControlStationStatus[i]);
            }
            return _lineControlStationStatus;
        }
    }
}
