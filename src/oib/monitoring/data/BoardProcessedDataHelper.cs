/*
 * Builds the local BoardProcessedData from the monitoring proxy object by delegating each nested
 * list, and the recipe, to its own helper.
 */
using Asm.As.Oib.Monitoring.Proxy.Business;
using BM = Asm.As.Oib.Monitoring.Proxy.Business.Objects;

namespace com.daltenor.oib.monitoring.data
{
    public class BoardProcessedDataHelper
    {
        /// <summary>
        /// Null input returns null. Each nested list follows its helper's null and empty rules.
        /// </summary>
        internal static com.daltenor.oib.monitoring.data.BoardProcessedData get(BM.BoardProcessedData boardProcessedData)
        {
            if (boardProcessedData == null)
            {
                return null;
            }

            // The summary type enum is stored by name. Each nested field may come back null or as
            // an empty array, depending on its source list.
            return new com.daltenor.oib.monitoring.data.BoardProcessedData
            {
                contentSummaryType = boardProcessedData.ContentSummaryType.ToString(),
                pickupErrors = PickupErrorHelper.get(boardProcessedData.PickupErrors),
                processedBoards = ProcessedBoardHelper.get(boardProcessedData.ProcessedBoards),
                recipe = RecipeHelper.get(boardProcessedData.Recipe),
                stationEvents = StationEventHelper.get(boardProcessedData.StationEvents),
                usedDetails = UsedDetailHelper.get(boardProcessedData.UsedDetails)
            };
        }

    }
}
