/*
 * Converts a monitoring proxy PickupObservationData into the data form. The period start and end
 * are copied as they are, and the pickup errors, station and used details are converted through
 * their own helpers. A null input yields null, and no common monitoring fields are copied here.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public class PickupObservationDataHelper : MonitoringDataHelper
    {
        internal static PickupObservationData get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.PickupObservationData pickupObservationData)
        {
            if (pickupObservationData == null)
                return null;

            PickupObservationData data = new PickupObservationData();
            data.periodEnd = pickupObservationData.PeriodEnd;
            data.periodStart = pickupObservationData.PeriodStart;
            data.pickupErrors = PickupErrorHelper.get(pickupObservationData.PickupErrors);
            data.station = StationHelper.get(pickupObservationData.Station);
            data.usedDetails = UsedDetailHelper.get(pickupObservationData.UsedDetails);

            return data;
        }
    }
}
