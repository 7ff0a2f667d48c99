/*
 * Maps boards into local TargetBoard arrays from two sources: monitoring proxy target boards and
 * SiplacePro board elements held in a ListProxy. The SiplacePro form supplies only board name,
 * path and side.
 */
using System.Collections.Generic;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Collections;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;
using BMT = Asm.As.Oib.SiplacePro.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class TargetBoardHelper
    {
        /// <summary>
        /// Copies the board fields, storing the side and subConveyor enums by name.
        /// </summary>
        static com.daltenor.oib.monitoring.data.TargetBoard get(BM.TargetBoard targetBoard)
        {
            if (targetBoard == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.TargetBoard
            {
                boardFullPath = targetBoard.BoardFullPath,
                boardName = targetBoard.BoardName,
                boardSideString = targetBoard.BoardSide.ToString(),
                lotSize = targetBoard.LotSize,
                orderId = targetBoard.OrderId,
                subConveyor = targetBoard.SubConveyor.ToString()
            };
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty array. Null elements stay null
        /// at their index.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.TargetBoard[] get(List<BM.TargetBoard> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.TargetBoard[] { };
            }

            com.daltenor.oib.monitoring.data.TargetBoard[] array = new com.daltenor.oib.monitoring.data.TargetBoard[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = TargetBoardHelper.get(list[i]);
            }

            return array;
        }

        /// <summary>
        /// Has no separate empty case, but a count of 0 still yields an empty array. A null proxy
        /// gives null.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.TargetBoard[] get(ListProxy<BMT.BoardElement> listProxy)
        {
            if(null == listProxy)
                return null;

            com.daltenor.oib.monitoring.data.TargetBoard[] array = new com.daltenor.oib.monitoring.data.TargetBoard[listProxy.Count];

            for (int i = 0; i < listProxy.Count; i++)
            {
                array[i] = TargetBoardHelper.get(listProxy[i]);
            }

            return array;
        }

        /// <summary>
        /// Board data comes through the element's Board, read without a null check. The side
        /// produced is stored by name, lotSize is -1, orderId is null and subConveyor is an empty
        /// string.
        /// </summary>
        static com.daltenor.oib.monitoring.data.TargetBoard get(BMT.BoardElement boardElement)
        {
            if (null == boardElement)
                return null;

            return new com.daltenor.oib.monitoring.data.TargetBoard
            {
                boardFullPath = boardElement.Board.FullPath,
                boardName = boardElement.Board.Name,
                boardSideString = boardElement.BoardSideProduced.ToString(),
                lotSize = -1,
                orderId = null,
                subConveyor = ""
            };
        }
    }
}
