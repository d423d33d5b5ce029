/*
 * Reads one fixed-layout UDP datagram of judo match state by byte offset and does no parsing up
 * front. The constructor keeps the received array. Private byte-level properties pull single bytes
 * or inclusive offset ranges out of it, and public properties decode those slices again on every
 * access. Text blocks are decoded as UTF-8 or Windows-1250, single bytes become one-character
 * strings, one byte becomes a bool and the age group byte becomes a label. Nothing changes after
 * construction, so properties can be read in any order, but every read goes back to the same
 * shared array.
 */
using System.Text;

namespace BRIRIVEL.Encoder2015.Judo
{
    public class UdpDataPacket
    {


        //B označuje byte přináležející paketu přijatému protokolem UDP
        private byte[] DataReceived;

        /// <summary>
        /// No length or token check happens here. A bad packet only fails when a property that
        /// reaches past its end is read.
        /// </summary>
        public UdpDataPacket(byte[] data)
        {
            this.DataReceived = data;
        }

        /// <summary>
        /// Position 0 holds the start token. The matching end token is read by EndTokenB at
        /// position 215.
        /// </summary>
        private byte StartTokenB
        {
            get
            {
                return this.DataReceived[0];
            }
        }
        /// <summary>
        /// Copies bytes 1 to 3 into a new three-byte array, which ProtocolVersion decodes as UTF-8.
        /// </summary>
        private byte[] ProtocolVersionB
        {
            get
            {
                return new byte[] {
                    this.DataReceived[1],
                    this.DataReceived[2],
                    this.DataReceived[3]
                };
            }
        }

