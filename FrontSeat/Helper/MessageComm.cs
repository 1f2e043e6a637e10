/*
 * Publishes messages through Xamarin.Forms MessagingCenter, using one shared Message instance as
 * the sender. Subscribers must use Message as the sender type and match both the contract string
 * and the argument type.
 */
using Xamarin.Forms;

namespace FrontSeat.Helper
{
    public static class MessageComm
    {
        private static readonly Message messageObject;

        static MessageComm()
        {
            messageObject = new Message();
        }

        /// <summary>
        /// The argument type is inferred as object here and as Page in the overload below, so a
        /// subscriber for Page receives only sends from the second overload.
        /// </summary>
        public static void Send(object message, string contract)
        {
            Debug.Print("MessageComm Attempting to send a message");
            MessagingCenter.Send(messageObject, contract, message);
        }

        public static void Send(Page page, string contract)
        {
            Debug.Print("MessageComm Attempting to send a page");
            MessagingCenter.Send(messageObject, contract, page);
        }
    }

    public class Message
    {
    }
}
