/*
 * Holds the graphics package of a transmission: template file paths, image paths, caption texts
 * and display switches. All of them are plain settable properties with no defaults, so anything a
 * sport's configuration leaves unset stays null or false. The Load methods hand one template path
 * to Display.LoadXaml and return the key it produces, and the caller keeps that key to change or
 * remove the template later. Two keys live here as shared state: ScoreTemplateGuid for the score
 * template, and BasketbalStatisticTemplateGuid for the statistics template, which
 * LoadAltavelStatInfoLine must set before SetBasketbalStatisticText writes into it.
 */
using System;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Xaml;

namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    /// <summary>
    /// Grafický balíček přenosu: šablony a obrázky, které pro sport a soutěž nastaví Configure.DoIt(),
    /// a načtení šablon do vMixu.
    /// </summary>
    public class GraphicSettings
    {
        // šablony (cesty vůči složce aplikace)
        public string AlternationXamlFile { get; set; }
        public string CoachXamlFile { get; set; }
        public string CommentatorXamlFile { get; set; }
        public string FutsalFoulsXamlFile { get; set; }
        public string GameBreakAltavelStatsXamlFile { get; set; }
        public string GameBreakXamlFile { get; set; }
        public string GameEndAltavelStatsXamlFile { get; set; }
        public string GameEndXamlFile { get; set; }
        public string GameStartXamlFile { get; set; }
        public string GoalAwayXamlFile { get; set; }
        public string GoalHomeXamlFile { get; set; }
        public string GoalXamlFile { get; set; }
        public string InjectageXamlFile { get; set; }
        public string LowerScoreXamlFile { get; set; }
        public string OnBoardListAwayXamlFile { get; set; }
        public string OnBoardListHomeXamlFile { get; set; }
        public string OnBoardListXamlFile { get; set; }
        public string PenaltyAwayXamlFile { get; set; }
        public string PenaltyHomeXamlFile { get; set; }
        public string PenaltyXamlFile { get; set; }
        public string RefereeXamlFile { get; set; }
        public string ScoreXamlFile { get; set; }
        public string ShootOutXamFile { get; set; }
        public string StartLineUpAwayXamlFile { get; set; }
        public string StartLineUpHomeXamlFile { get; set; }
        public string StartLineUpXamlFile { get; set; }
        public string TimeoutXamlFile { get; set; }
        public string TitleXamlFile { get; set; }
        public string TwoCommentatorsXamlFile { get; set; }

        // obrázky a texty
        public string AddedTimeImage { get; set; }
        public string AttackTimeBackgroundImageFile { get; set; }
        public string AttackTimeColorNormal { get; set; }
        public string AttackTimeColorWarning { get; set; }
        public string BasketbalAwayTimeoutImage { get; set; }
        public string BasketbalHomeTimeoutImage { get; set; }
        public string BlueCardImage { get; set; }
        public string BreakBackgroundImage { get; set; }
        public string BreakTitle { get; set; }
        public string EmptyGoalAwayImage { get; set; }
        public string EmptyGoalHomeImage { get; set; }
        public string EvenDetail { get; set; }
        public string EventName { get; set; }
        public string FaulAwayImageFile { get; set; }
        public string FaulHomeImageFile { get; set; }
        public string FaulImageFile { get; set; }
        public string FillingAwayImage { get; set; }
        public string FillingHomeImage { get; set; }
        public string FillingImage { get; set; }
        public string FixedLeagueName { get; set; }
        public string FotbalLineUpBench { get; set; }
        public string ImageServeInScoreboard { get; set; }
        public string LeagueLogo { get; set; }
        public string MatchType { get; set; }
        public string PowerPlayImageFile { get; set; }
        public string RedCardImage { get; set; }
        public string ScoreDownBackgroundImage { get; set; }
        public string ScoreSetsBackgroundImage { get; set; }
        public string YellowCardImage { get; set; }
        public string YellowRedCardImage { get; set; }

        // přepínače grafiky
        public bool AllowedTimeoutInBasketbal { get; set; }
        public bool BreakBackgroundImageDisabled { get; set; }
        public bool HasCardsInBreak { get; set; }
        public bool HasFinishedSetsInScoreboard { get; set; }
        public bool HasGoalersInBreak { get; set; }
        public bool HasTeamLogosInScoreboard { get; set; }
        public bool LeagueLogoDisabled { get; set; }
        public bool MainPartnerLogoDisabled { get; set; }
        public bool ScoreUseTwoBasketbalNameLines { get; set; }
        public bool ShowGraphicsButtonInCenterColumn { get; set; }
        public bool ShowTeamButtonInCenterColumn { get; set; }

        // klíče šablon načtených ve vMixu
        public Guid BasketbalStatisticTemplateGuid { get; set; }
        /// <summary>
        /// Null until the score template is loaded, and null again after RemoveScore;
        /// LoadAltavelStatBackground reads its Value, so the score template must be loaded first.
        /// </summary>
        public Guid? ScoreTemplateGuid { get; set; }

        /// <summary>
        /// Each call loads a new instance of the template and returns its key; nothing is stored
        /// here, so the caller must keep the key.
        /// </summary>
        public Guid LoadGoal() { return Display.LoadXaml(GoalXamlFile); }
        public Guid LoadGoalHome() { return Display.LoadXaml(GoalHomeXamlFile); }
        public Guid LoadGoalAway() { return Display.LoadXaml(GoalAwayXamlFile); }
        public Guid LoadPenalty() { return Display.LoadXaml(PenaltyXamlFile); }
        public Guid LoadPenaltyHome() { return Display.LoadXaml(PenaltyHomeXamlFile); }
        public Guid LoadPenaltyAway() { return Display.LoadXaml(PenaltyAwayXamlFile); }
        public Guid LoadAlternation() { return Display.LoadXaml(AlternationXamlFile); }

        // statistiky basketbalu: tabulka, samostatný řádek, nebo řádek v šabloně skóre
        public Guid? LoadAltavelStatDetails() { return Display.LoadXaml(GameBreakAltavelStatsXamlFile); }

        public Guid? LoadAltavelStatInfoLine(int dataType)
        {
            // dataType 6 loads the statistics details template, and any other value loads the
            // title template, e.g. dataType 2 gives a title template instance. The key is stored
            // so that SetBasketbalStatisticText knows where to write.
            BasketbalStatisticTemplateGuid = dataType == 6 ? LoadAltavelStatDetails().Value : Display.LoadXaml(TitleXamlFile);
            return BasketbalStatisticTemplateGuid;
        }

        public void LoadAltavelStatBackground(int dataType)
        {
            // Writes the statistics background picture, taken from Graphics\Basketbal under the
            // application folder, into the StatisticBackground element of the score template.
            Display.SetXamlImage(ScoreTemplateGuid.Value, Application.StartupPath + @"\Graphics\Basketbal\StatisticBackground.png", "StatisticBackground");
        }

        public void SetBasketbalStatisticText(int dataType, string line1, string line2)
        {
            // Element names get a ".Text" suffix when Program.IsGtZipTemplate is set, so line1
            // goes to "StatisticName.Text" instead of "StatisticName".
            string suffix = Program.IsGtZipTemplate ? ".Text" : "";
            // Both lines go to the template whose key the last LoadAltavelStatInfoLine call
            // stored; if none has run, the key is Guid.Empty.
            Display.SetXamlText(BasketbalStatisticTemplateGuid, line1, "StatisticName" + suffix);
            Display.SetXamlText(BasketbalStatisticTemplateGuid, line2, "StatisticData" + suffix);
        }

        public void RemoveScore()
        {
            // Without a loaded score template there is nothing to remove; clearing the key
            // afterwards makes a repeated call return here.
            if (!ScoreTemplateGuid.HasValue)
                return;
            Display.RemoveXaml(ScoreTemplateGuid.Value);
            ScoreTemplateGuid = null;
        }
    }
}
