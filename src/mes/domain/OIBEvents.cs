using com.daltenor.oib;
using com.daltenor.oib.boardgatekeeper.service;
using com.daltenor.oib.linecontrol.service;
using com.daltenor.oib.monitoring.service;
using com.daltenor.oib.setupcenter.service;
using com.daltenor.oib.traceability.service;

namespace com.daltenor.mes.domain
{
    /// <summary>
    /// Everything the proxy sends to the MES over an event channel. It declares nothing itself.
    /// </summary>
    public interface OIBEvents : ISiplaceSetupCenterNotify, ITraceability, ISetupCenterExternalControl, IMonitoringReceiver,
        ILineControlReceiver, IAdapterNotify, IChangeoverManager, IBoardGateKeeper
    {
    }
}
