/*
 * Fills a penalty overlay for the Hazena sport from a Penalty action. First it sets a card image
 * from the card type. Then it fills the text fields in a layout chosen by
 * Program.TransmisionSettings.SportLeagueId. Nearly every element name is switched by
 * Program.IsGtZipTemplate, with a ".Text" or ".Source" suffix for animated packages.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using System;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml.OverlayGraphic.Hazena
{
    public static class Penalty
    {
        public static void FillOverlay(Guid layer, BRIRIVEL.Encoder.Produkce.Classes.Action.Penalty gamePenalty)
        {
            string teamLogo = gamePenalty.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();
            string teamName = gamePenalty.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Name : Program.TransmisionSettings.AwayTeam.Name;

            // No card image is set for CardType.None or any unlisted value, so the template's own
            // Card content stays as it is.
            switch (gamePenalty.CardType)
            {
                case CardType.None:
                    break;
                case CardType.YellowCard:
                    Display.SetXamlImage(layer, Program.GraphicSettings.YellowCardImage, Program.IsGtZipTemplate ? "Card.Source" : "Card");
                    break;
                case CardType.RedCard:
                    Display.SetXamlImage(layer, Program.GraphicSettings.RedCardImage, Program.IsGtZipTemplate ? "Card.Source" : "Card");
                    break;
                case CardType.BlueCard:
                    Display.SetXamlImage(layer, Program.GraphicSettings.BlueCardImage, Program.IsGtZipTemplate ? "Card.Source" : "Card");
                    break;
                default:
                    break;
            }

            // The two listed league ids each get their own field layout, and every other id uses
            // the default layout.
            switch (Program.TransmisionSettings.SportLeagueId)
            {
                case 1347:
                    Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), Program.IsGtZipTemplate ? "PlayerName.Text" : "PlayerName");
                    // When the number is 0, PlayerNumber is not written at all, so it keeps
                    // whatever the template or an earlier fill left there.
                    if (gamePenalty.Player.Number != 0)
                        Display.SetXamlText(layer, gamePenalty.Player.Number.ToString(), Program.IsGtZipTemplate ? "PlayerNumber.Text" : "PlayerNumber");
                    // In this layout the combined penalty-and-card English text goes into Info,
                    // and no team logo is set.
                    Display.SetXamlText(layer, gamePenalty.GetPenaltyAndCardEnglishText(), Program.IsGtZipTemplate ? "Info.Text" : "Info");
                    break;
                case 1331:
                    Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), Program.IsGtZipTemplate ? "PlayerName.Text" : "PlayerName");
                    if (gamePenalty.Player.Number != 0)
                        Display.SetXamlText(layer, gamePenalty.Player.Number.ToString(), Program.IsGtZipTemplate ? "PlayerNumber.Text" : "PlayerNumber");
                    // Unlike the previous case, an animated template receives this text in
                    // TextLine1.Text, while a plain one still uses Info.
                    Display.SetXamlText(layer, gamePenalty.GetPenaltyAndCardEnglishText(), Program.IsGtZipTemplate ? "TextLine1.Text" : "Info");
                    // The logo target here is "TeamLogo.Source" for both template kinds.
                    Display.SetXamlImage(layer, teamLogo, "TeamLogo.Source");
                    break;
                default:
                    // The default layout puts the penalty text, four spaces and the full team name
                    // on one line.
                    Display.SetXamlText(layer, gamePenalty.GetPenaltyTextForGraphics() + "    " + teamName, Program.IsGtZipTemplate? "TextLine1.Text" : "TextLine1");
                    Display.SetXamlText(layer, gamePenalty.Player.GetFullName(), Program.IsGtZipTemplate ? "PlayerName.Text" : "PlayerName");
                    Display.SetXamlImage(layer,teamLogo, Program.IsGtZipTemplate ? "TeamLogo.Source" : "TeamLogo");
                    if (gamePenalty.Player.Number != 0)
                        Display.SetXamlText(layer, gamePenalty.Player.Number.ToString(), Program.IsGtZipTemplate ? "PlayerNumber.Text" : "PlayerNumber");
                    break;
            }
        }
    }
}
