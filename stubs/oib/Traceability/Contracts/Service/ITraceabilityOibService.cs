// Stand-in for the bus SDK: the traceability contract a MES implements.
namespace www.siplace.com.OIB._2009._03.Traceability.Contracts.Service
{
    public interface ITraceabilityOibService
    {
        bool Ping();
        string BoardCheckIn(Data.CheckInData checkInData);
        string NewTraceabilityData(Data.TraceabilityData traceabilityData);
    }
}
