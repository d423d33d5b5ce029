/*
 * Loads an event graphic into vMix for alternations, goals, shootout goals and penalties, fills it
 * according to Program.TransmisionSettings.SportTypeId, puts it on an overlay channel and raises
 * OverlayGraphicsChange with a name and the layer Guid. Each Show method keeps the same order:
 * load the layer through Program.GraphicSettings or Display.LoadXaml, fill its fields, choose
 * channel 3, or 1 when vMix has only one overlay channel, call Display.ShowXaml, then raise the
 * event. The filling must come after loading because the Guid comes from the load.
 */
using System;
using System.Threading;

using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.Xaml
{
    /// <summary>
    /// Carries a fixed label such as "Goal" or "Penalty" and the Guid of the vMix input that was
    /// put on screen.
    /// </summary>
    public class OverlayGraphicsEventArgs : EventArgs
    {
        public string Name { get; set; }
        public Guid Key { get; set; }
    }

    public class OverlayGraphics
    {
        public event EventHandler<OverlayGraphicsEventArgs> OverlayGraphicsChange;
        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe between the
        /// check and the call cannot lead to invoking null. The sender is always passed as null, so
        /// listeners cannot use it to reach this instance.
        /// </summary>
        public void OnOverlayGraphicsChange(OverlayGraphicsEventArgs e)
        {
            EventHandler<OverlayGraphicsEventArgs> handler = OverlayGraphicsChange;
            if (handler != null)
                handler(null, e);
        }

        public event EventHandler<EventArgs> OverlayGraphicsShown;
        public void OnOverlayGraphicsShown(EventArgs e)
        {
            EventHandler<EventArgs> handler = OverlayGraphicsShown;
            if (handler != null)
                handler(null, e);
        }

        public event EventHandler<EventArgs> OverlayGraphicsFinished;
        public void OnOverlayGraphicsFinished(EventArgs e)
        {
            EventHandler<EventArgs> handler = OverlayGraphicsFinished;
            if (handler != null)
                handler(null, e);
        }

        /// <summary>
        /// Only football is filled here. Any other sport throws NotImplementedException after the
        /// template has already been loaded, so the layer is never shown.
        /// </summary>
        public void ShowAlternationOverlay(Alternation alternation)
        {
            Guid layer = Program.GraphicSettings.LoadAlternation();

            switch (Program.TransmisionSettings.SportTypeId)
            {
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Fotbal:
                    OverlayGraphic.Fotbal.Alternation.FillOverlay(layer, alternation);
                    break;
                default:
                    throw new NotImplementedException();
            }

            // Channel 3 is the default. Channel 1 is used when vMix reports a single overlay
            // channel, so the graphic still appears on that setup.
            int overlayNumber = 3;
            if (Program.VmixApi.HasOnlyOneOverlayChannel())
                overlayNumber = 1;

            Display.ShowXaml(layer, overlayNumber);

            OnOverlayGraphicsChange(new OverlayGraphicsEventArgs() { Name = "Alternation", Key = layer });
        }

        /// <summary>
        /// A shootout goal reuses the general goal template from LoadGoal and fills it through the
        /// football goal filler, using the shootout and the score text.
        /// </summary>
        public void ShowShootOutGoalOverlay(Shootout shootOut, string shootoutScore)
        {
            Guid layer = Program.GraphicSettings.LoadGoal();

            switch (Program.TransmisionSettings.SportTypeId)
            {
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Fotbal:
                    OverlayGraphic.Fotbal.Goal.FillOverlay(layer, shootOut, shootoutScore);
                    break;
                default:
                    throw new NotImplementedException();
            }

            int overlayNumber = 3;
            if (Program.VmixApi.HasOnlyOneOverlayChannel())
                overlayNumber = 1;

            Display.ShowXaml(layer, overlayNumber);

            OnOverlayGraphicsChange(new OverlayGraphicsEventArgs() { Name = "ShootOutGoal", Key = layer });
        }


        /// <summary>
        /// Separate home and away templates are used only when both files are configured; if either
        /// is missing, the shared goal template is loaded. For tennis, volleyball or any sport type
        /// not listed, the loaded layer is shown without being filled.
        /// </summary>
        public void ShowGoalOverlay(Goal gameAction)
        {
            bool IsHome = gameAction.IsHomeTeam;

            System.Guid layer = System.Guid.Empty;
                //načtu overlay do proměnné

            if (Program.GraphicSettings.GoalHomeXamlFile != null && Program.GraphicSettings.GoalAwayXamlFile != null)
            {
                if (IsHome)
                    layer = Program.GraphicSettings.LoadGoalHome();
                else
                    layer = Program.GraphicSettings.LoadGoalAway();
            }
            else
            {
                layer = Program.GraphicSettings.LoadGoal();
            }
                

            //podle druhu sportu vyplním správnou šablonu
            switch (Program.TransmisionSettings.SportTypeId)
            {
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Fotbal:
                    OverlayGraphic.Fotbal.Goal.FillOverlay(layer, gameAction);
                    break;
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Hazena:
                    OverlayGraphic.Hazena.Goal.FillOverlay(layer, gameAction);
                    break;
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Florbal:
                    OverlayGraphic.Florbal.Goal.FillOverlay(layer, gameAction);
                    break;
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Hokej:
                    OverlayGraphic.Hokej.Goal.FillOverlay(layer, gameAction);
                    break;
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Futsal:
                    OverlayGraphic.Futsal.Goal.FillOverlay(layer, gameAction);
                    // The calling thread is held for half a second between filling the futsal
                    // fields and showing the overlay.
                    Thread.Sleep(500);
                    break;

                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Tenis:
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Volejbal:
                    break;
            }

            //zobrazím overlay
            int overlayNumber = 3;
            if (Program.VmixApi.HasOnlyOneOverlayChannel())
                overlayNumber = 1;

            Display.ShowXaml(layer, overlayNumber);



            OnOverlayGraphicsChange(new OverlayGraphicsEventArgs() { Name = "Goal", Key = layer });
        }

        /// <summary>
        /// The layer is chosen in this order: the home/away pair when both are set, then the futsal
        /// card template when a gtzip template is in use, otherwise the shared penalty template.
        /// </summary>
        public void ShowPenaltyOverlay(Penalty gamePenalty)
        {
            bool IsHome = gamePenalty.IsHomeTeam;
            Player player = gamePenalty.Player;

            System.Guid layer = System.Guid.Empty;//načtu overlay do proměnné

            if (Program.GraphicSettings.PenaltyHomeXamlFile != null && Program.GraphicSettings.PenaltyAwayXamlFile != null)
            {
                if (IsHome)
                    layer = Program.GraphicSettings.LoadPenaltyHome();
                else
                    layer = Program.GraphicSettings.LoadPenaltyAway();
            }
            else
            {
                if (Program.TransmisionSettings.SportTypeId == (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Futsal && Program.IsGtZipTemplate == true)
                {
                    string penaltyFileName = Program.GraphicSettings.PenaltyXamlFile;
                    // The file is switched by plain, case-sensitive text replacement. For a red
                    // card to the away team, "...\Home\yellowcard.gtzip" becomes
                    // "...\Away\redcard.gtzip", while a path spelled differently stays unchanged.
                    if (gamePenalty.CardType == Action.Type.CardType.RedCard)
                        penaltyFileName = penaltyFileName.Replace("yellowcard.gtzip", "redcard.gtzip");

                    if(!gamePenalty.IsHomeTeam)
                        penaltyFileName = penaltyFileName.Replace(@"\Home\", @"\Away\");

                    // Display.LoadXaml puts the startup folder in front of this path, and it
                    // throws if the template cannot be found after loading.
                    layer = Display.LoadXaml(penaltyFileName);
                }
                else
                    layer = Program.GraphicSettings.LoadPenalty();
            }

            // An empty Guid means no template was loaded, and the method stops before sending any
            // fill or show request.
            if (layer == Guid.Empty)
            {
                throw new NotImplementedException();
            }

            //podle druhu sportu vyplním správnou šablonu
            switch (Program.TransmisionSettings.SportTypeId)
            {
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Fotbal:
                    OverlayGraphic.Fotbal.Penalty.FillOverlay(layer, gamePenalty);
                    break;

                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Hazena:
                    OverlayGraphic.Hazena.Penalty.FillOverlay(layer, gamePenalty);
                    break;

                // Florbal is filled here directly rather than through a filler class, with the
                // logo of the penalised player's team and the player's name in upper case.
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Florbal:
                    string logoPath = gamePenalty.IsHomeTeam ? Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoPath() : Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoPath();

                    Display.SetXamlImage(layer, logoPath, "PlayerOutLogo");
                    Display.SetXamlText(layer, player.GetFullName().ToUpper(), "PlayerOutName");
                    // The format m\:ss gives unpadded minutes and two-digit seconds: 65 seconds
                    // shows as "1:05". Any hours part is not shown.
                    Display.SetXamlText(layer, gamePenalty.GetTimeTotal().ToString(@"m\:ss"), "PlayerOutTime");

                    switch (gamePenalty.PenaltyType)
                    {
                        case Action.Type.PenaltyType.Penalty2:
                            Display.SetXamlText(layer, "VYLOUČENÍ - 2 MINUTY", "PlayerOutPenalty");
                            break;
                        case Action.Type.PenaltyType.Penalty22:
                            // %2B is an already-encoded "+". SetXamlText unescapes and re-escapes
                            // it, so the graphic shows "2 + 2" rather than the literal "%2B".
                            Display.SetXamlText(layer, "VYLOUČENÍ - 2 %2B 2 MINUTY", "PlayerOutPenalty");
                            break;
                        case Action.Type.PenaltyType.Penalty5:
                            Display.SetXamlText(layer, "VYLOUČENÍ - 5 MINUT", "PlayerOutPenalty");
                            break;
                        // A penalty type not listed here leaves PlayerOutPenalty with whatever the
                        // template already held.
                        case Action.Type.PenaltyType.Penalty10:
                            Display.SetXamlText(layer, "VYLOUČENÍ - 10 MINUT", "PlayerOutPenalty");
                            break;
                    }
                    break;

                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Hokej:
                    OverlayGraphic.Hokej.Penalty.FillOverlay(layer, gamePenalty);
                    break;

                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Futsal:
                    OverlayGraphic.Futsal.Penalty.FillOverlay(layer, gamePenalty);
                    Thread.Sleep(500);
                    break;

                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Tenis:
                case (int)BRIRIVEL.Core.Entities.Models.Sport.SportTypeEnum.Volejbal:
                    break;
            }

            //zobrazím overlay
            int overlayNumber = 3;
            if (Program.VmixApi.HasOnlyOneOverlayChannel())
                overlayNumber = 1;

            // The overlay is shown even for sports whose switch case filled nothing, so tennis and
            // volleyball display the template as loaded.
            Display.ShowXaml(layer, overlayNumber);

            OnOverlayGraphicsChange(new OverlayGraphicsEventArgs() { Name = "Penalty", Key = layer });
        }

    }
}
