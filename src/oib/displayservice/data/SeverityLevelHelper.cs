/*
 * Converts the local SeverityLevel to the contract SeverityLevel by matching member names through
 * Enum.Parse; a name missing from the contract throws.
 */
using System;
using Act = Asm.As.Oib.DisplayService.Contracts.Data.Types;

namespace com.daltenor.oib.displayservice.data
{
    public class SeverityLevelHelper
    {
        internal static global::Asm.As.Oib.DisplayService.Contracts.Data.Types.SeverityLevel get(SeverityLevel severityLevel)
        {
            return (Act.SeverityLevel)Enum.Parse(typeof(Act.SeverityLevel), severityLevel.ToString());
        }

    }
}
