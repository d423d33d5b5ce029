/*
 * Reads handball match CSV text, checks that the first line is the exact expected column header,
 * and turns each later line into a Game, writing progress and error messages straight into the
 * current HTTP response. A header mismatch returns null rather than an empty list, so callers must
 * check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PRIVALOR.Tools;

namespace BRIRIVEL.Core.Entities.Import.Hazena
{
    public class FileCSV
    {

        /// <summary>
        /// Resolved against the current HTTP request when the object is constructed, so creating a
        /// FileCSV outside a web request context fails.
        /// </summary>
        public   string ImportedFile = System.Web.HttpContext.Current.Server.MapPath("/Import/HandBall/competitionMatchGames.csv");

        /// <summary>
        /// Obsolete with error set to true, so any call to this method is a compile error;
        /// ParseString is the usable entry point.
        /// </summary>
        [Obsolete("", true)]
        public List<Game> ParseFile(string filePath)
        {
            List<Game> games = new List<Game>();
            string[] csvContent = System.IO.File.ReadAllLines(ImportedFile);

            // [0] je definice sloupecku
            System.Web.HttpContext.Current.Response.Write("Soubor obsahuje " + csvContent.Count().ToString() + " radku<br>");
            if (csvContent[0] != "Soutěž,Část,Kolo,Číslo,Datum,Domácí,Hosté,Místo,Výsledek,Stav,")
            {
                System.Web.HttpContext.Current.Response.Write("CHYBA: Prvni radek neobsahuje definici sloupcu");
                return null;
            }
            else
            {
                System.Web.HttpContext.Current.Response.Write("1 radek je spravna definice hlavicky<br>");
                for (int i = 1; i < csvContent.Count(); i++)
                {
                    games.Add(new Game(csvContent[i]));
                }
                return games;
            }
        }

        public List<Game> ParseString(string content)
        {
            List<Game> games = new List<Game>();

            // Carriage returns are stripped first, so the split below effectively breaks on line
            // feeds only and Windows line endings leave no stray characters at row ends.
            content = content.Replace("\r", "");

            string[] csvContent = content.Split(System.Environment.NewLine.ToCharArray());
            System.Web.HttpContext.Current.Response.Write("Soubor obsahuje " + csvContent.Count().ToString() + " radku, posledni ignoruji<br>");
            if (csvContent[0] != "Soutěž,Část,Kolo,Číslo,Datum,Pořádající klub,Domácí,Hosté,Místo,Výsledek,Stav,")
            {
                System.Web.HttpContext.Current.Response.Write("CHYBA: Prvni radek neobsahuje SPRAVNOU definici sloupcu");
                return null;
            }
            else
            {
                System.Web.HttpContext.Current.Response.Write("1 radek je spravna definice hlavicky<br>");
                // Starts at 1 to skip the header and stops before the last piece, the empty one a
                // trailing newline leaves: "H\nA\nB\n" splits into four pieces and yields two
                // games. Empty input gives one empty piece and fails the header check.
                for (int i = 1; i < csvContent.Count() - 1; i++)
                {
                    games.Add(new Game(csvContent[i]));
                }
                return games;
            }
        }
    }
}
