/*
 * Copies the shared factory layout path from a monitoring proxy base object onto a local object.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using BMB = Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public abstract class MonitoringDataHelper
    {
        /// <summary>
        /// A null source leaves the destination untouched; the destination itself must not be null.
        /// </summary>
        internal static void set( com.daltenor.oib.monitoring.data.MonitoringData destination, BMB.MonitoringData data )
        {
            if ( null == data )
            {
                return;
            }

            destination.factoryLayoutPath = data.FactoryLayoutPath;
        }
    }
}
