using com.daltenor.oib;
using com.daltenor.oib.displayservice.service;
using com.daltenor.oib.linecontrol.service;
using com.daltenor.oib.setupcenter.service;
using com.daltenor.oib.siplacepro.service;

namespace com.daltenor.mes.domain
{
    /// <summary>
    /// Everything the MES may call on the proxy over iHap. It declares nothing itself, and no
    /// method is declared in two of its interfaces, because IhapHandler maps calls by method name.
    /// </summary>
    public interface OIBService : ISiplaceSetupCenter, IAdapterControl, ILineControl, ISiplacePro, IDisplayService
    {
    }
}
