/*
 * Contract for a receiver that is started and later stopped.
 */
namespace Daltenor.Oib
{
    public interface IReceiver
    {
        void Start();
        void Stop();
    }
}
