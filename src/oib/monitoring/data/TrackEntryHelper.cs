/*
 * Maps monitoring proxy track entries into local TrackEntry objects, singly or as a list. Other
 * helpers use it for nested entries.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class TrackEntryHelper
    {
        /// <summary>
        /// Also called directly by PickupErrorHelper and UsedDetailHelper; a null input gives null.
        /// Every field is copied as it is, except Used, which is stored through ToString.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.TrackEntry get(BM.TrackEntry trackEntry)
        {
            if (trackEntry == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.TrackEntry
            {
                componentFullPath = trackEntry.ComponentFullPath,
                componentName = trackEntry.ComponentName,
                componentShapeFullPath = trackEntry.ComponentShapeFullPath,
                componentShapeName = trackEntry.ComponentShapeName,
                division = trackEntry.Division,
                feederLongType = trackEntry.FeederLongType,
                feederType = trackEntry.FeederType,
                feederTypeName = trackEntry.FeederTypeName,
                level = trackEntry.Level,
                tableLocation = trackEntry.TableLocation,
                tableTypeName = trackEntry.TableTypeName,
                tower = trackEntry.Tower,
                track = trackEntry.Track,
                used = trackEntry.Used.ToString()
            };
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty array. A null element stays
        /// null, so the output length always equals the input count.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.TrackEntry[] get(List<BM.TrackEntry> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.TrackEntry[] { };
            }

            com.daltenor.oib.monitoring.data.TrackEntry[] array = new com.daltenor.oib.monitoring.data.TrackEntry[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = TrackEntryHelper.get(list[i]);
            }

            return array;
        }

    }
}
