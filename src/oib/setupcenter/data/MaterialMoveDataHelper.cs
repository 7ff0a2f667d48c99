/*
 * Converts material move data between contract and local form, as single items and as arrays in
 * both directions. The action, line, setup, source and time stamp are copied directly. The
 * packaging unit location goes through PackagingUnitLocationHelper, which maps null to null, and
 * MaterialMovedReportHelper uses the array overloads for both of its directions.
 */
using System;

namespace com.daltenor.oib.setupcenter.data
{
    public class MaterialMoveDataHelper
    {
        /// <summary>
        /// There is no null check, so contract arrays passed to the overload below must not hold
        /// null entries.
        /// </summary>
        internal static MaterialMoveData get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMoveData materialMoveData)
        {
            return new MaterialMoveData()
            {
                action = materialMoveData.Action,
                line = materialMoveData.Line,
                packagingUnitLocation = PackagingUnitLocationHelper.get(materialMoveData.PackagingUnitLocation),
                setup = materialMoveData.Setup,
                source = materialMoveData.Source,
                timeStamp = materialMoveData.TimeStamp,
            };
        }

        /// <summary>
        /// A null array gives null; the loop calls the contract-to-local single-item overload,
        /// which is picked by the element type.
        /// </summary>
        internal static MaterialMoveData[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMoveData[] materialMoveData)
        {
            if (materialMoveData == null)
            {
                return null;
            }
            else
            {
                MaterialMoveData[] result = new MaterialMoveData[materialMoveData.Length];

                for (int i = 0; i < materialMoveData.Length; i++)
                {
                    result[i] = get(materialMoveData[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// A null array gives null; otherwise each element is converted by the local-to-contract
        /// overload below into a new array of the same length.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMoveData[] get(MaterialMoveData[] materialMoveData)
        {
            if (materialMoveData == null)
            {
                return null;
            }
            else
            {
                www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMoveData[] result = new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMoveData[materialMoveData.Length];

                for (int i = 0; i < materialMoveData.Length; i++)
                {
                    result[i] = get(materialMoveData[i]);
                }
                return result;
            }
        }

        /// <summary>
        /// Mirrors the first get and likewise needs a non-null argument.
        /// </summary>
        internal static www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMoveData get(MaterialMoveData materialMoveData)
        {
            return new www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.MaterialMoveData()
            {
                Action = materialMoveData.action,
                Line = materialMoveData.line,
                PackagingUnitLocation = PackagingUnitLocationHelper.get(materialMoveData.packagingUnitLocation),
                Setup = materialMoveData.setup,
                Source = materialMoveData.source,
                TimeStamp = materialMoveData.timeStamp,
            };
        }
    }
}
