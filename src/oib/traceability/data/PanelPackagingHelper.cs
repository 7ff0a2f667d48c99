/*
 * Converts OIB panel packagings into local PanelPackaging objects, keeping the packaging reference
 * ID and converting reference designators through PanelRefDesHelper.
 */
namespace com.daltenor.oib.traceability.data
{
    public class PanelPackagingHelper
    {
        /// <summary>
        /// A null panelPackaging throws, while a null ReferenceDesignators array leaves
        /// referenceDesignators null.
        /// </summary>
        internal static PanelPackaging get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.PanelPackaging panelPackaging)
        {
            return new PanelPackaging()
                {
                    packagingRefID = panelPackaging.PackagingRefID,
                    referenceDesignators = PanelRefDesHelper.get(panelPackaging.ReferenceDesignators)
                };
        }

        /// <summary>
        /// A null array returns null. Each element is converted into the same position of a new
        /// array.
        /// </summary>
        internal static PanelPackaging[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.PanelPackaging[] panelPackagings)
        {
            if (panelPackagings == null)
            {
                return null;
            }

            var result = new PanelPackaging[panelPackagings.Length];

            for (int index = 0; index < panelPackagings.Length; index++)
            {
                result[index] = (get(panelPackagings[index]));
            }

            return result;
        }
    }
}
