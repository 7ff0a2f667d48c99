using com.daltenor.oib.traceability.data;

namespace com.daltenor.oib.traceability.service
{
    /// <summary>
    /// Traceability calls sent to the MES; each answers with a result code string.
    /// </summary>
    public interface ITraceability
    {
        string BoardCheckIn(CheckInData checkInData);
        string NewTraceabilityData(TraceabilityData traceabilityData);
    }
}
