/*
 * Converts board request data between the OIB BoardGateKeeper service contract types, reached
 * through the BGKIBoardData alias, and this program's own data classes. Every method is an
 * overload named get, so the argument type decides which conversion and which direction runs.
 * Inbound, a VirtualInkspotHandlerBoardRequest becomes a VirtualInkspotBoardRequest with its
 * board, position, result and sub-panel states converted. Outbound, a local BoardRequestResult
 * becomes a contract result wrapped in a new VirtualInkspotHandlingData. The static machineName is
 * shared by all callers and written into every converted PositionData, so it has to be set before
 * any request is converted.
 */
using System;

using BGKIBoardData = www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service;
using BGKBoardRequestResult = www.siplace.com.OIB._2011._07.BoardGateKeeper.Contracts.Service.BoardRequestResult; //must not conflict with VIHBoardRequestResult


namespace com.daltenor.oib.boardgatekeeper.data
{
    public class BoardGateKeeperHelper
    {
        /// <summary>
        /// Process-wide value: the last assignment applies to every conversion that follows.
        /// </summary>
        private static String _machineName;

        public static String machineName { get { return BoardGateKeeperHelper._machineName; } set { BoardGateKeeperHelper._machineName = value; } }

        // communicatie transforms

        private static PositionData get(BGKIBoardData.PositionData positionData)
        {
            // The machine name comes from the static property, not from the incoming position.
            return new PositionData()
            {
                bcrSide = positionData.BCRSide,
                conveyor = positionData.Conveyor,
                machineName = machineName,
                line = positionData.Line,
                origin = positionData.Origin,
                subConveyor = positionData.SubConveyor
            };
        }

        private static BoardData get(BGKIBoardData.BoardData boardData)
        {
            return new BoardData()
            {
                barcode = boardData.Barcode,
                boardTime = boardData.BoardTime
            };
        }

        /// <summary>
        /// Outbound direction. VIHResult is always created new, so the contract result carries a
        /// handling block even when subPanelStates is null, and in that case its SubPanelStates is
        /// null.
        /// </summary>
        internal static BGKBoardRequestResult get(BoardRequestResult daltenorResult)
        {
            BGKBoardRequestResult result = new BGKBoardRequestResult();
            result.BoardPath = daltenorResult.boardPath;
            result.BoardSide = daltenorResult.boardSide;
            result.Reason = daltenorResult.reason;
            result.RequestResult = daltenorResult.requestResult;
            result.VIHResult = new BGKIBoardData.VirtualInkspotHandlingData();
            result.VIHResult.SubPanelStates = get(daltenorResult.subPanelStates);
            return result;
        }

        private static BGKIBoardData.SubPanelState[] get(SubPanelState[] subPanelState)
        {
            // A null array stays null. Otherwise the result has the same length and order as the
            // input.
            if (subPanelState == null)
            {
                return null;
            }
            BGKIBoardData.SubPanelState[] result = new BGKIBoardData.SubPanelState[subPanelState.Length];
            for (int i = 0; i < subPanelState.Length; i++)
            {
                result[i] = get(subPanelState[i]);
            }
            return result;
        }

        private static BGKIBoardData.SubPanelState get(SubPanelState subPanelState)
        {
            return new BGKIBoardData.SubPanelState()
            {
                PanelName = subPanelState.panelName,
                Place = subPanelState.place,
                Reason = subPanelState.reason,
            };
        }

        /// <summary>
        /// Entry point for inbound requests. The recipe path is copied as it is, and each part is
        /// converted by the matching private overload.
        /// </summary>
        internal static VirtualInkspotBoardRequest get(Asm.As.Oib.Client.CustomExtensions.VirtualInkspotHandlerBoardRequest virtualInkspotHandlerBoardRequest)
        {
            return new VirtualInkspotBoardRequest()
            {
                boardRequestData = get(virtualInkspotHandlerBoardRequest.BoardRequestData),
                boardRequestResult = get(virtualInkspotHandlerBoardRequest.BoardRequestResult),
                recipeFullPath = virtualInkspotHandlerBoardRequest.RecipeFullPath,
            };
        }

        private static BoardRequestResult get(BGKBoardRequestResult boardRequestResult)
        {
           // A missing result stays null rather than being built empty. When it is present, its
           // sub-panel states are read through VIHResult.
           if(boardRequestResult == null) 
               return null;
           return new BoardRequestResult()
            {
                boardPath = boardRequestResult.BoardPath,
                boardSide = boardRequestResult.BoardSide,
                reason = boardRequestResult.Reason,
                requestResult = boardRequestResult.RequestResult,
                subPanelStates = get(boardRequestResult.VIHResult.SubPanelStates),
            };
        }

        private static SubPanelState[] get(BGKIBoardData.SubPanelState[] subPanelState)
        {
            if (subPanelState == null)
            {
                return null;
            }
            SubPanelState[] result = new SubPanelState[subPanelState.Length];
            for (int i = 0; i < subPanelState.Length; i++)
            {
                result[i] = get(subPanelState[i]);
            }
            return result;
        }

        private static SubPanelState get(BGKIBoardData.SubPanelState subPanelState)
        {
            // A null element stays null at the same index, so a converted array can have gaps.
            if (subPanelState == null) return null;
            return new SubPanelState()
            {
                panelName = subPanelState.PanelName,
                place = subPanelState.Place,
                reason = subPanelState.Reason,
            };
        }

        private static BoardRequestData get(BGKIBoardData.BoardRequestData boardRequestData)
        {
            // A null request gives null. The board and the position go through their own
            // overloads, and the position picks up the static machine name there.
            if (boardRequestData == null) return null;
            return new BoardRequestData()
            {
                board = get(boardRequestData.Board),
                position = get(boardRequestData.Position),
                context = boardRequestData.Context,
            };
        }
    }
}
