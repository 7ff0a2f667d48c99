/*
 * Fills an existing local address from a monitoring proxy address, turning the conveyor enums into
 * their names.
 */
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class ProcessingLocationAddressHelper
    {
        /// <summary>
        /// A null source is a no-op; the destination must already exist, because it is never
        /// created here.
        /// </summary>
        public static void set( ProcessingLocationAddress destination, BM.ProcessingLocationAddress data )
        {
            if ( null == data )
            {
                return;
            }

            destination.conveyor = data.Conveyor.ToString();
            destination.processingArea = data.ProcessingArea;
            destination.subConveyor = data.SubConveyor.ToString();
        }
    }
}
