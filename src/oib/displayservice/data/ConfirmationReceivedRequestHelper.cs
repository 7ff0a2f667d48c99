/*
 * Declares an empty helper class with no members or behavior.
 */
namespace com.daltenor.oib.displayservice.data
{
    public class ConfirmationReceivedRequestHelper
    {
    }
}
