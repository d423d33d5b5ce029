/*
 * Holds a game's officials read from a received message whose text is JSON: the constructor that
 * takes a message stores it and parses it at once, building each Person from the JSON key matching
 * the property's name. The parameterless constructor leaves every property null.
 */
using Newtonsoft.Json;

namespace MelbeVio.Official
{
    public class OfficialData
    {
        public Person commissioner
        {
            get; set;
        }

        public Person referee1
        {
            get; set;
        }

        public Person referee2
        {
            get; set;
        }

        public Person referee3
        {
            get; set;
        }

        public Person technicalDelegate
        {
            get; set;
        }

        public ReceivedMessage ReceivedMessage
        {
            get; set;
        }

        public OfficialData()
        {

        }

        public OfficialData(ReceivedMessage receivedMessage)
        {
            this.ReceivedMessage = receivedMessage;

            // Parse reads ReceivedMessage.Text, so the assignment above must come first.
            this.Parse();
        }

        private void Parse()
        {
            var json = this.ReceivedMessage.Text;
            dynamic data = JsonConvert.DeserializeObject(json);

            this.referee1 = new Person(data["referee1"]);
            this.referee2 = new Person(data["referee2"]);
            this.referee3 = new Person(data["referee3"]);
            this.commissioner = new Person(data["commissioner"]);
            this.technicalDelegate = new Person(data["technicalDelegate"]);
        }
    }
}
