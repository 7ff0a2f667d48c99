/*
 * Maps the local AcknowledgementType to the display-service contract enum by member name using
 * Enum.Parse. A name the contract enum lacks throws ArgumentException.
 */
using System;

namespace com.daltenor.oib.displayservice.data
{
    public class AcknowledgementTypeHelper
    {
        internal static global::Asm.As.Oib.DisplayService.Contracts.Data.Types.AcknowledgementType getAckType(AcknowledgementType acknowledgementType)
        {
            return (global::Asm.As.Oib.DisplayService.Contracts.Data.Types.AcknowledgementType)Enum.Parse(typeof(global::Asm.As.Oib.DisplayService.Contracts.Data.Types.AcknowledgementType), acknowledgementType.ToString());
        }
    }
}
