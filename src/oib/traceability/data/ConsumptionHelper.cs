/*
 * Converts traceability consumption records from the service contract type into the domain
 * Consumption type. Each counter is cast to int, and PackagingUID is kept as is.
 */
namespace com.daltenor.oib.traceability.data {
    public class ConsumptionHelper {
        internal static Consumption get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Consumption consumption) {

            if (consumption == null) {
                return null;
            }
            return new Consumption { 
                accessTotal = (int)consumption.AccessTotal, 
                packagingUID = consumption.PackagingUID, 
                rejectIdent = (int)consumption.RejectIdent, 
                rejectVacuum = (int)consumption.RejectVacuum, 
                trackEmpty = (int)consumption.TrackEmpty 
            };
        }

    /// <summary>
    /// Null input gives null. Otherwise the result has the same length, and a null element stays
    /// null through the single-item overload.
    /// </summary>
    internal static Consumption[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Consumption[] consumptions) {

            if (consumptions == null) {
                return null;
            }

            Consumption[] daltenorConsumption = new Consumption[consumptions.Length];
            for (int i = 0; i < consumptions.Length; i++) {
                daltenorConsumption[i] = get(consumptions[i]);
            }
            return daltenorConsumption;
        }
    }
}
