/*
 * Polls a URL on a Windows Forms timer: each tick starts one asynchronous UTF-8 download, whose
 * completion deserializes the JSON body into Data and raises DataReceived, or raises ReadError
 * with the exception message. The tick stops the timer and the completion handler restarts it only
 * while IsReading is set. The gap therefore runs from the end of one download to the start of the
 * next. TestReading fetches a given URL once through the same parse-and-raise path.
 */
using Newtonsoft.Json;
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder2018.HdtReader
{
    public class Reader
    {

        public event EventHandler<DataReceivedEventArgs> DataReceived;

        public class DataReceivedEventArgs : EventArgs
        {
            public Data Data { get; set; }
        }

        private void OnDataReceived(DataReceivedEventArgs e)
        {
            // Copying to a local keeps a handler removed between the null check and the call from
            // causing a NullReferenceException.
            EventHandler<DataReceivedEventArgs> handler = DataReceived;
            if (handler != null)
            {
                // Subscribers receive a null sender, not this Reader.
                handler(null, e);
            }
        }

        public string DataUrl { get; set; }

        public event EventHandler<ReadErrorEventArgs> ReadError;

        public class ReadErrorEventArgs : EventArgs
        {
            public string Message { get; set; }
        }

        private void OnReadError(ReadErrorEventArgs e)
        {
            EventHandler<ReadErrorEventArgs> handler = ReadError;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        /// <summary>
        /// Ticks run on the UI thread; the timer stays disabled until StartReading.
        /// </summary>
        private Timer Timer = new Timer { Interval = 1000, Enabled = false };
        private bool IsReading = false;

        public Reader()
        {
            Timer.Tick += Timer_Tick;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps further ticks from starting more downloads while this one is
            // pending.
            Timer.Stop();
            ReadUrl(DataUrl);
        }

        /// <summary>
        /// The ms value is the wait after each completed download, e.g. 1000 starts the next
        /// request one second after the last finished; the Timer requires at least 1.
        /// </summary>
        public void StartReading(int ms)
        {
            Timer.Interval = ms;
            IsReading = true;
            Timer.Start();
        }

        public void TestReading(string url)
        {
            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            wc.DownloadStringCompleted += WebClientTestReading_DownloadStringCompleted;
            wc.DownloadStringAsync(new Uri(url));
        }

        private void WebClientTestReading_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            // On error the timer restarts if polling is active; after a successful parse the timer
            // is left alone.
            if (e.Error != null)
            {
                OnReadError(new ReadErrorEventArgs { Message = e.Error.Message });
                if (IsReading) Timer.Start();
            }
            else
            {
                try
                {
                    var data = JsonConvert.DeserializeObject<Data>(e.Result);
                    OnDataReceived(new DataReceivedEventArgs { Data = data });
                }
                catch (JsonException ex)
                {
                    OnReadError(new ReadErrorEventArgs { Message = ex.Message });
                }
            }
        }

        public void StopReading()
        {
            // Clearing the flag first stops an in-flight completion from restarting the timer.
            IsReading = false;
            Timer.Stop();
        }

        private void ReadUrl(string url)
        {
            if (url == null) throw new NotImplementedException("HDT import url is null");

            WebClient wc = new WebClient();
            wc.Encoding = Encoding.UTF8;
            wc.DownloadStringCompleted += WebClient_DownloadStringCompleted;
            wc.DownloadStringAsync(new Uri(url));
        }

        private void WebClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (e.Error != null)
            {
                OnReadError(new ReadErrorEventArgs { Message = e.Error.Message });
                if (IsReading) Timer.Start();
            }
            else 
            {
                try
                {
                    var data = JsonConvert.DeserializeObject<Data>(e.Result);
                    
                    OnDataReceived(new DataReceivedEventArgs { Data = data });
                }
                catch (JsonException ex)
                {
                    OnReadError(new ReadErrorEventArgs { Message = ex.Message });
                }
                // Sits outside the try, so a JSON parse failure still schedules the next poll.
                if (IsReading) Timer.Start();
            }
        }
    }
}
