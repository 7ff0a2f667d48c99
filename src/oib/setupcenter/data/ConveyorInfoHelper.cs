/*
 * Copies an OIB conveyor description into the local ConveyorInfo. A null input gives null, the
 * recipe is stored as its full path, the board goes through BoardElementHelper.DoBoard, and the
 * board side is kept as its ToString text.
 */
using com.daltenor.oib.siplacepro;
using Asm.As.Oib.Client.CustomExtensions;
using Asm.As.Oib.SiplacePro.Proxy.Database.TableClasses;
using Asm.As.Oib.SiplacePro.Proxy.Architecture.Interfaces;

namespace com.daltenor.oib.setupcenter.data
{
    public class ConveyorInfoHelper
    {
        public static ConveyorInfo get(Asm.As.Oib.Client.CustomExtensions.ConveyorInfo conveyorInfo)
        {
            if (conveyorInfo == null) return null;
            return new ConveyorInfo()
            {

                lineJobGuid = conveyorInfo.LineJobGuid,
                orderId = conveyorInfo.OrderId,
                recipeName = conveyorInfo.Recipe.FullPath,
                board = siplacepro.BoardElementHelper.DoBoard(conveyorInfo.Board),
                boardSide = conveyorInfo.BoardSide.ToString(),
            };
        }
    }
}
