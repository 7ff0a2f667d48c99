/*
 * Copies a monitoring proxy line's full path into a data Line, then copies the common monitoring
 * fields through MonitoringDataHelper.set. It does nothing when the source line is null.
 */
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public abstract class LineBaseHelper : MonitoringDataHelper
    {
        private static void set(Line destination, Asm.As.Oib.Monitoring.Proxy.Business.Objects.Line line)
        {
            if (line == null)
                return;

            destination.fullPath = line.FullPath;

            MonitoringDataHelper.set(destination, line);
        }
    }
}
