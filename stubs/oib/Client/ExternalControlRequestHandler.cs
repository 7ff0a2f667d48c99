// Stand-in for the bus SDK: the receiver of a Setup Center external control request.
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace Asm.As.Oib.Client
{
    public delegate ExternalControlResult[] ExternalControlRequestHandler(PackagingUnitLocation[] packagingUnitLocations);
}
