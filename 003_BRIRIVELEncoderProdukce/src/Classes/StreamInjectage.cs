using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace BRIRIVEL.Encoder.Produkce.Classes
{
    /// <summary>
    /// Injektáže: smyčka log partnerů v overlay 4 vMixu během vysílání (element StreamInjectage v Config\Settings.xml).
    /// Smyčka začne Start sekund po spuštění, každé logo se ukáže v čase Starting od začátku smyčky na DisplayTime sekund
    /// a po Duration sekundách začne smyčka znovu.
    /// </summary>
    public class StreamInjectage
    {
        public int Start { get; set; }
        public double DisplayTime { get; set; }
        public double Duration { get; set; }
        public List<StreamInjectageItem> Items { get; set; }

        public StreamInjectage(XElement injectage)
        {
            Start = (int)injectage.Attribute("Start");
            DisplayTime = (double)injectage.Attribute("DisplayTime");
            Duration = (double)injectage.Attribute("Duration");
            Items = injectage.Elements("Item").Select(i => new StreamInjectageItem
            {
                FileName = (string)i.Attribute("FileName"),
                Starting = (double)i.Attribute("Starting"),
                IsRightSide = (bool?)i.Attribute("IsRightSide") ?? false
            }).ToList();
        }
    }

    /// <summary>
    /// Jedno logo injektáže (soubor Injectage\FileName).
    /// </summary>
    public class StreamInjectageItem
    {
        public string FileName { get; set; }
        public double Starting { get; set; }
        public bool IsRightSide { get; set; }
        public DateTime ImageShown { get; set; }
        public DateTime ImageHidden { get; set; }
    }
}
