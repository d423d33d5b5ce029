/*
 * Reads the league list from Config\Data\SportLeague.xml under the application's startup folder
 * into League objects. Each League element under the root supplies an id, a sport type id, its
 * text and two web-content flags. A missing file returns an empty list instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;

namespace BRIRIVEL.Encoder.Produkce.Classes.Offline
{
    public class League
    {
        public int Id { get; set; }
        public int SportId { get; set; }
        public string Value { get; set; }

        public bool WebContentCZ { get; set; }

        public bool WebContentPL { get; set; }
    }

    public static class Load
    {
       public static List<League> GetLeagues()
        {
            var leagues = new List<League>();

            var file = Application.StartupPath + @"\Config\Data\SportLeague.xml";
            if (!File.Exists(file)) return leagues; 

            var document = XDocument.Load(file);

            foreach (var element in document.Root.Elements("League"))
            {
                // An empty attribute counts as false, and && then skips the conversion. Otherwise
                // the lowercased text goes to Convert.ToBoolean, so "True" gives true and text
                // that is not true or false throws FormatException. If the attribute is missing,
                // .Value on null throws.
                var contentCZ = element.Attribute("WebContentCZ").Value != "" && Convert.ToBoolean(element.Attribute("WebContentCZ").Value.ToLower());
                var contentPL = element.Attribute("WebContentPL").Value != "" && Convert.ToBoolean(element.Attribute("WebContentPL").Value.ToLower());
                // Value takes the element's whole text content, including the text of any child
                // elements.
                var sportLeague = new League
                {
                    Id = element.Attribute("Id").Value.ToInteger(),
                    SportId = element.Attribute("SportTypeId").Value.ToInteger(),
                    Value = element.Value,
                    WebContentCZ = contentCZ,
                    WebContentPL = contentPL
                };
                leagues.Add(sportLeague);
            }

            return leagues;

        }
    }
}
