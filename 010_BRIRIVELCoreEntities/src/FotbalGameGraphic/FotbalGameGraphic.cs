/*
 * Turns one imported football match record and its lineup into a display model for a match
 * graphic. Game.FillFromApi loads both sources by the same import GUID, keeps them in private
 * properties, and then calls ParseApiData. ParseApiData copies competition, venue, round and
 * kickoff, builds the two teams and the officials, and splits the lineup between the teams. Person
 * joins a first and last name for display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using static BRIRIVEL.Core.Entities.Import.Fotbal;

namespace BRIRIVEL.Core.Entities.FotbalGameGraphic
{
    [Serializable]
    public class Person
    {
        public string Jmeno { get; set; }
        public string Prijmeni { get; set; }
        /// <summary>
        /// Returns "" only when both parts are null; otherwise it joins them with a space and
        /// trims, so a null or empty surname leaves just the first name. The setter stores nothing,
        /// so this value always comes from Jmeno and Prijmeni.
        /// </summary>
        public string FullName 
        {
            get
            {
                if (Jmeno == null && Prijmeni == null)
                    return "";
                else
                {
                    string name = Jmeno + " " + Prijmeni;
                    return name.Trim();
                }
            }
            set
            {

            } 
        }

        public override string ToString()
        {
            return FullName; 
        }
    }


    public class Team
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string LogoUrl { get; set; }
        public string Shortcut { get; set; }
        public List<HracSestava> Players { get; set; }
        public Guid ClubId { get; set; }
    }

    public class Game
    {

        public DateTime Starting { get; set; }
        public string Datum { get; set; }
        public string Cas { get; set; }
        public Team Home { get; set; }
        public Team Away { get; set; }
        public string Location { get; set; }
        public string League { get; set; }
        public int Round { get; set; }
        /// <summary>
        /// A round of 0 gives an empty label; otherwise the number is followed by the suffix, for
        /// example 3 gives "3. KOLO".
        /// </summary>
        public string GetRound()
        {
            if (Round == 0)
                return "";
            else
                return Round + ". KOLO"; 
        }
        public Person HlavniRozhodci { get; set; }
        public Person AsistentRozhodci1 { get; set; }
        public Person AsistentRozhodci2 { get; set; }
        public Person Delegat { get; set; }
        public Person Var { get; set; }
        public Person AsistentVar { get; set; }
        public Person Rozhodci4 { get; set; }
        private Zapis Zapis { get; set; }
        private List<HracSestava> Sestava { get; set; }
        public void FillFromApi(Guid importSourceGuid)
        {
            var zl = new ZapisyList().ReadImport(importSourceGuid.ToString());
            // Single() throws unless the import holds exactly one match record.
            Zapis = zl.zapisy.Single();

            var sestavaList = new SestavaList().ReadImport(importSourceGuid.ToString());
            Sestava = sestavaList.polozky;
            ParseApiData();
        }

        /// <summary>
        /// Needs Zapis and Sestava to be set first, which FillFromApi does before calling it.
        /// </summary>
        private void ParseApiData()
        {
            League = Zapis.NazevSoutez;
            Location = Zapis.Hriste;
            Round = Zapis.KoloBerger;
            Starting = Zapis.DatumCasZapasu;

            Home = new Team() { Id = Zapis.DomaciTymPublishID, ClubId = Zapis.DomaciKlubPublishID, Name = Zapis.DruzstvoDomaci };
            Away = new Team() { Id = Zapis.HosteTymPublishID, ClubId = Zapis.HosteKlubPublishID, Name = Zapis.DruzstvoHoste };
            // The logo path is built from the club id, not the team id, which appears twice in the
            // path.
            Home.LogoUrl = "https://media.datastore1.fotbal.cz/media/kluby/" + Home.ClubId.ToString() + "/" + Home.ClubId.ToString() + "_crop.jpg";
            Away.LogoUrl = "https://media.datastore1.fotbal.cz/media/kluby/" + Away.ClubId.ToString() + "/" + Away.ClubId.ToString() + "_crop.jpg";

            foreach (var player in Sestava)
            {
                // Each player is updated before the lineup is split, so both team lists hold the
                // updated entries.
                player.FillOnField();
            }
            // Players are assigned by team id; an entry matching neither team ends up in neither
            // list.
            Home.Players = Sestava.Where(p => p.TymPublishID == Home.Id).ToList();
            Away.Players = Sestava.Where(p => p.TymPublishID == Away.Id).ToList();
            HlavniRozhodci = new Person() { Jmeno = Zapis.HRjmeno, Prijmeni = Zapis.HRprijmeni };
            AsistentRozhodci1 = new Person() { Jmeno = Zapis.AR1Jmeno, Prijmeni = Zapis.AR1Prijmeni };
            AsistentRozhodci2 = new Person() { Jmeno = Zapis.AR2Jmeno, Prijmeni = Zapis.AR2Prijmeni };
            Delegat = new Person() { Jmeno = Zapis.DJmeno, Prijmeni = Zapis.DPrijmeni };
            Var = new Person() { Jmeno = Zapis.VARJmeno, Prijmeni = Zapis.VARPrijmeni };
            AsistentVar = new Person() { Jmeno = Zapis.AVARJmeno, Prijmeni = Zapis.AVARPrijmeni };
            Rozhodci4 = new Person() { Jmeno = Zapis.R4Jmeno, Prijmeni = Zapis.R4Prijmeni };

            // Both strings come from Starting: Datum has a two-digit day and an unpadded month,
            // and Cas has an unpadded hour, so 9:05 prints as "9:05".
            Datum = Starting.ToString("dd.M.yyyy");
            Cas = Starting.ToString("H:mm");
        }

    }

}
