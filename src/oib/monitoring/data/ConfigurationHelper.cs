/*
 * Converts a monitoring proxy Configuration into the data Configuration by copying the host name
 * and converting its lines through LineHelper. A null input yields null rather than an empty
 * object.
 */
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.SiplacePro.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class ConfigurationHelper
    {
        internal static Configuration get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.Configuration configuration)
        {
            if (configuration == null)
                return null;

            Configuration data = new Configuration();
            data.hostName = configuration.HostName;
            data.lines = LineHelper.get(configuration.Lines);

            return data;
        }
    }
}
