/*
 * Turns a received message's JSON text into a DataRow: the constructor that takes a message stores
 * it and parses its Text right away, passing the untyped Newtonsoft.Json result to DataRow. The
 * parameterless constructor leaves both properties null until they are assigned. TestParse runs
 * the same parsing steps on a fixed sample setup document.
 */
using Newtonsoft.Json;

namespace MelbeVio.Setup {
    public class SetupData {
        public ReceivedMessage ReceivedMessage { get; set; }

        public DataRow DataRow { get; set; }

        public SetupData() { }

        public SetupData(ReceivedMessage receivedMessage) {
            this.ReceivedMessage = receivedMessage;
            // Parsing happens inside the constructor, so a null message or malformed JSON makes
            // construction throw.
            Parse();
        }

        private void Parse() {
            // With no type argument the result is a JToken used dynamically, so missing or
            // mistyped fields only fail at runtime inside DataRow.
            dynamic result = JsonConvert.DeserializeObject(this.ReceivedMessage.Text);
            DataRow = new DataRow(result);
        }

        /// <summary> TEST begin </summary> 
        public void TestParse(string text) {
            text = @"   {" +
@"  ""foulsPersonal"": 5,"  +
@"  ""foulsTechnical"": 2,"  +
@"  ""foulsBeforeBonus"": 4,"  +
@"  ""maxFoulsPersonal"": 5,"  +
@"  ""maxFoulsTechnical"": 2," +
@"  ""periods"": {" +
@"                ""number"": 4,"  +
@"    ""length"": 10,"  +
@"    ""extraTime"": 1,"  +
@"    ""extraTimeLength"": 5,"  +
@"    ""breakPeriod"": 2,"  +
@"    ""breakHalfTime"": 15"  +
@"  }," +
@"  ""timeouts"": {" +
@"                ""timeoutsStyle"": ""HALF"","  +
@"    ""timeoutsPeriod1"": 2,"  +
@"    ""timeoutsPeriod2"": 2,"  +
@"    ""timeoutsPeriod3"": 2,"  +
@"    ""timeoutsPeriod4"": 2,"  +
@"    ""timeoutsHalf1"": 2,"  +
@"    ""timeoutsHalf2"": 3,"  +
@"    ""timeoutsExtraTime"": 1"  +
@"  }," +
@"  ""type"": ""setup""}";

            dynamic result = JsonConvert.DeserializeObject(text);
            DataRow = new DataRow(result);
        }
        /// <summary> TEST END </summary> 
    }
}
