/*
 * Reads bytes from a serial port at 19200 baud with 8 data bits and one stop bit. Each chunk is
 * logged raw and then added to a growing buffer that is scanned for frames running from byte 2 to
 * byte 3. Each frame is decoded by DataPacket and, if its CRC matches, by ParsedPacked. Results
 * and counters reach subscribers through events raised with a null sender on the thread that
 * delivered the bytes. Connect resets the counters and the session timestamp that names the log
 * files, and Disconnect or Dispose stop the callbacks before closing the port.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using BRIRIVEL.Encoder2018.Mondo.Packet;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder2018.Mondo
{
    /// <summary>
    /// A snapshot of the Reader's counters, built fresh for each progress event.
    /// </summary>
    public class ReaderProgress
    {
        public DateTime Connected { get; set; }
        public int CrcErrors { get; set; }
        public int ParseErrors { get; set; }
        public int UnprocesedMessages { get; set; }
        public Int64 ReadBytes { get; set; }
        public Int64 ReadPackets { get; set; }
    }

    public class ReaderProgressEventArgs : System.EventArgs
    {
        public ReaderProgress ReaderProgress { get; set; }
    }
    public class ParsedPacketReceivedEventArgs : System.EventArgs
    {
        public ParsedPacked ParsedPacked { get; set; }
    }
    public class ConnectErrorEventArgs : System.EventArgs
    {
        public string Message { get; set; }
    }

    public class ReadErrorEventArgs : System.EventArgs
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// Counters grow only in PortDataReceivedNewCallback and are reset in Connect; they are not
    /// synchronized.
    /// </summary>
    public class Reader : IDisposable
    {
        private SerialPort serialPort;
        private int CrcErrors = 0;
        private int UnprocessedEvents = 0;
        private int ParseErrors = 0;
        private Int64 ReadBytes = 0;
        private Int64 ReadPackets = 0;

        private bool isConnected = false;
        /// <summary>
        /// Changed only by Connect on success and by Disconnect when the port was open.
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
            private set { }
        }

        /// <summary>
        /// Passed into every ParsedPacked.Parse call and copied back whenever a parsed packet
        /// carries a value.
        /// </summary>
        public bool? Clock24IsWithTens { get; set; }

        private ReaderProgress GetReaderProgress()
        {
            return new ReaderProgress { Connected = this.Connected, CrcErrors = this.CrcErrors, UnprocesedMessages = this.UnprocessedEvents, ParseErrors = this.ParseErrors, ReadBytes = this.ReadBytes, ReadPackets = this.ReadPackets };
        }

        public event EventHandler<ReadErrorEventArgs> ReadError;
        private void OnReadError(ReadErrorEventArgs e)
        {
            EventHandler<ReadErrorEventArgs> handler = ReadError;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<ReaderProgress> ReaderProgress;
        private void OnReaderProgress(ReaderProgress e)
        {
            EventHandler<ReaderProgress> handler = ReaderProgress;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<EventArgs> ParseCrcError;
        private void OnParseCrcError(EventArgs e)
        {
            EventHandler<EventArgs> handler = ParseCrcError;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<ConnectErrorEventArgs> ConnectError;
        private void OnConnectError(ConnectErrorEventArgs e)
        {
            EventHandler<ConnectErrorEventArgs> handler = ConnectError;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<ParsedPacketReceivedEventArgs> PacketReceived;
        private void OnPacketReceived(ParsedPacketReceivedEventArgs e)
        {
            EventHandler<ParsedPacketReceivedEventArgs> handler = PacketReceived;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        private delegate void PortDataReceivedNewDelegate(byte[] data);
        /// <summary>
        /// Positions are absolute offsets into DataByte, which holds every byte passed in since
        /// this Reader was created. FrameStart and FrameEnd are fields, so a frame split over
        /// several chunks completes on a later call. A later 2 before any 3 moves the start
        /// forward, and a 3 seen before the start is ignored until another 3 arrives.
        /// </summary>
        private void PortDataReceivedNewCallback(byte[] data)
        {
            var ALength = DataByte.Length;
            DataByte = DataByte.Concat(data).ToArray();
            long i = 0;
            foreach (var b in data)
            {
                i++;
                if (b == 2)
                    FrameStart = ALength + i - 1;
                if (b == 3)
                    FrameEnd = ALength + i - 1;
                if (FrameStart > -1 && FrameEnd > -1 && FrameEnd > FrameStart)
                {
                    // The slice includes both the 2 and the 3 bytes, as DataPacket.Parse expects.
                    var AData = DataByte.Skip((int)FrameStart).Take((int)FrameEnd - (int)FrameStart + 1).ToArray();
                    // Clearing both markers before parsing means a frame that fails in any way is
                    // never cut out again.
                    FrameStart = -1;
                    FrameEnd = -1;
                    var DataPacket = new DataPacket();
                    DataPacket.Parse(AData);
                    if(!DataPacket.IsValidCRC)
                    {
                        CrcErrors++;
                        OnParseCrcError(new EventArgs());
                        OnReaderProgress(GetReaderProgress());
                        // A frame with a bad CRC is logged and counted but never parsed or
                        // delivered.
                        FlushToCrcLog(AData);
                    }
                    else
                    {
                        var ParsedPacked = new ParsedPacked { DataPacket = DataPacket };
                        try
                        {
                            ParsedPacked.Parse(this.Clock24IsWithTens);
                            if (ParsedPacked.Clock24IsWithTens.HasValue)
                                this.Clock24IsWithTens = ParsedPacked.Clock24IsWithTens.Value;
                        }
                        catch
                        {
                            ParseErrors++;
                            OnReaderProgress(GetReaderProgress());
                            // Moves on to the next byte of the chunk, so a packet that fails to
                            // parse is neither delivered nor counted in ReadPackets or ReadBytes.
                            continue;
                        }

                        foreach(var e in ParsedPacked.UnprocessedEvent)
                        {
                            // Adds one for each undecoded event in the packet, not one per packet.
                            UnprocessedEvents++;
                        }
                        if (ParsedPacked.UnprocessedEvent.Count > 0)
                        {
                            OnReaderProgress(GetReaderProgress());
                            FlushToUnprocessedLog(AData);
                        }

                        // Packets with undecoded events are still delivered, after their frame has
                        // been written to the unprocessed log.
                        OnPacketReceived(new ParsedPacketReceivedEventArgs { ParsedPacked = ParsedPacked });
                        ReadPackets++;
                        ReadBytes += AData.Length;
                        OnReaderProgress(GetReaderProgress());
                    }

                }
            }
        }

        public event EventHandler<EventArgs> ConnectSuccess;
        private void OnConnectSuccess(EventArgs e)
        {
            EventHandler<EventArgs> handler = ConnectSuccess;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<EventArgs> Disconnected;
        private void OnDisconnected(EventArgs e)
        {
            EventHandler<EventArgs> handler = Disconnected;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        private DateTime Connected = DateTime.Now;
        private Int64 FrameStart = -1;
        private Int64 FrameEnd = -1;
        private byte[] DataByte = new byte[] { };

        /// <summary>
        /// The port name is set later by Connect; DataReceived is subscribed only there, so no data
        /// arrives before Connect.
        /// </summary>
        public Reader()
        {
            serialPort = new SerialPort();
            serialPort.BaudRate = 19200;
            serialPort.Handshake = Handshake.None;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;
            serialPort.ErrorReceived += SerialPort_ErrorReceived;
            serialPort.PinChanged += SerialPort_PinChanged;
            serialPort.Disposed += SerialPort_Disposed;
        }

        private void SerialPort_Disposed(object sender, EventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("SerialPort_Disposed");
        }

        private void SerialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("SerialPort_PinChanged");
        }

        private void SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            System.Diagnostics.Debug.WriteLine("SerialPort_ErrorReceived: " + e.EventType.ToString());
        }


        private void FlushToRawLog(byte[] data)
        {
            // Every file of one session shares the Connected timestamp, and FileMode.Append adds
            // each chunk to it. The Log folder must already exist, or FileStream throws
            // DirectoryNotFoundException.
            var ADestinationFile = Application.StartupPath + @"\Log\MondoRawData_" + this.Connected.ToString("yyyyMMddHHmmss") + ".txt";
            Stream AStreamStream = new FileStream(ADestinationFile, FileMode.Append);
            BinaryWriter BinWriter = new BinaryWriter(AStreamStream);
            BinWriter.Write(data);
            BinWriter.Close();
            AStreamStream.Close();
        }

        private void FlushToCrcLog(byte[] data)
        {
            var ADestinationFile = Application.StartupPath + @"\Log\MondoCrcError_" + this.Connected.ToString("yyyyMMddHHmmss") + ".txt";
            Stream AStreamStream = new FileStream(ADestinationFile, FileMode.Append);
            BinaryWriter BinWriter = new BinaryWriter(AStreamStream);
            BinWriter.Write(data);
            BinWriter.Close();
            AStreamStream.Close();
        }

        private void FlushToUnprocessedLog(byte[] data)
        {
            var ADestinationFile = Application.StartupPath + @"\Log\MondoUnprocessed_" + this.Connected.ToString("yyyyMMddHHmmss") + ".txt";
            Stream AStreamStream = new FileStream(ADestinationFile, FileMode.Append);
            BinaryWriter BinWriter = new BinaryWriter(AStreamStream);
            BinWriter.Write(data);
            BinWriter.Close();
            AStreamStream.Close();
        }


        /// <summary>
        /// Feeds bytes through the same framing and parsing path as the port without any port, and
        /// without writing the raw log.
        /// </summary>
        public void ParseBytes(byte[] data)
        {
            PortDataReceivedNewCallback(data);
        }

        /// <summary>
        /// SerialPort raises this on a secondary thread, so every Reader event raised from here
        /// runs on that thread.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // https://stackoverflow.com/questions/5183724/c-serialport-freezes-when-closed-in-datareceived-event-handler

            if (serialPort != null && serialPort.IsOpen)
            {
                int bytes;
                var buffer = new byte[] { };
                try
                {
                    bytes = serialPort.BytesToRead;
                    buffer = new byte[bytes];
                    var receivedBytes = serialPort.Read(buffer, 0, bytes);
                    // Read may return fewer bytes than BytesToRead reported, so the buffer is
                    // trimmed to what actually arrived.
                    Array.Resize(ref buffer, receivedBytes);
                }
                catch (Exception ex)
                {
                    // After a failed read, an empty buffer goes on to the log and the parser,
                    // which then changes nothing.
                    buffer = new byte[] { };
                    OnReadError(new ReadErrorEventArgs { Message = ex.Message });
                }
                FlushToRawLog(buffer);
                PortDataReceivedNewCallback(buffer);
            }
        }

        /// <summary>
        /// Closes any open port first, so calling Connect again switches ports.
        /// </summary>
        public void Connect(String portName)
        {
            if(serialPort.IsOpen)
                serialPort.Close();
            serialPort.PortName = portName;
            try
            {
                serialPort.Open();
                // Removing before adding keeps a single DataReceived subscription when Connect is
                // called more than once.
                serialPort.DataReceived -= SerialPort_DataReceived;
                serialPort.DataReceived += SerialPort_DataReceived;
                // A new timestamp starts new log file names, and the counters restart from zero
                // for this session.
                Connected = DateTime.Now;
                CrcErrors = 0;
                ParseErrors = 0;
                UnprocessedEvents = 0;
                ReadBytes = 0;
                ReadPackets = 0;
                OnConnectSuccess(new EventArgs());
                OnReaderProgress(GetReaderProgress());
                // Set after the success and progress events, so handlers of those events still see
                // the previous IsConnected value.
                this.isConnected = true;
            }
            catch (Exception ex)
            {
                // On failure the counters and isConnected are left unchanged.
                OnConnectError(new ConnectErrorEventArgs { Message = ex.Message });
            }

        }

        // https://docs.microsoft.com/cs-cz/dotnet/api/system.io.ports.serialport.discardinbuffer?view=netframework-4.7
        public void Disconnect()
        {
            // Unsubscribing before Close stops further DataReceived callbacks for this Reader;
            // DiscardInBuffer then drops bytes that were never read.
            serialPort.DataReceived -= SerialPort_DataReceived;
            if(serialPort.IsOpen)
            {
                serialPort.DiscardInBuffer();
                serialPort.Close();
                this.isConnected = false;
            }
            // Raised whether or not the port was open.
            OnDisconnected(new EventArgs());
        }

        public void Dispose()
        {
            System.Diagnostics.Debug.WriteLine("MondoReader.Dispose start");
            serialPort.DataReceived -= SerialPort_DataReceived;
            // Waits 500 ms after unsubscribing, so a DataReceived handler that is already running
            // can finish before the port is closed.
            Thread.Sleep(500);
            if (serialPort.IsOpen)
            {
                var ABytesToRead = serialPort.BytesToRead;
                System.Diagnostics.Debug.WriteLine("MondoReader.Dispose serialPort.IsOpen - BytesToRead: " + ABytesToRead.ToString() );
                serialPort.DiscardInBuffer();
                System.Diagnostics.Debug.WriteLine("MondoReader.Dispose serialPort DiscardInBuffer");
                serialPort.Close();
                System.Diagnostics.Debug.WriteLine("MondoReader.Dispose serialPort Closed");
            }
            serialPort.Dispose();
            System.Diagnostics.Debug.WriteLine("MondoReader.Dispose end");
        }
    }
}
