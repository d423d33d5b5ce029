/*
 * Fills the card overlay for a penalty action. It first picks the card image and Czech label by
 * card type, then writes player and team details. Gtzip templates address elements with ".Source"
 * and ".Text" suffixes, while plain XAML templates use bare names. Leagues 1353 and 1364 also get
 * the card image as the background and the upper-cased label as the title. Leagues 1352 and 1357
 * use a flag-style gtzip layout.
 */
using System;

using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Fotbal
{
    public static class Penalty
    {
        public static void FillOverlay(Guid layer, Produkce.Classes.Action.Penalty gamePenalty)
        {
            string cardTypeString = "";
            // CardType.None leaves the label empty and sets no card image. The player details
            // below are still written.
            switch (gamePenalty.CardType)
            {
                case Action.Type.CardType.None:
                    break;
                case Action.Type.CardType.YellowCard:
                    cardTypeString = "Žlutá karta";
                    // The target element name depends on the template kind: "Card.Source" inside a
                    // gtzip package and "CardImage" in plain XAML. This pattern repeats for every
                    // card type.
                    if (Program.IsGtZipTemplate) Display.SetXamlImage(layer, Program.GraphicSettings.YellowCardImage, "Card.Source");
                    else Display.SetXamlImage(layer, Program.GraphicSettings.YellowCardImage, "CardImage");

                    // For leagues 1353 and 1364, the card image also replaces "Background.Source".
                    // The yellow-red case has no such override.
                    if (Program.TransmisionSettings.SportLeagueId == 1353)
                    {
                        Display.SetXamlImage(layer, Program.GraphicSettings.YellowCardImage, "Background.Source");
                    }
                    if (Program.TransmisionSettings.SportLeagueId == 1364)
                    {
                        Display.SetXamlImage(layer, Program.GraphicSettings.YellowCardImage, "Background.Source");
                    }
                    break;
                case Action.Type.CardType.RedCard:
                    cardTypeString = "Červená karta";
                    if (Program.IsGtZipTemplate) Display.SetXamlImage(layer, Program.GraphicSettings.RedCardImage, "Card.Source");
                    else Display.SetXamlImage(layer, Program.GraphicSettings.RedCardImage, "CardImage");

                    if (Program.TransmisionSettings.SportLeagueId == 1353)
                    {
                        Display.SetXamlImage(layer, Program.GraphicSettings.RedCardImage, "Background.Source");
                    }
                    if (Program.TransmisionSettings.SportLeagueId == 1364)
                    {
                        Display.SetXamlImage(layer, Program.GraphicSettings.RedCardImage, "Background.Source");
                    }
                    break;
                case Action.Type.CardType.YellowRedCard:
                    cardTypeString = "Žlutá a červená karta";
                    if (Program.IsGtZipTemplate) Display.SetXamlImage(layer, Program.GraphicSettings.YellowRedCardImage, "Card.Source");
                    else Display.SetXamlImage(layer, Program.GraphicSettings.YellowRedCardImage, "CardImage");
                    break;
            }
            // The title is written even for CardType.None, which gives an empty title text.
            if (Program.TransmisionSettings.SportLeagueId == 1353)
            {
                Display.SetXamlText(layer, cardTypeString.ToUpper(), "Title.Text");
            }
            if (Program.TransmisionSettings.SportLeagueId == 1364)
            {
                Display.SetXamlText(layer, cardTypeString.ToUpper(), "Title.Text");
            }
            // The logo, short name and full name are all chosen by the same home/away flag. Only
            // the values the chosen layout needs are used below.
            var teamLogo = gamePenalty.IsHomeTeam
                ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath()
                : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();

            var teamShortName = gamePenalty.IsHomeTeam
                ? Program.TransmisionSettings.HomeTeam.ShortName
                : Program.TransmisionSettings.AwayTeam.ShortName;

            var teamName = gamePenalty.IsHomeTeam
                ? Program.TransmisionSettings.HomeTeam.Name
                : Program.TransmisionSettings.AwayTeam.Name;


            // The gtzip flag is read from Program, where the league configuration sets it. Penalty
            // elements are therefore addressed by whichever naming that template kind uses.
            if (Program.IsGtZipTemplate)
            {
                if (Program.TransmisionSettings.SportLeagueId == 1352 || Program.TransmisionSettings.SportLeagueId == 1357 )
                {
                    Display.SetXamlImage(layer, teamLogo, "Flag.Source");
                    Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), "PlayerName.Text");
                    // Player number 0 means "no number". In this branch the number element is
                    // simply not written, so it keeps its previous text. The other layouts write
                    // an empty string instead.
                    if (gamePenalty.Player.Number != 0)
                               Display.SetXamlText(layer, gamePenalty.Player.Number.ToString(), "PlayerNumber.Text");
                    // In the flag layout the card label goes to "Info.Text" in its original case,
                    // not upper-cased.
                    Display.SetXamlText(layer, cardTypeString, "Info.Text");
                }
                 else
                {
                    // The non-flag gtzip layout shows the full team name on the first text line,
                    // with no short name or time.
                    Display.SetXamlImage(layer, teamLogo, "TeamLogo.Source");
                    Display.SetXamlText(layer, teamName, "TextLine1.Text");
                    Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), "PlayerName.Text");
                    Display.SetXamlText(layer,
                        (gamePenalty.Player.Number == 0) ? "" : gamePenalty.Player.Number.ToString(),
                        "PlayerNumber.Text");
                }
            }
            else
            {
                // Name and number are written twice, under names with and without the ".Text"
                // suffix, so templates using either naming receive them.
                Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), "PlayerName.Text");
                Display.SetXamlText(layer, (gamePenalty.Player.Number == 0) ? "" : gamePenalty.Player.Number.ToString(), "PlayerNumber.Text");
                Display.SetXamlImage(layer, teamLogo, "TeamLogo");
                Display.SetXamlText(layer, teamShortName, "TeamShortcut");
                Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), "PlayerName");
                Display.SetXamlText(layer, (gamePenalty.Player.Number == 0) ? "" : gamePenalty.Player.Number.ToString(), "PlayerNumber");
                // Every "+" in the displayed time is replaced by its percent-encoding "%2B". For
                // example, "45+2" is sent as "45%2B2".
                Display.SetXamlText(layer, gamePenalty.GetTimeDisplayValue().Replace("+", "%2B"), "Time");
            }
        }
    }
}
