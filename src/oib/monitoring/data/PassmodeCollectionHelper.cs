/*
 * Converts a monitoring proxy PassmodeCollection into the data form, converting its passmode
 * states with PassmodeLocationHelper and its station with StationHelper. A null collection yields
 * null. No common monitoring fields are copied here, even though the class derives from
 * MonitoringDataHelper.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public class PassmodeCollectionHelper : MonitoringDataHelper
    {

        internal static PassmodeCollection get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.PassmodeCollection passmodeCollection)
        {
            if (passmodeCollection == null)
                return null;

            PassmodeCollection data = new PassmodeCollection();
            data.passmodeStates = PassmodeLocationHelper.get(passmodeCollection.PassmodeStates);
            data.station = StationHelper.get(passmodeCollection.Station);

            return data;
        }
    }
}
