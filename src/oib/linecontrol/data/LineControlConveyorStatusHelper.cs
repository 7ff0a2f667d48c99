/*
 * Copies a conveyor status, field by field, from either of two contract types with matching member
 * names into this program's LineControlConveyorStatus.
 */
using System.ServiceModel;

using Asm.As.Oib.SiplacePro.LineControl.Contracts;
using Asm.As.Oib.SiplacePro.LineControl.Proxy;

using com.daltenor.oib.linecontrol.data;
using com.daltenor.oib.linecontrol.service;

namespace com.daltenor.oib.linecontrol.data
{
    public class LineControlConveyorStatusHelper
    {
        /// <summary>
        /// A null argument throws a NullReferenceException on the first property read; there is no
        /// null check as there is in the array helpers.
        /// </summary>
        internal static LineControlConveyorStatus get(www.siplace.com.OIB._2008._05.SiplacePro.LineControl.Contracts.Data.LineControlConveyorStatus lineControlConveyorStatus)
        {
            return new LineControlConveyorStatus(){
                abortedBoards = lineControlConveyorStatus.AbortedBoards,
                boardName = lineControlConveyorStatus.BoardName,
                boardSide = lineControlConveyorStatus.BoardSide,
                lastDownloadedRecipeTimeStamp = lineControlConveyorStatus.LastDownloadedRecipeTimeStamp,
                lotSize = lineControlConveyorStatus.LotSize,
                lotSizeMode = lineControlConveyorStatus.LotSizeMode,
                processState = lineControlConveyorStatus.ProcessState,
                processedBoards = lineControlConveyorStatus.ProcessedBoards,
                recipeName = lineControlConveyorStatus.RecipeName
            };
        }

        /// <summary>
        /// Same mapping as the overload above for the other contract type; a field added to one
        /// overload must also be added to the other.
        /// </summary>
        internal static LineControlConveyorStatus get(Asm.As.Oib.SiplacePro.LineControl.Contracts.Data.LineControlConveyorStatus lineControlConveyorStatus)
        {
            return new LineControlConveyorStatus()
            {
                abortedBoards = lineControlConveyorStatus.AbortedBoards,
                boardName = lineControlConveyorStatus.BoardName,
                boardSide = lineControlConveyorStatus.BoardSide,
                lastDownloadedRecipeTimeStamp = lineControlConveyorStatus.LastDownloadedRecipeTimeStamp,
                lotSize = lineControlConveyorStatus.LotSize,
                lotSizeMode = lineControlConveyorStatus.LotSizeMode,
                processState = lineControlConveyorStatus.ProcessState,
                processedBoards = lineControlConveyorStatus.ProcessedBoards,
                recipeName = lineControlConveyorStatus.RecipeName
            };
        }
    }
}
