/*
 * Recomputes the penalty state from the goal and penalty lists up to the current game time and
 * draws it into the score template. PrepareActivePelanties resets the cancel flags on every
 * started penalty. When enabled, it lets a goal against the side with more active penalties
 * release one of that side's penalties, then passes the list to RenderPenaltyToScore. Rendering
 * picks a power-play image from capped per-team counts and writes remaining times into numbered
 * text slots per team, blanking unused slots 1 and 2. Because the flags are rebuilt on every call,
 * the result depends only on the current lists and game time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRIRIVEL.Encoder.Produkce.Classes;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;

namespace BRIRIVEL.Encoder.Produkce.ActionController
{
    /// <summary>
    /// The basket region is empty; RenderPenaltyToScore serves SportTypeId 2, 4 and 6.
    /// </summary>
    public class PenaltyController
    {
        #region basket 
        #region base-methods

        #endregion
        #endregion


        #region hokej
        #region base-methods
        public void PrepareActivePelanties()
        {
            TimeSpan currentGameTime = Program.GameTime.GetTimeTotal();
            // Goals are taken only up to the current time and in time order, because each goal's
            // cancellation changes which penalties are still uncanceled for later goals.
            var goals = Program.GoalList.GetData().Where(p => !p.Deleted && (p.GetTimeTotal() <= currentGameTime)).OrderBy(p => p.GetTimeTotal());
            // Deleted penalties and Penalty10 are excluded, so they are never canceled by goals
            // nor shown on the score.
            var penalties = Program.PenaltyList.GetData().Where(p => !p.Deleted && (p.PenaltyType != PenaltyType.Penalty10)).OrderBy(p => p.GetTimeTotal());
            var actPenalties = penalties.Where(p => p.GetTimeTotal() <= currentGameTime);

            // The list is built once so the Where queries in the goal loop see the Canceled flags
            // set by earlier goals.
            List<Penalty> actPenaltiesList = new List<Penalty>();
            foreach (Penalty pen in actPenalties)
            {
                pen.Canceled = false;    //resetujeme priznak, ze je prerusena (mohlo sa to v ramci Redraw zmenit)
                pen.CancelFirstPartGameTimeTotal = null;    //resetujeme priznak, ze je prerusena
                actPenaltiesList.Add(pen);
            }
            if (Program.GameSettings.GoalCancelPowerPlay)
            {
                foreach (Goal goal in goals)
                {
                    TimeSpan goalTime = goal.GetTimeTotal();
                    // A penalty counts at goal time if it began at or before the goal and ends
                    // strictly after it. Already canceled penalties are skipped, so each goal
                    // releases at most one penalty.
                    var goalHomeTeamPenalties = actPenaltiesList.Where(p => (p.GetTimeTotal() <= goalTime) && (p.GetPenaltyEndTime() > goalTime) && (p.IsHomeTeam == true) && (p.Canceled == false));
                    var goalAwayTeamPenalties = actPenaltiesList.Where(p => (p.GetTimeTotal() <= goalTime) && (p.GetPenaltyEndTime() > goalTime) && (p.IsHomeTeam == false) && (p.Canceled == false));
                    // Only a goal by the side with fewer active penalties releases anything; equal
                    // counts leave all penalties running.
                    if ((goal.IsHomeTeam == false) && (goalHomeTeamPenalties.Count() > goalAwayTeamPenalties.Count()))
                    {
                        // Picks the earliest-starting penalty that is not Penalty5, since the list
                        // is in start-time order; a Penalty5 is never released by a goal.
                        Penalty cancelingPenalty = goalHomeTeamPenalties.Where(p => p.PenaltyType != PenaltyType.Penalty5).FirstOrDefault();
                        if (cancelingPenalty != null)
                        {
                            if (cancelingPenalty.PenaltyType == PenaltyType.Penalty22)
                            {
                                // Example: a Penalty22 from 10:00 ending 14:00. A goal at 11:00
                                // leaves 3:00 (> 2:00), so only the first part ends there. A goal
                                // at 12:30 leaves 1:30, so the whole penalty is canceled.
                                if (cancelingPenalty.GetPenaltyEndTime().Subtract(goalTime) > TimeSpan.FromMinutes(2))
                                {
                                    cancelingPenalty.CancelFirstPartGameTimeTotal = goalTime;
                                }
                                else
                                {
                                    cancelingPenalty.Canceled = true;
                                }
                            }
                            else
                            {
                                cancelingPenalty.Canceled = true;
                            }

                        }
                    }
                    else if ((goal.IsHomeTeam == true) && (goalHomeTeamPenalties.Count() < goalAwayTeamPenalties.Count()))
                    {
                        Penalty cancelingPenalty = goalAwayTeamPenalties.Where(p => p.PenaltyType != PenaltyType.Penalty5).FirstOrDefault();
                        if (cancelingPenalty != null)
                        {
                            if (cancelingPenalty.PenaltyType == PenaltyType.Penalty22)
                            {
                                if (cancelingPenalty.GetPenaltyEndTime().Subtract(goalTime) > TimeSpan.FromMinutes(2))
                                {
                                    cancelingPenalty.CancelFirstPartGameTimeTotal = goalTime;
                                }
                                else
                                {
                                    cancelingPenalty.Canceled = true;
                                }
                            }
                            else
                            {
                                cancelingPenalty.Canceled = true;
                            }

                        }
                    }
                }
            }
            RenderPenaltyToScore(actPenaltiesList);
        }

        private void RenderPenaltyToScore(List<Penalty> ActivePenalties)
        {
            // Without a score template nothing is drawn, and the cancel flags computed by the
            // caller stay unused.
            if (!Program.GraphicSettings.ScoreTemplateGuid.HasValue) return;

            int homePenaltyIndex = 0;
            int awayPenaltyIndex = 0;
            // Penalties already served by the current game time drop out here. The query is
            // deferred and re-evaluated for both counts and the loop below.
            var activePenalties = ActivePenalties.Where(p => p.Canceled == false && p.GetPenaltyEndTime() > Program.GameTime.GetTimeTotal());

            var countHomePenalty = activePenalties.Where(p => p.IsHomeTeam == true).Count();
            var countAwayPenalty = activePenalties.Where(p => p.IsHomeTeam == false).Count();

            // Counts are capped at 2 only for choosing the image; the text loop below still visits
            // every active penalty.
            if (countHomePenalty > 2) countHomePenalty = 2;
            if (countAwayPenalty > 2) countAwayPenalty = 2;

            String powerPlayImg = null;
            switch (Program.TransmisionSettings.SportTypeId)
            {
                case 2:     //hokej
                    // Example: 3 home and 1 away penalties are capped to 2 and 1, so "{0}" becomes
                    // "21" in the image path appended to the startup path.
                    powerPlayImg = System.Windows.Forms.Application.StartupPath + Program.GraphicSettings.PowerPlayImageFile.Replace("{0}",countHomePenalty.ToString() + countAwayPenalty.ToString());
                    // When neither side has a penalty, an empty path is set so the power-play
                    // image is cleared.
                    BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display.SetXamlImage(Program.GraphicSettings.ScoreTemplateGuid.Value, ((countHomePenalty == 0) && (countAwayPenalty == 0)) ? "" : powerPlayImg, Program.IsGtZipTemplate ? "PowerPlayImage.Source" : "PowerPlayImage");
                    break;
                case 4:     //fotbal
                    powerPlayImg = System.Windows.Forms.Application.StartupPath + Program.GraphicSettings.PowerPlayImageFile.Replace("{0}", countHomePenalty.ToString() + countAwayPenalty.ToString());
                    BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display.SetXamlImage(Program.GraphicSettings.ScoreTemplateGuid.Value, ((countHomePenalty == 0) && (countAwayPenalty == 0)) ? "" : powerPlayImg, Program.IsGtZipTemplate ? "PowerPlayImage.Source" : "PowerPlayBackground");
                    break;
                case 6:     //florbal
                    powerPlayImg = System.Windows.Forms.Application.StartupPath + Program.GraphicSettings.PowerPlayImageFile.Replace("{0}", countHomePenalty.ToString() + countAwayPenalty.ToString());
                    BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display.SetXamlImage(Program.GraphicSettings.ScoreTemplateGuid.Value, ((countHomePenalty == 0) && (countAwayPenalty == 0)) ? "" : powerPlayImg, Program.IsGtZipTemplate ? "PowerPlayImage.Source" : "PowerPlayBackground");
                    break;
                // Any other sport id throws before any penalty text is written.
                default:
                    throw new NotImplementedException();
            }

            // Slots are numbered per team in start-time order. A remaining time of 95 seconds is
            // written as "1:35".
            foreach (Penalty penalty in activePenalties)
            {
                if (penalty.IsHomeTeam)
                {
                    homePenaltyIndex++;
                    BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display.SetXamlText(Program.GraphicSettings.ScoreTemplateGuid.Value, penalty.GetPenaltyRemainingTime().ToString(@"m\:ss"), "Penalty" + homePenaltyIndex.ToString() + "Home" + (Program.IsGtZipTemplate ? ".Text" : ""));
                }
                else
                {
                    awayPenaltyIndex++;
                    BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display.SetXamlText(Program.GraphicSettings.ScoreTemplateGuid.Value, penalty.GetPenaltyRemainingTime().ToString(@"m\:ss"), "Penalty" + awayPenaltyIndex.ToString() + "Away" + (Program.IsGtZipTemplate ? ".Text" : ""));
                    
                }
            }

            // Slots 1 and 2 that received no penalty in this pass are blanked so stale times do
            // not remain.
            for (int t = homePenaltyIndex + 1; t < 3; t++)
            {
                BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display.SetXamlText(Program.GraphicSettings.ScoreTemplateGuid.Value, "", "Penalty" + t.ToString() + "Home" + (Program.IsGtZipTemplate ? ".Text" : ""));
            }
            for (int t = awayPenaltyIndex + 1; t < 3; t++)
            {
                BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display.SetXamlText(Program.GraphicSettings.ScoreTemplateGuid.Value, "", "Penalty" + t.ToString() + "Away" + (Program.IsGtZipTemplate ? ".Text" : ""));
            }
        }
        #endregion
        #endregion

    }
}
