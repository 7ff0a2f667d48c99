/*
 * Converts OIB traceability component types, one at a time or as arrays, into local ComponentType
 * objects with the same id, name and pack form.
 */
namespace com.daltenor.oib.traceability.data
{
    public class ComponentTypeHelper
    {
        internal static ComponentType get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ComponentType componentType)
        {
            return new ComponentType()
                {
                    id = componentType.Id,
                    name = componentType.Name,
                    packForm = componentType.PackForm
                };
        }
        /// <summary>
        /// A null array returns null and an empty array returns an empty array. Each element keeps
        /// its index, and a null element throws in the single-item overload.
        /// </summary>
        internal static ComponentType[] get(www.siplace.com.OIB._2009._03.Traceability.Contracts.Data.ComponentType[] componentType)
        {
            if (componentType == null)
            {
                return null;
            }

            var result = new ComponentType[componentType.Length];

            for (int index = 0; index < componentType.Length; index++)
            {
                result[index] = (get(componentType[index]));
            }

            return result;
        }
    }
}