        /// <summary>
        /// Copies the inclusive range 4..23, so the length is 23 - 4 + 1 = 20. Index i goes to slot
        /// i - first, so byte 4 lands in slot 0 and byte 23 in slot 19. Every range getter below
        /// uses the same pattern and returns a fresh array on each call.
        /// </summary>
        private byte[] IDEventB
        {
            get
            {
                byte[] array = new byte[20];
                int first = 4;
                int last = 23;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        /// <summary>
        /// This is the only public byte getter, so callers can read the raw byte. Gender wraps the
        /// same byte as a string.
        /// </summary>
        public byte GenderB
        {
            get
            {
                return this.DataReceived[24];
            }
        }
        /// <summary>
        /// Bytes 25..28 give a four-byte block.
        /// </summary>
        private byte[] CategoryB
        {
            get
            {
                byte[] array = new byte[4];
                int first = 25;
                int last = 28;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte AgeGroupB
        {
            get
            {
                return this.DataReceived[29];
            }
        }

        private byte RoundB
        {
            get
            {
                return this.DataReceived[30];
            }
        }

        /// <summary>
        /// Bytes 31..33 give a three-byte block.
        /// </summary>
        private byte[] ContestIDB
        {
            get
            {
                byte[] array = new byte[3];
                int first = 31;
                int last = 33;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        /// <summary>
        /// TimerFlag turns this byte into a bool.
        /// </summary>
        private byte TimerFlagB
        {
            get
            {
                return this.DataReceived[34];
            }
        }

        /// <summary>
        /// Bytes 35, 36 and 37 form the main clock: one minute digit followed by two second digits.
        /// Time joins them.
        /// </summary>
        private byte TimerMinuteB
        {
            get
            {
                return this.DataReceived[35];
            }
        }

        private byte TimerSecond1B
        {
            get
            {
                return this.DataReceived[36];
            }
        }
        private byte TimerSecond2B
        {
            get
            {
                return this.DataReceived[37];
            }
        }

        /// <summary>
        /// The White competitor block runs from 38 to 99: nation 38-40, ID 41-55, short name 56-59,
        /// WRL 60-62, long name 63-92, four score bytes 93-96, osae-komi clock 97-98 and team score
        /// 99.
        /// </summary>
        private byte[] NationWhiteB
        {
            get
            {
                byte[] array = new byte[3];
                int first = 38;
                int last = 40;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] IDWhiteB
        {
            get
            {
                byte[] array = new byte[15];
                int first = 41;
                int last = 55;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] NameWhiteShortB
        {
            get
            {
                byte[] array = new byte[4];
                int first = 56;
                int last = 59;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] WRLWhiteB
        {
            get
            {
                byte[] array = new byte[3];
                int first = 60;
                int last = 62;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        /// <summary>
        /// Thirty bytes, 63..92, which is the widest text field in the packet.
        /// </summary>
        private byte[] NameWhiteLongB
        {
            get
            {
                byte[] array = new byte[30];
                int first = 63;
                int last = 92;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        /// <summary>
        /// Ippon, waza, yuko and penalty for White sit in four consecutive single bytes, 93 to 96.
        /// </summary>
        private byte IpponWhiteB
        {
            get
            {
                return this.DataReceived[93];
            }
        }
        private byte WazaWhiteB
        {
            get
            {
                return this.DataReceived[94];
            }
        }

        private byte YukoWhiteB
        {
            get
            {
                return this.DataReceived[95];
            }
        }

        private byte PenaltyWhiteB
        {
            get
            {
                return this.DataReceived[96];
            }
        }

        /// <summary>
        /// Two bytes, 97..98, which TimerOsaeKomiWhite joins into a two-character string.
        /// </summary>
        private byte[] TimerOsaeKomiWhiteB
        {
            get
            {
                byte[] array = new byte[2];
                int first = 97;
                int last = 98;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte TeamScoreWhiteB
        {
            get
            {
                return this.DataReceived[99];
            }
        }

        /// <summary>
        /// The Blue block mirrors the White layout shifted by 62. Nation starts at 38 + 62 = 100,
        /// long name at 63 + 62 = 125, scores at 155-158, osae-komi at 159-160 and team score at 99
        /// + 62 = 161.
        /// </summary>
        private byte[] NationBlueB
        {
            get
            {
                byte[] array = new byte[3];
                int first = 100;
                int last = 102;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] IDBlueB
        {
            get
            {
                byte[] array = new byte[15];
                int first = 103;
                int last = 117;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] NameBlueShortB
        {
            get
            {
                byte[] array = new byte[4];
                int first = 118;
                int last = 121;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] WRLBlueB
        {
            get
            {
                byte[] array = new byte[3];
                int first = 122;
                int last = 124;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] NameBlueLongB
        {
            get
            {
                byte[] array = new byte[30];
                int first = 125;
                int last = 154;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte IpponBlueB
        {
            get
            {
                return this.DataReceived[155];
            }
        }

        private byte WazaBlueB
        {
            get
            {
                return this.DataReceived[156];
            }
        }

        private byte YukoBlueB
        {
            get
            {
                return this.DataReceived[157];
            }
        }

        private byte PenaltyBlueB
        {
            get
            {
                return this.DataReceived[158];
            }
        }

        private byte[] TimerOsaeKomiBlueB
        {
            get
            {
                byte[] array = new byte[2];
                int first = 159;
                int last = 160;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte TeamScoreBlueB
        {
            get
            {
                return this.DataReceived[161];
            }
        }

        /// <summary>
        /// Golden score and winner follow the Blue block at 162 and 163.
        /// </summary>
        private byte GoldenScoreB
        {
            get
            {
                return this.DataReceived[162];
            }
        }

        private byte WinnerB
        {
            get
            {
                return this.DataReceived[163];
            }
        }

        /// <summary>
        /// The three officials' IDs are consecutive 15-byte blocks: 164-178, 179-193 and 194-208.
        /// </summary>
        private byte[] IDRefereeB
        {
            get
            {
                byte[] array = new byte[15];
                int first = 164;
                int last = 178;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] IDJudge1B
        {
            get
            {
                byte[] array = new byte[15];
                int first = 179;
                int last = 193;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        private byte[] IDJudge2B
        {
            get
            {
                byte[] array = new byte[15];
                int first = 194;
                int last = 208;
                for (int i = first; i <= last; i++)
                {
                    array[i - first] = this.DataReceived[i];
                }
                return array;
            }
        }

        /// <summary>
        /// Bytes 209 to 211 are single flags. No property in this class reads bytes 212 to 214.
        /// </summary>
        private byte MatSendingB
        {
            get
            {
                return this.DataReceived[209];
            }
        }

        private byte DisplayModeB
        {
            get
            {
                return this.DataReceived[210];
            }
        }

        private byte OsaeKomiTimerFlagB
        {
            get
            {
                return this.DataReceived[211];
            }
        }
        /// <summary>
        /// This is the highest offset read, which is why a packet must be at least 216 bytes long.
        /// </summary>
        private byte EndTokenB
        {
            get
            {
                return this.DataReceived[215];
            }
        }






        /// <summary>
        /// Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing. GetString
        /// does not trim, so padding bytes, including zero bytes, stay in the returned string.
        /// </summary>
        public string ProtocolVersion
        {
            get
            {
                return (this.ProtocolVersionB == null) ? "" : Encoding.UTF8.GetString(this.ProtocolVersionB);
            }
        }

        public string IDEvent
        {
            get
            {
                return (this.IDEventB == null) ? "" : Encoding.UTF8.GetString(this.IDEventB);
            }
        }

        /// <summary>
        /// A byte value of 0 to 255 is a valid code point outside the surrogate range, so
        /// ConvertFromUtf32 never throws here. It yields one character whose code equals the byte,
        /// for example 65 gives "A".
        /// </summary>
        public string Gender
        {
            get
            {
                return char.ConvertFromUtf32(this.GenderB);
            }
        }
        public string Category
        {
            get
            {
                return (this.CategoryB == null) ? "" : Encoding.UTF8.GetString(this.CategoryB);
            }
        }

        /// <summary>
        /// The byte is cast straight to a char, and the case-sensitive match accepts only 'C', 'J'
        /// and 'S'. Any other value, including lowercase letters and zero, falls through to the
        /// fixed fallback string.
        /// </summary>
        public string AgeGroup
        {
            get
            {
                char c = (char)this.AgeGroupB;
                switch (c)
                {
                    case 'C':
                    return "Cadets";
                    case 'J':
                    return "Juniors";
                    case 'S':
                    return "Seniors";
                }
                return "Nepredano";
            }
        }

        public string Round
        {
            get
            {
                return char.ConvertFromUtf32(this.RoundB);
            }
        }
        public string ContestID
        {
            get
            {
                return (this.ContestIDB == null) ? "" : Encoding.UTF8.GetString(this.ContestIDB);
            }
        }

        /// <summary>
        /// This is true only when byte 34 equals 49, and false for every other value.
        /// </summary>
        public bool TimerFlag
        {
            get
            {
                return this.TimerFlagB == 49;
            }
        }
        private string TimerMinute
        {
            get
            {
                return char.ConvertFromUtf32(this.TimerMinuteB);
            }
        }
        /// <summary>
        /// The two second digits are joined with no separator, so bytes '0' and '5' give "05".
        /// </summary>
        private string TimerSecond
        {
            get
            {
                return char.ConvertFromUtf32(this.TimerSecond1B) + char.ConvertFromUtf32(this.TimerSecond2B);
            }
        }
        /// <summary>
        /// If bytes 35-37 hold the characters '2', '0' and '5', Time is "2:05". There is no padding
        /// or digit check, so any byte passes through as its character.
        /// </summary>
        public string Time
        {
            get
            {
                return this.TimerMinute + ":" + this.TimerSecond;
            }
        }


        /// <summary>
        /// Competitor text uses Windows-1250, a single-byte code page, so each of the four bytes
        /// decodes to exactly one character. The encoding is looked up again on every access.
        /// </summary>
        public string NameWhiteShort
        {
            get
            {
                return (this.NameWhiteShortB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.NameWhiteShortB);
            }
        }

        public string NameWhiteLong
        {
            get
            {
                return (this.NameWhiteLongB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.NameWhiteLongB);
            }
        }

        public string WRLWhite
        {
            get
            {
                return (this.WRLWhiteB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.WRLWhiteB);
            }
        }

        public string NationWhite
        {
            get
            {
                return (this.NationWhiteB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.NationWhiteB);
            }
        }

        /// <summary>
        /// Competitor IDs use Windows-1250, while the officials' IDs further down use UTF-8. A byte
        /// above 127 can therefore decode to different text in the two groups.
        /// </summary>
        public string IDWhite
        {
            get
            {
                return (this.IDWhiteB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.IDWhiteB);
            }
        }

        public string NameBlueShort
        {
            get
            {
                return (this.NameBlueShortB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.NameBlueShortB);
            }
        }

        public string NameBlueLong
        {
            get
            {
                return (this.NameBlueLongB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.NameBlueLongB);
            }
        }

        public string WRLBlue
        {
            get
            {
                return (this.WRLBlueB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.WRLBlueB);
            }
        }

        public string NationBlue
        {
            get
            {
                return (this.NationBlueB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.NationBlueB);
            }
        }

        public string IDBlue
        {
            get
            {
                return (this.IDBlueB == null) ? "" : Encoding.GetEncoding("windows-1250").GetString(this.IDBlueB);
            }
        }


        /// <summary>
        /// Each index into TimerOsaeKomiBlueB calls the getter again, so this line builds two
        /// separate copies of bytes 159-160. Only one element of each copy is used.
        /// </summary>
        public string TimerOsaeKomiBlue
        {
            get
            {
                return char.ConvertFromUtf32(this.TimerOsaeKomiBlueB[0]) + char.ConvertFromUtf32(this.TimerOsaeKomiBlueB[1]);
            }
        }
        public string TimerOsaeKomiWhite
        {
            get
            {
                return char.ConvertFromUtf32(this.TimerOsaeKomiWhiteB[0]) + char.ConvertFromUtf32(this.TimerOsaeKomiWhiteB[1]);
            }
        }

        /// <summary>
        /// The team score is returned as the single character sent, not as a number.
        /// </summary>
        public string TeamScoreWhite
        {
            get
            {
                return char.ConvertFromUtf32(this.TeamScoreWhiteB);
            }
        }

        public string TeamScoreBlue
        {
            get
            {
                return char.ConvertFromUtf32(this.TeamScoreBlueB);
            }
        }
        
        /// <summary>
        /// Mat, display mode and osae-komi flag bytes come back as raw one-character strings.
        /// TimerFlag, by contrast, is reduced to a bool.
        /// </summary>
        public string MatSending
        {
            get
            {
                return char.ConvertFromUtf32(this.MatSendingB);
            }
        }
        
        public string DisplayMode
        {
            get
            {
                return char.ConvertFromUtf32(this.DisplayModeB);
            }
        }
        
        public string OsaeKomiTimerFlag
        {
            get
            {
                return char.ConvertFromUtf32(this.OsaeKomiTimerFlagB);
            }
        }

        /// <summary>
        /// Golden score at 162 and winner at 163 are also left as one-character strings for the
        /// caller to interpret.
        /// </summary>
        public string GoldenScore
        {
            get
            {
                return char.ConvertFromUtf32(this.GoldenScoreB);
            }
        }

        public string Winner
        {
            get
            {
                return char.ConvertFromUtf32(this.WinnerB);
            }
        }

        /// <summary>
        /// Score bytes are not converted to integers, so a score of 1 only reads as "1" when the
        /// sender wrote the character '1' and not the byte value 1.
        /// </summary>
        public string IpponWhite
        {
            get
            {
                return char.ConvertFromUtf32(this.IpponWhiteB);
            }
        }

        public string WazaWhite
        {
            get
            {
                return char.ConvertFromUtf32(this.WazaWhiteB);
            }
        }
        
        public string YukoWhite
        {
            get
            {
                return char.ConvertFromUtf32(this.YukoWhiteB);
            }
        }

        public string PenaltyWhite
        {
            get
            {
                return char.ConvertFromUtf32(this.PenaltyWhiteB);
            }
        }

        public string IpponBlue
        {
            get
            {
                return char.ConvertFromUtf32(this.IpponBlueB);
            }
        }

        public string WazaBlue
        {
            get
            {
                return char.ConvertFromUtf32(this.WazaBlueB);
            }
        }

        public string YukoBlue
        {
            get
            {
                return char.ConvertFromUtf32(this.YukoBlueB);
            }
        }

        public string PenaltyBlue
        {
            get
            {
                return char.ConvertFromUtf32(this.PenaltyBlueB);
            }
        }

        /// <summary>
        /// These 15-byte ID blocks decode with UTF-8, unlike the Windows-1250 competitor IDs.
        /// Padding is kept, exactly as in the other text properties.
        /// </summary>
        public string IDReferee
        {
            get
            {
                return (this.IDRefereeB == null) ? "" : Encoding.UTF8.GetString(this.IDRefereeB);
            }
        }

        public string IDJudge1
        {
            get
            {
                return (this.IDJudge1B == null) ? "" : Encoding.UTF8.GetString(this.IDJudge1B);
            }
        }

        public string IDJudge2
        {
            get
            {
                return (this.IDJudge2B == null) ? "" : Encoding.UTF8.GetString(this.IDJudge2B);
            }
        }

    }
}
