/*
 * Converts contract result messages into local ones, copying only the message text.
 */
namespace com.daltenor.oib.setupcenter.data
{
    public class PackagingUnitResultMessageHelper
    {
        /// <summary>
        /// Produces a new local object for each call; the argument must not be null.
        /// </summary>
        internal static PackagingUnitResultMessage get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitResultMessage packagingUnitResultMessage)
        {
            return new PackagingUnitResultMessage
            {
                message = packagingUnitResultMessage.Message
            };
        }

        /// <summary>
        /// Returns null for a null array and otherwise keeps length and order, so an empty input
        /// gives an empty array.
        /// </summary>
        internal static PackagingUnitResultMessage[] get(www.siplace.com.OIB._2008._05.SetupCenter.Contracts.Data.PackagingUnitResultMessage[] packagingUnitResultMessage)
        {
            if (packagingUnitResultMessage == null)
                return null;

            PackagingUnitResultMessage[] packagingUnitResultMessages =
                new PackagingUnitResultMessage[packagingUnitResultMessage.Length];
            for (int i = 0; i < packagingUnitResultMessage.Length; i++)
            {
                packagingUnitResultMessages[i] = get(packagingUnitResultMessage[i]);
            }
            return packagingUnitResultMessages;
        }
    }
}
