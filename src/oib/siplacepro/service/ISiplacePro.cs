using com.daltenor.oib.setupcenter.data;
using com.daltenor.oib.siplacepro.data;
using com.daltenor.oib.traceability.data;

namespace com.daltenor.oib.siplacepro.service
{
    /// <summary>
    /// Recipe database look-ups: check-in data, a board's placements and the current production.
    /// </summary>
    public interface ISiplacePro
    {
        CheckInData completeCheckinData(CheckInData checkinData);
        PlacementInfo getPlacementForBoard(string boardFullName);
        LineChangeoverEventArgs getCurrentLineProductionData();
    }
}
