/*
 * Holds a team's identity, roster, colors and logo for on-screen graphics, together with the fixed
 * per-sport palette that colors are picked from. Team owns a Player list, filled by ParsePlayers
 * from XML elements, and a TeamLogo. The TeamLogo keeps a local copy of the logo file under the
 * application's Logo folder and opens it as an Image only when first asked. Several methods read
 * global state from Program: the current sport decides both name splitting and which palette
 * GetColors returns, and each player's red-card status drives the order of GetPlayerListForAction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    public class Team
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }

        public List<Player> Players { get; set; }

        public TeamLogo Logo { get; set; }

        public Color UpperColor { get; set; }
        public Color LowerColor { get; set; }

        /// <summary>
        /// The image path is keyed by the signed ARGB integer, so a white UpperColor
        /// (255,255,255,255) maps to "Color-1.png". The file's existence is not checked.
        /// </summary>
        public string GetUpperColorImage()
        {
            int color = UpperColor.ToArgb();
            return System.Windows.Forms.Application.StartupPath + "\\Logo\\Color" + color.ToString() + ".png";
        }

        public int ImportId { get; set; }

        // Pro horní lištu jsou jména týmů rozdělena na dva řádky
        public string NameFirstLine { get; set; }
        public string NameSecondLine { get; set; }

        /// <summary>
        /// Joins both trimmed lines with a space and trims the result, so an empty second line
        /// leaves just the first line.
        /// </summary>
        public string GetNameFromTwoLines()
        {
            string name = (NameFirstLine == null ? "" : NameFirstLine.Trim()) + " " + (NameSecondLine == null ? "" : NameSecondLine.Trim());
            return name.Trim();
        }

        /// <summary>
        /// A null or empty ShortName falls back to a fixed code, chosen by which side the caller
        /// says the team is on.
        /// </summary>
        public string GetShortName(bool isHomeTeam)
        {
            if (string.IsNullOrEmpty(this.ShortName))
                return isHomeTeam ? "DOM" : "HOS";
            else
                return this.ShortName;
        }

        /// <summary>
        /// Deleted players are dropped. The rest are sorted with false before true, so players
        /// without a red card come first, then those on board, then by ascending Number. HasRedCard
        /// queries Program.PenaltyList for every player on every call.
        /// </summary>
        public List<Player> GetPlayerListForAction()
        {
            List<Player> playerForAction = new List<Player>();
            foreach (Player player in Players.Where(p => !p.Deleted).OrderBy(p => p.HasRedCard()).ThenBy(p => !p.IsOnBoard).ThenBy(p => p.Number))
            {
                playerForAction.Add(player);
            }
            return playerForAction;
        }

        /// <summary>
        /// Players and Logo are created here, so both start non-null.
        /// </summary>
        public Team()
        {
            this.Players = new List<Player>();
            this.Logo = new TeamLogo();
        }

        /// <summary>
        /// Do horní lišty je název týmu rozdělen do dvou řádků. Málokdy se ale rozdělí parsováním celého názvu (Jaroměř Jezdci na Jaroměř a Jezdci)
        /// Takže se v případě nenalezení mezery v prvních 15 znacích rozdělí na dva řádky a v první je prvních 15 znaků a v druhé zbývající část
        /// V opačném případě se na dva řádky rozdělí podle mezery.
        /// </summary>
        public void SplitNameIntoTwoLines()
        {
            int firstLineMaxLength = 15;
            // Only football names are split. For other sports, and for a null or empty Name,
            // NameFirstLine and NameSecondLine keep whatever values they already had.
            if (Program.TransmisionSettings.SportTypeId == (int)TransmisionSettings.Sports.Football)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    // Names under 15 characters fit on one line; a name of exactly 15 characters
                    // goes through the split branch.
                    if (Name.Length < firstLineMaxLength)
                    {
                        NameFirstLine = Name;
                        NameSecondLine = "";
                    }
                    else
                    {
                        // LastIndexOf searches only the first 15 characters. For "Tigers of
                        // Northfield" the last space there is at index 9, giving "Tigers of" and
                        // "Northfield"; skipLength 1 drops the space itself.
                        int splitIndex = Name.Substring(0, firstLineMaxLength).LastIndexOf(' ');
                        int skipLength = 1;
                        // With no space, the cut falls at character 15 and nothing is skipped. A
                        // 17-letter word splits into 15 and 2 letters, and a 15-letter word leaves
                        // the second line empty.
                        if (splitIndex == -1)
                        {
                            splitIndex = firstLineMaxLength;
                            skipLength = 0;
                        }
                        NameFirstLine = Name.Substring(0, splitIndex);
                        NameSecondLine = Name.Substring(splitIndex + skipLength);
                    }
                }
            }
        }

        public void ParsePlayers(IEnumerable<XElement> players)
        {
            // The list is replaced before parsing, so an element that makes the Player constructor
            // throw leaves Players holding only the elements read before it.
            this.Players = new List<Player>();
            foreach (XElement player in players)
            {
                this.Players.Add(new Player(player));
            }
        }

    }

    public class TeamColor
    {
        public Color Color { get; set; }
        public string Name { get; set; }

        public TeamColor()
        {
        }
    }

    public static class TeamColorList
    {
        /// <summary>
        /// A new list is built on every call, so callers may change it freely. Each supported sport
        /// yields ten colors; volleyball uses its own shades and order, and any other sport throws
        /// NotImplementedException.
        /// </summary>
        public static List<TeamColor> GetColors()
        {
            List<TeamColor> colors = new List<TeamColor>();
            switch (Program.TransmisionSettings.SportTypeId)
            {
                case (int)TransmisionSettings.Sports.Hockey: colors.Add(new TeamColor() { Color = Color.FromArgb(255, 211, 0, 0), Name = "cervena" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 255, 255), Name = "bila" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 0, 0, 0), Name = "cerna" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 170, 13, 172), Name = "fialova" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 129, 68, 2), Name = "hneda" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 15, 94, 192), Name = "modra" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 120, 0), Name = "oranzova" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 250, 140, 190), Name = "ruzova" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 0, 187, 84), Name = "zelena" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 219, 1), Name = "zluta" });
                    return colors;
                case (int)TransmisionSettings.Sports.Football: colors.Add(new TeamColor() { Color = Color.FromArgb(255, 211, 0, 0), Name = "red" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 255, 255), Name = "white" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 0, 0, 0), Name = "black" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 170, 13, 172), Name = "purple" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 129, 68, 2), Name = "brown" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 15, 94, 192), Name = "blue" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 120, 0), Name = "orange" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 250, 140, 190), Name = "pink" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 0, 187, 84), Name = "green" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 219, 1), Name = "yellow" });
                    return colors;
                case (int)TransmisionSettings.Sports.Handball: colors.Add(new TeamColor() { Color = Color.FromArgb(255, 211, 0, 0), Name = "cervena" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 255, 255), Name = "bila" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 0, 0, 0), Name = "cerna" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 170, 13, 172), Name = "fialova" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 129, 68, 2), Name = "hneda" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 15, 94, 192), Name = "modra" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 120, 0), Name = "oranzova" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 250, 140, 190), Name = "ruzova" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 0, 187, 84), Name = "zelena" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 219, 1), Name = "zluta" });
                    return colors;
                case (int)TransmisionSettings.Sports.Volleyball: colors.Add(new TeamColor() { Color = Color.FromArgb(255, 205, 0, 0), Name = "red" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 255, 255, 255), Name = "white" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, 0, 0, 0), Name = "black" });
                    // FromArgb(255, ...) forces full opacity on the color parsed from the HTML hex
                    // string.
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, ColorTranslator.FromHtml("#1a7f09")), Name = "green" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, ColorTranslator.FromHtml("#164586")), Name = "blue" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, ColorTranslator.FromHtml("#e2d00a")), Name = "yellow" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, ColorTranslator.FromHtml("#fc7700")), Name = "orange" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, ColorTranslator.FromHtml("#894000")), Name = "brown" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, ColorTranslator.FromHtml("#6c07b2")), Name = "purple" });
                    colors.Add(new TeamColor() { Color = Color.FromArgb(255, ColorTranslator.FromHtml("#f30a8d")), Name = "pink" });
                    return colors;
                default: throw new NotImplementedException();
            }
        }
    }

    /// <summary>
    /// Tracks where the team's logo file lives locally and caches the Image opened from it. Both
    /// loaders assign a new file name and clear the cache, so the next GetLocalLogoImage call opens
    /// the new file.
    /// </summary>
    public class TeamLogo
    {
        public Image LocalLogoImage;
        public DateTime TimeStamp { get; set; }
        public string LogoUrl { get; set; }
        private string LocalFileName { get; set; }

        public void LoadLogoFromUrl(string url, bool isHomeTeam)
        {
            this.LogoUrl = url;
            WebClient wc = new WebClient();
            
            Assembly ass = Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(ass.Location);
            string version = fvi.FileVersion;
            // The request identifies itself with the product name and the executing assembly's
            // file version.
            wc.Headers["User-Agent"] = "BRIRIVEL.Encoder.Produkce/" + version.ToString();

            // The extension comes from the path part only, so a query string never reaches the
            // local file name. new Uri throws for a relative or malformed address.
            string ext = Path.GetExtension(new Uri(url).AbsolutePath); // přípona z cesty adresy, bez dotazu
            // Addresses without a query get a tick-count parameter, so each download uses a
            // distinct URL; addresses that already have a query are left as they are.
            if (!url.Contains("?"))
                url = url + "?v=" + DateTime.Now.Ticks.ToString();
            TimeStamp = DateTime.Now;
            // The file name goes down to the second, so two loads for the same side within one
            // second target the same file, and DownloadFile overwrites it. The name is set before
            // downloading, so it still holds the new path if the download throws.
            this.LocalFileName = System.Windows.Forms.Application.StartupPath + "\\Logo\\" + (isHomeTeam ? "Home" : "Away") + "-" + TimeStamp.ToString("yyyyMMdd-HHmmss") + ext;
            using (wc)
                wc.DownloadFile(url, this.LocalFileName);
            LocalLogoImage = null;
        }

        public string GetLocalLogoPath()
        {
            return LocalFileName;
        }

        public Image GetLocalLogoImage()
        {
            if (LocalFileName == null)
                return null;

            // Image.FromFile is called once per file name; later calls return the cached Image
            // until a loader clears it.
            if (this.LocalLogoImage == null)
                this.LocalLogoImage = Image.FromFile(LocalFileName);
            return this.LocalLogoImage;
        }

        /// <summary>
        /// Only the name is cleared. GetLocalLogoImage then returns null, because it checks the
        /// name before the cache.
        /// </summary>
        public void ResetLocalFileName()
        {
            this.LocalFileName = null;
        }

        public void LoadLogoFromLocalImage(string file, bool isHomeTeam)
        {
            TimeStamp = DateTime.Now;
            var fi = new FileInfo(file);
            string ext = fi.Extension;
            this.LocalFileName = System.Windows.Forms.Application.StartupPath + "\\Logo\\" + (isHomeTeam ? "Home" : "Away") + "-" + TimeStamp.ToString("yyyyMMdd-HHmmss") + ext;
            // With overwrite set to true, an existing file of the same timestamped name is
            // replaced instead of causing an exception.
            File.Copy(file, LocalFileName, true);
            LocalLogoImage = null;
        }

        public TeamLogo()
        {
        }
    }
}
