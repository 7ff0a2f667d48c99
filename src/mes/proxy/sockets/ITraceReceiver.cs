using com.daltenor.oib.domain;
using com.daltenor.oib.traceability.data;

namespace com.daltenor.mes.proxy.sockets {
    /// <summary>
    /// Raised with the handler whose client went away.
    /// </summary>
    public delegate void ClientDisconnectedHandler(IhapHandler handler);
}
