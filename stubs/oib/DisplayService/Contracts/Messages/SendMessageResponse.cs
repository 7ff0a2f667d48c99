// Stand-in for the bus SDK: the display service's answer to a sent message.
namespace Asm.As.Oib.DisplayService.Contracts.Messages
{
    public class SendMessageResponse
    {
    }
}
