/*
 * Declares one void callback per monitoring event, each receiving a single data object, so a
 * receiver cannot send a result back through these methods.
 */
using com.daltenor.oib.monitoring.data;

namespace com.daltenor.oib.monitoring.service
{
    /// <summary>
    /// Line monitoring events.
    /// </summary>
    public interface IMonitoringReceiver
    {
        void BoardProcessedEventReceived(BoardProcessedData args);
        void StationEventReceived(StationEventComposite args);
        void RecipeChangeEventReceived(RecipeChange args);
        void RecipeActivationChangeEvent(RecipeCollection args);
        void ConfigurationChangedEvent(Configuration args);
        void PassmodeEvent(PassmodeCollection args);
        void PickupObservationEvent(PickupObservationData args);
    }
}
