/*
 * Converts OIB panel reference designators, which only have a name, into local PanelRefDes
 * objects, one at a time or as arrays.
 */
namespace com.daltenor.oib.traceability.data
{
    public class PanelRefDesHelper
    {
        /// <summary>
        /// A null panelRefDes throws on member access.
        /// </summary>
        internal static PanelRefDes get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.PanelRefDes panelRefDes)
        {
            return new PanelRefDes()
                {
                    name = panelRefDes.Name
                };
        }
        /// <summary>
        /// A null array returns null, an empty array returns an empty array, and indexes are kept.
        /// </summary>
        internal static PanelRefDes[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.PanelRefDes[] panelRefDes)
        {
            if (panelRefDes == null)
            {
                return null;
            }

            var result = new PanelRefDes[panelRefDes.Length];

            for (int index = 0; index < panelRefDes.Length; index++)
            {
                result[index] = (get(panelRefDes[index]));
            }

            return result;
        }
    }
}
