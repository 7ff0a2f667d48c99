using com.daltenor.oib.setupcenter.data;

namespace com.daltenor.oib.setupcenter.service
{
    /// <summary>
    /// Line changeovers sent to the MES.
    /// </summary>
    public interface IChangeoverManager
    {
        void LineChangeoverEvent(LineChangeoverEventArgs lineChangeoverEventArgs);
    }
}
