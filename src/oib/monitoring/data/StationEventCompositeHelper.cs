/*
 * Maps a monitoring proxy station event composite to the local type: its own fields are set here,
 * then the shared station fields through the inherited StationBaseHelper.
 */
using Asm.As.Oib.Monitoring.Proxy.Business;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class StationEventCompositeHelper : StationBaseHelper
    {
        /// <summary>
        /// Null input returns null, not an empty object.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.StationEventComposite get(BM.StationEventComposite stationEventComposite)
        {
            if ( stationEventComposite == null )
            {
                return null;
            }

            // Created only after the null check, so callers never get a half-filled object for a
            // null source.
            StationEventComposite result = new StationEventComposite();

            set( result, stationEventComposite );

            return result;
        }

        /// <summary>
        /// Fills the event fields first and the station base fields last. The enums are stored by
        /// name.
        /// </summary>
        static void set( StationEventComposite destination, BM.StationEventComposite stationEventComposite )
        {
            if ( stationEventComposite == null )
            {
                return;
            }

            destination.conveyor = stationEventComposite.Conveyor.ToString();
            destination.processingArea = stationEventComposite.ProcessingArea;
            destination.processingMode = stationEventComposite.ProcessingMode.ToString();
            destination.stationEventType = stationEventComposite.StationEventType.ToString();
            // The state transitions follow StateTransitionHelper: a null list stays null and an
            // empty list becomes an empty array.
            destination.stateTransitions = StateTransitionHelper.get( stationEventComposite.StateTransitions );
            destination.stationTime = stationEventComposite.StationTime;
            destination.subConveyor = stationEventComposite.SubConveyor.ToString();

            // Any station mapping error is logged inside setStationBase, so the event fields set
            // above are kept.
            setStationBase( destination, stationEventComposite );
        }
    }
}
