using com.daltenor.oib.linecontrol.data;

namespace com.daltenor.oib.linecontrol.service
{
    /// <summary>
    /// Line control calls from the MES: stopping, continuing and blocking, the line status and
    /// starting a recipe.
    /// </summary>
    public interface ILineControl
    {
        string DatabaseId { get; }
        string GetAdapterTimeZone();
        bool StopLine(string lineName);
        bool StopLineConveyor(string lineName, int nLanes);
        bool ContinueLine(string lineName);
        bool ContinueLineConveyor(string lineName, int nLanes);
        bool BlockStationInputConveyor(string station, bool bLock, string strBlockingApplicationName);
        bool UnBlockStationInputConveyor(string station, string strUnblockingApplicationName);
        string GetActiveProductionSchedule(string lineName);
        LineControlLineStatus GetLineStatus(string lineName);
        StartJobResult startPlacementRecipe(string productionSchedule, string jobName, int conveyor);
    }
}
