/*
 * Turns a received message's JSON text into DataRow objects, one for each element of its "actions"
 * array and in the same order, which GetRows returns.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MelbeVio.PlayByPlay
{
    public class PlayByPlayData
    {
        public ReceivedMessage ReceivedMessage
        {
            get; set;
        }
		private List<DataRow> DataRows { get; set; }

		public List<DataRow> GetRows()
		{
			return this.DataRows;
		}

		public PlayByPlayData()
		{

		}

		public PlayByPlayData(ReceivedMessage receivedMessage)
		{
			this.ReceivedMessage = receivedMessage;

			// The list must exist before Parse adds to it; the parameterless constructor skips
			// this, so GetRows then returns null.
			this.DataRows = new List<DataRow>();
			this.Parse();
		}


		private void Parse()
		{
			var json = this.ReceivedMessage.Text;
			dynamic data = JsonConvert.DeserializeObject(json);

			dynamic actions = data["actions"];
			foreach (var row in actions)
			{
				this.DataRows.Add(new DataRow(row));
			}
		}

	}
}
