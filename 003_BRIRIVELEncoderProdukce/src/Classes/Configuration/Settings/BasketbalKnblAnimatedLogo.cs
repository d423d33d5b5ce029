/*
 * Alternates an image in the score template between two logo files. ConfigureUsage must run first:
 * it builds both paths from the startup folder and sets Enabled only when the zip template is
 * used, the league id is 4 and both files exist. Each SwitchLogo call then shows the other logo,
 * with ShowingSecond tracking which one is on screen.
 */
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;

namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration.Settings
{
    public  class BasketbalKnblAnimatedLogo
    {

        public string FirstLogo { get; set; }

        public string SecondLogo { get; set; }

        public bool Enabled { get; set; }

        public bool ShowingSecond { get; set; }

        public string TemplateObject { get; set; }

        private string FirstLogoPath { get; set; }

        private string SecondLogoPath { get; set; }


        public void ConfigureUsage()
        {
            if (!Program.IsGtZipTemplate)
                return;
            if (Program.TransmisionSettings.SportLeagueId != 4)
                return;
            // The path is plain string concatenation with no separator added.
            FirstLogoPath = System.Windows.Forms.Application.StartupPath + FirstLogo;
            if (!System.IO.File.Exists(FirstLogoPath))
                return;
            SecondLogoPath = System.Windows.Forms.Application.StartupPath + SecondLogo;
            if (!System.IO.File.Exists(SecondLogoPath))
                return;
            Enabled = true;
           
        }


        public void SwitchLogo()
        {
            if (!Enabled)
                return;
            if (!Program.GraphicSettings.ScoreTemplateGuid.HasValue)
                return;
            // ShowingSecond starts false, so the first call displays SecondLogo.
            if(ShowingSecond)
            {
                Display.SetXamlImage(Program.GraphicSettings.ScoreTemplateGuid.Value, FirstLogoPath, TemplateObject);
            }
            else
            {
                Display.SetXamlImage(Program.GraphicSettings.ScoreTemplateGuid.Value, SecondLogoPath, TemplateObject);
            }

            // The flag flips only after an image was set, so an early return leaves it unchanged.
            ShowingSecond = !ShowingSecond;


        }

    }
}
