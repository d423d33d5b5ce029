/*
 * Turns one framed serial message into typed scoreboard values in two stages. DataPacket.Parse
 * first undoes the ESC escaping, splits the frame into start byte, two header bytes, payload, a
 * two-byte CRC and an end byte, and compares the stored CRC with one it computes itself. A
 * ParsedPacked is then given that DataPacket and its Parse walks the payload as a chain of events.
 * Each event starts with an id byte that fixes its length and how its ASCII characters are read.
 * All parse helpers index DataPacket.Data at offsets relative to the event's id byte, so
 * DataPacket must be parsed and assigned before ParsedPacked.Parse runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder2018.Mondo.Packet
{
    /// <summary>
    /// Fixed fields of one frame; every property is filled by Parse, so CrcCount and IsValidCRC
    /// only mean something after Parse has run.
    /// </summary>
    public class DataPacket
    {
        public byte StartTag { get; set; }
        public byte Key { get; set; }
        public byte KeyData { get; set; }
        public byte[] Data { get; set; }
        /// <summary>
        /// The two bytes just before the end byte, low byte first, which is the order CrcCount
        /// combines them in.
        /// </summary>
        public byte[] CRC { get; set; }
        /// <summary>
        /// Builds the received CRC from CRC[1] as high byte and CRC[0] as low byte, e.g. CRC =
        /// {0x34, 0x12} gives 0x1234.
        /// </summary>
        private UInt16 CrcCount()
        {
            return (UInt16)((CRC[1] << 8) | CRC[0]);
        }
        public UInt16 CountedCRC { get; set; }
        public bool IsValidCRC { get; set; }
        public byte EndTag { get; set; }

        /// <summary>
        /// Bitwise CRC-16 that starts at 0xFFFF, shifts right once per bit and has no final XOR; an
        /// empty array returns 0xFFFF unchanged.
        /// </summary>
        public ushort GetCRC(byte[] data)
        {
            ushort wCRCWord = 0xFFFF;
            foreach (var b in data)
            {
                wCRCWord ^= b; // XOR byte into least sig. byte of crcWord
                for (int i = 0; i < 8; i++)
                {
                    if ((wCRCWord & 0x0001) > 0)  // If the LSB is set
                    {
                        wCRCWord = (ushort)((wCRCWord >> 1) ^ 0x8408); // Shift right and XOR 0x8408
                    }
                    else   // Else LSB is not set
                        wCRCWord = (ushort)(wCRCWord >> 1);    // Just shift right
                }
            }
            return wCRCWord;
        }

        /// <summary>
        /// Reverses the escaping that keeps bytes 2 and 3 out of a frame's inside, since the Reader
        /// cuts frames at those bytes. For example 1B 04 becomes 02, 1B 05 becomes 03 and 1B 1B
        /// becomes one 1B.
        /// </summary>
        private byte[] DecodeSpecialChars(byte[] source)
        {
            using (var mstream = new MemoryStream(source.Length))
            {
                for (int i = 0; i < source.Length; i++)
                {
                    // The i + 1 check sends an ESC that is the last byte to the else branch, so it
                    // is copied unchanged instead of reading past the end.
                    if (source[i] == 27 && i + 1 < source.Length) // skip last byte of source
                    {
                        switch (source[++i])
                        {
                            case 4:
                                {
                                    mstream.WriteByte(2); // STX
                                    break;
                                }
                            case 5:
                                {
                                    mstream.WriteByte(3); // ETX
                                    break;
                                }
                            case 0x1B:
                                {
                                    mstream.WriteByte(0x1B);// <ESC>
                                    break;
                                }
                            // An ESC followed by any other byte is kept as both bytes, so unknown
                            // pairs pass through as they were.
                            default:
                                {
                                    mstream.WriteByte(0x1B);// <ESC>
                                    mstream.WriteByte(source[i]);
                                    break;
                                }
                        }
                    } else
                        mstream.WriteByte(source[i]);
                }
                return mstream.ToArray();
            }
        }

        /// <summary>
        /// Expects [start][Key][KeyData][payload][CRC lo][CRC hi][end] after unescaping. With fewer
        /// than three bytes the indexing throws IndexOutOfRangeException.
        /// </summary>
        public void Parse(byte[] data)
        {
            // Unescaping comes first, so every offset below and the CRC input refer to the decoded
            // bytes, not to the bytes on the wire.
            data = DecodeSpecialChars(data);
            StartTag = data[0];
            Key = data[1];
            KeyData = data[2];
            var ALength = data.Length;
            // Payload is everything between the three leading bytes and the three trailing ones,
            // e.g. a 10-byte frame gives Data = bytes 3..6 and CRC = bytes 7..8; a negative count
            // from a frame under 6 bytes gives an empty array.
            Data = data.Skip(3).Take(ALength - 6).ToArray();
            CRC = data.Skip(ALength - 3).Take(2).ToArray();
            EndTag = data.Last();
            // The checked range is Key, KeyData and the payload (bytes 1 to length-4), leaving out
            // the start byte, the CRC itself and the end byte.
            CountedCRC = GetCRC(data.Skip(1).Take(ALength - 4).ToArray());
            this.IsValidCRC = (CountedCRC == CrcCount());
        }

    }

    /// <summary>
    /// One player record decoded from a 0x1C event; only the field matching EventId is set, and the
    /// rest stay null.
    /// </summary>
    public class Player
    {
        public int? Number { get; set; }
        public bool IsHomeTeam { get; set; }
        public int? Fauls { get; set; }
        public int? Score { get; set; }
        /// <summary>
        /// True only when the parsed value is exactly 1; any other number or an unparsable value
        /// gives false.
        /// </summary>
        public bool? State { get; set; }
        public int EventId { get; set; }
        public int Byte2 { get; set; }
        public int Byte3 { get; set; }

        /// <summary>
        /// Maps the event type byte to a label; any other value is shown in decimal, e.g. 0x1A
        /// gives "UnknownId:26".
        /// </summary>
        public string EventName
        {
            get
            {
                switch (this.EventId)
                {
                    case 0x1C:
                        return "PlayerState";
                    case 0x1D:
                        return "PlayerFaults";
                    case 0x1e:
                        return "PlayerScore";
                    default:
                        return "UnknownId:" + this.EventId;
                }
            }
            private set { }
        }

        public DateTime Parsed { get; set; }
    }
    public class ParsedPacked
    {
        public DataPacket DataPacket { get; set; }

        /// <summary>
        /// Raw bytes of events whose length is known but whose content is not decoded, keyed by
        /// event id. A second event with the same id in one packet makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public Dictionary<int, byte[]> UnprocessedEvent { get; set; }

        /// <summary>
        /// Valid only after Parse, which creates the dictionary; before that UnprocessedEvent is
        /// null.
        /// </summary>
        public int UnprocessedEventCount
        {
            get
            {
                return UnprocessedEvent.Count;
            }

            private set { }
        }
        public int? HomeScore { get; set; }
        public int? AwayScore { get; set; }
        public TimeSpan? GameClockWithSeconds { get; set; }
        public TimeSpan? GameClockWithTens { get; set; }
        public int? Period { get; set; }
        public int? HomeFaul { get; set; }
        public int? AwayFaul { get; set; }

        public Player Player { get; set; }
        public TimeSpan? Clock24Update { get; set; }



        [Obsolete()]
        public bool? Clock24IsWithTens { get; set; }

        public DateTime Parsed { get; set; }

        /// <summary>
        /// Scans Data event by event. Each case sets ALen to the full event length including the id
        /// byte, so the next event starts ALen bytes later. Example: payload 15 '3' 17 ' ' '4' '5'
        /// yields Period 3 at index 0, then HomeScore 45 from index 2. Fields absent from the
        /// packet stay null.
        /// </summary>
        public void Parse(bool? ReaderClock24IsWithTens)
        {
            UnprocessedEvent = new Dictionary<int, byte[]>();
            this.Parsed = DateTime.Now;
            var AData = this.DataPacket.Data;
            for (int i = 0; i < AData.Length; i++)
            {
                var Id = AData[i];
                var ALen = 0;
                switch (Id)
                {
                    case 0x07:
                        {
                            ALen = 9;
                            // Copies the id byte and the following eight bytes as they are; Take
                            // stops early if the payload is shorter.
                            UnprocessedEvent.Add(Id, AData.Skip(i).Take(ALen).ToArray());
                            break;
                        }
                    case 0x0E:
                        {
                            ALen = 3;
                            HomeFaul = ParseTwoBytes(i);
                            break;
                        }
                    case 0x0F:
                        {
                            ALen = 3;
                            AwayFaul = ParseTwoBytes(i);
                            break;
                        }
                    case 0x11:
                        {
                            ALen = 9;
                            GameClockWithTens = ParseTime(i);
                            break;
                        }
                    case 0x12:
                        {
                            ALen = 9;
                            GameClockWithSeconds = ParseTime(i);
                            break;
                        }
                    case 0x13:
                        {
                            ALen = 5;
                            Clock24Update = ParseClock24Update(i, ReaderClock24IsWithTens);
                            break;
                        }
                    case 0x14:
                        {
                            ALen = 9;
                            UnprocessedEvent.Add(Id, AData.Skip(i).Take(ALen).ToArray());
                            break;
                        }
                    case 0x15:
                        {
                            ALen = 2;
                            Period = ParsePeriod(i);
                            break;
                        }
                    case 0x16:
                        {
                            ALen = 9;
                            UnprocessedEvent.Add(Id, AData.Skip(i).Take(ALen).ToArray());
                            break;
                        }
                    case 0x17:
                        {
                            ALen = 4;
                            HomeScore = ParseScore(i);
                            break;
                        }
                    case 0x19:
                        {
                            ALen = 9;
                            UnprocessedEvent.Add(Id, AData.Skip(i).Take(ALen).ToArray());
                            break;
                        }
                    case 0x1A:
                        {
                            ALen = 9;
                            UnprocessedEvent.Add(Id, AData.Skip(i).Take(ALen).ToArray());
                            break;
                        }
                    case 0x1B:
                        {
                            ALen = 9;
                            UnprocessedEvent.Add(Id, AData.Skip(i).Take(ALen).ToArray());
                            break;
                        }
                    case 0x1C:
                        {
                            // This event's length depends on the player event type, so it comes
                            // back through the out parameter instead of being fixed here.
                            this.Player = ParseParsedPlayer(i, out ALen);
                            break;
                        }
                    case 0x1F:
                        {
                            ALen = 4;
                            AwayScore = ParseScore(i);
                            break;
                        }
                    default:
                        // An unknown id cannot be skipped because its length is unknown, so the
                        // whole packet fails; the Reader counts that as a parse error.
                        throw new NotImplementedException("Parsing unknown Event: " + Id);
                }
                // Subtracts one because the for loop adds one more, giving i + ALen in total.
                i += ALen - 1;
            }
        }

        /// <summary>
        /// Layout from the 0x1C byte: +1 event type, +2 a byte compared with 0x31, +3..+4 player
        /// number, +5..+7 a three-character value for types 0x1C, 0x1D and 0x1E, which together
        /// makes 8 bytes. Type 0x1A only records the number and takes 27 bytes.
        /// </summary>
        private Player ParseParsedPlayer(int counter, out int dataLen)
        {
            var AData = this.DataPacket.Data;
            var AEventType = AData[counter + 1];
            var AEventByte2 = AData[counter + 2];
            var AEventByte3 = AData[counter + 3];

            var IsHome = (AEventByte2 == 0x31);

            dataLen = 0;

            var APlayer = new Player();

            // IsHomeTeam is true when the byte at +2 is anything other than 0x31.
            APlayer.IsHomeTeam = !IsHome;
            // Starting at counter + 2 makes ParseTwoBytes read the characters at +3 and +4.
            APlayer.Number = ParseTwoBytes(counter + 2);

            APlayer.EventId = AEventType;
            APlayer.Byte2 = AEventByte2;
            APlayer.Byte3 = AEventByte3;

            APlayer.Parsed = DateTime.Now;

            switch(AEventType)
            {
                case 0x1A:
                    {
                        // No value is read for this type; the length only moves the scan past it.
                        dataLen = 27;
                        break;
                    }
                case 0x1C:
                    {
                        var AStateData = ParseScore(counter + 4);
                        APlayer.State = ((AStateData == 1) && AStateData.HasValue);
                        dataLen = 8;
                        break;
                    }
                case 0x1D:
                    {
                        var AFaulsData = ParseScore(counter + 4);
                        APlayer.Fauls = AFaulsData;
                        dataLen = 8;
                        break;
                    }
                case 0x1E:
                    {
                        var AScoreData = ParseScore(counter + 4);
                        APlayer.Score = AScoreData;
                        dataLen = 8;
                        break;
                    }
                default:
                    throw new NotImplementedException("ParseParsedPlayer: EventType: " + AEventType);
            }
            return APlayer;
        }

        /// <summary>
        /// Reads the three characters after counter as a decimal number, e.g. ' ', '4', '5' gives
        /// 45. int.TryParse accepts leading and trailing spaces, but all-blank text gives null.
        /// </summary>
        private int? ParseScore(int counter)
        {
            var AData = this.DataPacket.Data;
            char b1 = (char)AData[counter + 1];
            char b2 = (char)AData[counter + 2];
            char b3 = (char)AData[counter + 3];
            string s = b1.ToString() + b2.ToString() + b3.ToString();

            int ARes = 0;
            if (!int.TryParse(s, out ARes))
                return null;
            return ARes;
        }
        private int? ParseTwoBytes(int counter)
        {
            var AData = this.DataPacket.Data;
            // Needs indexes counter+1 and counter+2, so it returns null when Data is too short
            // instead of throwing.
            if (AData.Length < counter + 3)
                return null;

            char b1 = (char)AData[counter + 1];
            char b2 = (char)AData[counter + 2];
            string s = b1.ToString() + b2.ToString();

            int ARes = 0;
            if (!int.TryParse(s, out ARes))
                return null;
            return ARes;
        }

        /// <summary>
        /// A single character; a non-digit such as a space or '?' gives null.
        /// </summary>
        private int? ParsePeriod(int counter)
        {
            var AData = this.DataPacket.Data;
            char b1 = (char)AData[counter + 1];
            string s = b1.ToString();

            int ARes = 0;
            if (!int.TryParse(s, out ARes))
                return null;
            return ARes;
        }

        /// <summary>
        /// Reads four characters as seconds, e.g. '2','4','.','3' gives 24.3 s. The parse uses the
        /// invariant culture with NumberStyles.Any, so '.' is always the decimal point.
        /// </summary>
        private TimeSpan? ParseClock24Update(int counter, bool? ReaderClock24IsWithTens)
        {
            var AData = this.DataPacket.Data;
            char b1 = (char)AData[counter + 1];
            char b2 = (char)AData[counter + 2];
            char b3 = (char)AData[counter + 3];
            char b4 = (char)AData[counter + 4];

            System.Diagnostics.Debug.WriteLine("ParseClock24Update: " + ((int)b1).ToString() + "," + ((int)b2).ToString() + "," + ((int)b3).ToString() + "," + ((int)b4).ToString() + "=" + b1.ToString() + b2.ToString() + b3.ToString() + b4.ToString());

            // '?' in the third place becomes the decimal point and elsewhere a zero, so "24?0"
            // parses as 24.0 s.
            if (b1 == '?') b1 = '0';
            if (b2 == '?') b2 = '0';
            if (b3 == '?') b3 = '.';
            if (b4 == '?') b4 = '0';
            string ammount =  b1.ToString() + b2.ToString() + b3.ToString() + b4.ToString();
            double seconds;
            if (!double.TryParse(ammount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                return null;

            return new TimeSpan().Add(TimeSpan.FromSeconds(seconds));
        }

        /// <summary>
        /// Reads minutes from +1..+2, seconds from +4..+5 and hundredths from +7..+8; the
        /// characters at +3 and +6 are not read. '?' counts as 0, so "?5" becomes 5.
        /// </summary>
        private TimeSpan? ParseTime(int counter)
        {
            var AData = this.DataPacket.Data;
            char b1 = (char)AData[counter + 1];
            char b2 = (char)AData[counter + 2];

            if (b1 == '?') b1 = '0';
            if (b2 == '?') b2 = '0';
            string s1 = b1.ToString() + b2.ToString();
            int ARes1 = 0;

            if (!int.TryParse(s1, out ARes1))
                return null;

            var b4 = (char)AData[counter + 4];
            var b5 = (char)AData[counter + 5];
            if (b4 == '?') b4 = '0';
            if (b5 == '?') b5 = '0';
            string s2 = b4.ToString() + b5.ToString();
            int ARes2 = 0;
            if (!int.TryParse(s2, out ARes2))
                return null;

            var b7 = (char)AData[counter + 7];
            var b8 = (char)AData[counter + 8];
            if (b7 == '?') b7 = '0';
            if (b8 == '?') b8 = '0';
            string s3 = b7.ToString() + b8.ToString();
            int ARes3 = 0;
            if (!int.TryParse(s3, out ARes3))
                return null;

            // Example: characters '1','2',x,'3','4',x,'5','6' give 12 min plus 34 + 0.56 s, i.e.
            // 00:12:34.56.
            return new TimeSpan().Add(TimeSpan.FromMinutes(ARes1)).Add(TimeSpan.FromSeconds((ARes2) + 0.01 * ARes3));
        }
    }
}
