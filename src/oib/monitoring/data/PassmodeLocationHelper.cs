/*
 * Converts monitoring proxy passmode locations into data PassmodeLocation objects, one per list
 * element and in the same order. The list overload returns null for a null list, a zero-length
 * array for an empty one, and a null slot for a null element. The single-item get builds each
 * object and set fills it.
 */
using Asm.As.Oib.Monitoring.Proxy.Business.BaseClasses;
using Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using Asm.As.Oib.Monitoring.Proxy.Data.BaseClasses;

namespace com.daltenor.oib.monitoring.data
{
    public class PassmodeLocationHelper : ProcessingLocationAddressHelper
    {
        internal static PassmodeLocation[] get(System.Collections.Generic.List<Asm.As.Oib.Monitoring.Proxy.Business.Objects.PassmodeLocation> list)
        {
            if (list == null)
                return null;

            if (list.Count == 0)
                return new PassmodeLocation[] { };

            PassmodeLocation[] data = new PassmodeLocation[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                data[i] = get(list[i]);
            }


            return data;
        }

        private static PassmodeLocation get(Asm.As.Oib.Monitoring.Proxy.Business.Objects.PassmodeLocation passmodeLocation)
        {
            if (passmodeLocation == null)
                return null;

            PassmodeLocation data = new PassmodeLocation();

            set(data, passmodeLocation);

            return data;
        }

        private static void set(PassmodeLocation destination, Asm.As.Oib.Monitoring.Proxy.Business.Objects.PassmodeLocation passmodeLocation)
        {
            if (passmodeLocation == null)
                return;

            // The status type is stored as the text that ToString gives. After that, the
            // processing-location address fields are copied by the base helper.
            destination.passmodeStatusType = passmodeLocation.PassmodeStatusType.ToString();

            ProcessingLocationAddressHelper.set(destination, passmodeLocation);
        }
    }
}
