/*
 * Pairs a received message with a DataRow built from that message's text.
 */
namespace MelbeVio.Action
{
    public class ActionData
    {
        public ReceivedMessage ReceivedMessage { get; set; }
        public DataRow DataRow { get; set; }
        public ActionData() { }
        public ActionData(ReceivedMessage receivedMessage)
        {
            ReceivedMessage = receivedMessage;
            // A null message throws here; the parameterless constructor leaves both properties
            // null.
            DataRow = new DataRow(receivedMessage.Text);
        }
    }
}
