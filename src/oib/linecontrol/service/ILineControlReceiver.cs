using com.daltenor.oib.linecontrol.data;

namespace com.daltenor.oib.linecontrol.service
{
    /// <summary>
    /// Line control events: downloads and the loss and return of the line control service.
    /// </summary>
    public interface ILineControlReceiver
    {
        void DownloadEvent(DownloadData downloadData);
        void onServiceDisconnect();
        void onServiceReconnect();
    }
}
