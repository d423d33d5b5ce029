using System;

namespace MelbeVio
{
    public class ReceivedMessage
    {
        private string messageType;
        public DateTime Received { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Parses Text as JSON only while no type is cached, then stores the "type" value, so later
        /// changes to Text are ignored.
        /// </summary>
        public string GetMessageType()
        {
            if (string.IsNullOrEmpty(messageType))
            {
                try
                {
                    dynamic json = Newtonsoft.Json.JsonConvert.DeserializeObject(Text);
                    messageType = json["type"].ToString();
                }
                catch
                {
                    // Any exception, such as from null or malformed Text or a missing "type",
                    // caches "Unknown".
                    messageType = "Unknown";
                }
            }

            return messageType;
        }
    }
}
