/*
 * Builds a local Configuration from the contract one. It copies the host name and product version
 * and hands the docking station, line and online verification parts to their own helpers, each of
 * which returns null for a null part.
 */
using www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data;

namespace com.daltenor.oib.setupcenter.data
{
    public class ConfigurationHelper
    {
        /// <summary>
        /// A null configuration gives null rather than an empty object.
        /// </summary>
        internal static Configuration get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.Configuration configuration)
        {
            if (configuration == null)
            {
                return null;
            }
            else
            {
                return new Configuration()
                {
                    dockingStationConfiguration = DockingStationConfigurationHelper.get(configuration.DockingStationConfiguration),
                    hostName = configuration.HostName,
                    lineConfigurations = LineConfigurationHelper.get(configuration.LineConfigurations),
                    onlineVerificationConfiguration = OnlineVerificationHelper.get(configuration.OnlineVerificationConfiguration),
                    productVersion = configuration.ProductVersion,
                };
            }
        }
    }
}
