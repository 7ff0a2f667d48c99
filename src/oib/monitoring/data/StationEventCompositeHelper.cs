using Asm.As.Oib.Monitoring.Proxy.Business;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using BMB = Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    /// <summary>
    /// Converts station event composites. The station part is filled through the StationBase
    /// helper.
    /// </summary>
    public class StationEventCompositeHelper : StationBaseHelper
    {
        /// <summary>
        /// Null input returns null, not an empty object.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.StationEventComposite get(BM.StationEventComposite arg)
        {
            if ( arg == null )
            {
                return null;
            }

            StationEventComposite result = new StationEventComposite();

            set( result, arg );

            return result;
        }

        static void set( StationEventComposite destination, BM.StationEventComposite arg )
        {
            if ( arg == null )
            {
                return;
            }

            destination.conveyor = arg.Conveyor.ToString();
            destination.processingArea = arg.ProcessingArea;
            destination.processingMode = arg.ProcessingMode.ToString();
            destination.stationEventType = arg.StationEventType.ToString();
            destination.stateTransitions = StateTransitionHelper.get( arg.StateTransitions );
            destination.stationTime = arg.StationTime;
            destination.subConveyor = arg.SubConveyor.ToString();

            // The station base is filled last. A station conversion failure is logged there and
            // does not undo the fields set above.
            setStationBase( destination, arg );
        }
    }
}
