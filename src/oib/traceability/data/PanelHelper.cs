/*
 * Converts OIB panels into local Panel objects. Their packagings are converted through
 * PanelPackagingHelper, which converts reference designators in turn.
 */
namespace com.daltenor.oib.traceability.data
{
    public class PanelHelper
    {
        /// <summary>
        /// The omit flag, panel ID and name are copied directly, and a null panel throws.
        /// </summary>
        internal static Panel get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Panel panel)
        {
            return new Panel()
                {
                    omit = panel.Omit,
                    packagings = PanelPackagingHelper.get(panel.Packagings),
                    panelID = panel.PanelID,
                    panelName = panel.PanelName
                };
        }

        /// <summary>
        /// A null array returns null. Output order matches input order.
        /// </summary>
        internal static Panel[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.Panel[] panels)
        {
            if (panels == null)
            {
                return null;
            }

            var result = new Panel[panels.Length];

            for (int index = 0; index < panels.Length; index++)
            {
                result[index] = (get(panels[index]));
            }

            return result;
        }

    }
}
