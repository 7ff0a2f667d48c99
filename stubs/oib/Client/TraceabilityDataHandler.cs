// Stand-in for the bus SDK: the receiver of pushed traceability data.
namespace Asm.As.Oib.Client
{
    public delegate bool TraceabilityDataHandler(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.TraceabilityData traceabilityData);
}
