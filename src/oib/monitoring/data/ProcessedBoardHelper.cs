/*
 * Maps monitoring proxy processed boards into local ProcessedBoard objects, singly or as a list.
 */
using System.Collections.Generic;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class ProcessedBoardHelper
    {
        /// <summary>
        /// Conveyor, status and subConveyor are enums on the source and are stored by name. The
        /// other fields are copied as they are.
        /// </summary>
        static com.daltenor.oib.monitoring.data.ProcessedBoard get(BM.ProcessedBoard processedBoard)
        {
            if (processedBoard == null)
            {
                return null;
            }

            return new com.daltenor.oib.monitoring.data.ProcessedBoard
            {
                barcode = processedBoard.Barcode,
                boardFullPath = processedBoard.BoardFullPath,
                boardName = processedBoard.BoardName,
                boardNumber = processedBoard.BoardNumber,
                boardSide = processedBoard.BoardSide,
                buildTimePa1 = processedBoard.BuildTimePa1,
                buildTimePa2 = processedBoard.BuildTimePa2,
                conveyor = processedBoard.Conveyor.ToString(),
                panelCount = processedBoard.PanelCount,
                stationTime = processedBoard.StationTime,
                status = processedBoard.Status.ToString(),
                subConveyor = processedBoard.SubConveyor.ToString()
            };
        }

        /// <summary>
        /// A null list gives null and an empty list gives an empty array. Null elements stay null,
        /// so the output length always equals the input count.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.ProcessedBoard[] get(List<BM.ProcessedBoard> list)
        {
            if (list == null)
            {
                return null;
            }

            if (list.Count == 0)
            {
                return new com.daltenor.oib.monitoring.data.ProcessedBoard[] { };
            }

            com.daltenor.oib.monitoring.data.ProcessedBoard[] array = new com.daltenor.oib.monitoring.data.ProcessedBoard[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                array[i] = ProcessedBoardHelper.get(list[i]);
            }

            return array;
        }

    }
}
