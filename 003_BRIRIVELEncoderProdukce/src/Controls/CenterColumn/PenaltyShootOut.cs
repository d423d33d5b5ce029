/*
 * Runs the penalty shoot-out panel using the shared Program.ShootoutList and team settings. Setup
 * either shows the start-team buttons, when no kick is recorded, or prepares actualExecutor with a
 * blank Shootout for the side whose turn is next. Each completed kick from actualExecutor is
 * appended and saved. The history list and score are then redrawn and the turn flips. The
 * isHomeTeam field carries the turn between Setup, the start buttons and each kick, while
 * chooseExecutor1 overlays the history while a kicker is picked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
    public partial class PenaltyShootOut : UserControl
    {
        private string TabTitle = "Penaltovy rozstrel";
        /// <summary>
        /// Side of the next kick. Setup, the start buttons and each completed kick overwrite it.
        /// </summary>
        private bool isHomeTeam = true;

        public PenaltyShootOut()
        {
            InitializeComponent();

            actualExecutor.ShootoutChange += ActualExecutor_ShootoutChange;
            actualExecutor.ExecutorChange += ActualExecutor_ExecutorChange;
            chooseExecutor1.ExecutorChange += ChooseExecutor1_ExecutorChange;

            // Because of this subscription, the control shows itself only while the current
            // period's phase is a penalty shoot-out.
            Program.UserInterfaceControler.NewPeriod += ActionController_NewPeriod;
        }

        #region -- EVENTS --
        private void ActionController_NewPeriod(object sender, Classes.Controller.UserInterface.EventArg.NewPeriodEventArgs e)
        {
            Visible = e.Phase.IsPenaltyShootOut;
        }

        /// <summary>
        /// A kicker was picked in the overlay, so it is handed to actualExecutor and the overlay is
        /// closed.
        /// </summary>
        private void ChooseExecutor1_ExecutorChange(object sender, Executor.ShootoutEventArgs e)
        {
            actualExecutor.Setup(e.Shootout);
            chooseExecutor1.Visible = false;
        }

        /// <summary>
        /// BringToFront is needed because the chooser shares its location with LabelListTitle and
        /// FlpShootouts and would otherwise be hidden behind them.
        /// </summary>
        private void ActualExecutor_ExecutorChange(object sender, Executor.ShootoutEventArgs e)
        {
            chooseExecutor1.Visible = true;
            chooseExecutor1.BringToFront();
            chooseExecutor1.Setup(e.Shootout);
        }

        private void ActualExecutor_ShootoutChange(object sender, Executor.ShootoutEventArgs e)
        {
            LabelTitle.Text = TabTitle;
            ButtonStartingHome.Visible = false;
            ButtonStartingAway.Visible = false;

            ShootOutsHome.Visible = true;
            ShootOutsAway.Visible = true;
            chooseExecutor1.Visible = false;

            // The record is added before the count, score and list below are read, so all of them
            // include this kick.
            Program.ShootoutList.AddRecord(e.Shootout);
            GroupBoxInfo.Text = Program.ShootoutList.GetData().Count == 0 ? "Na exekuci jde" : "Průběžný stav";
            Program.ShootoutList.Save();
            RenderShootouts(true);
            RenderShootoutScore();
            ShootOutsHome.Setup();
            ShootOutsAway.Setup();

            // Sport type 10 never gets the overlay. Otherwise it shows only for a scored kick with
            // a known executor. The title is the running tally, e.g. 3 home and 2 away successes
            // give "3:2".
            if (Program.TransmisionSettings.SportTypeId != 10)
            {
                if (e.Shootout.Success && e.Shootout.Executor != null)
                {
                    var homeGoalscount = Program.ShootoutList.GetData().Where(p => p.IsHomeTeam == true && p.Success == true).Count();
                    var awayGoalscount = Program.ShootoutList.GetData().Where(p => p.IsHomeTeam == false && p.Success == true).Count();
                    var title = string.Format("{0}:{1}", homeGoalscount, awayGoalscount);
                    Program.OverlayGraphics.ShowShootOutGoalOverlay(e.Shootout,  title);
                }
            }

            // Kicks alternate strictly: the turn flips after every recorded kick, and
            // actualExecutor gets a blank Shootout for the other side.
            isHomeTeam = !isHomeTeam;
            var afterShootout = new Classes.Action.Shootout()
            {
                IsHomeTeam = isHomeTeam
            };
            actualExecutor.Setup(afterShootout);
        }

        /// <summary>
        /// Raised by a history row after an edit. That record is already in the list, so it is only
        /// saved and redrawn, and the turn is not changed.
        /// </summary>
        private void OneExecutor_ShootoutChange(object sender, Executor.ShootoutEventArgs e)
        {
            Program.ShootoutList.Save();
            RenderShootouts(true);
            RenderShootoutScore();
            ShootOutsHome.Setup();
            ShootOutsAway.Setup();
        }
        #endregion

        #region -- RENDERING --
        /// <summary>
        /// Rows are rebuilt from a reversed copy, so the newest kick is on top. disableChanges
        /// locks each row; only the edit button passes false.
        /// </summary>
        public void RenderShootouts(bool disableChanges)
        {
            var data = new System.Collections.Generic.List<Classes.Action.Shootout>();
            foreach (Classes.Action.Shootout p in Program.ShootoutList.GetData())
            {
                data.Add(p);
            }
            data.Reverse();

            // Disposing a child removes it from its parent's Controls, which is what lets this
            // loop end.
            while (FlpShootouts.Controls.Count > 0)
                FlpShootouts.Controls[0].Dispose();
            foreach (Classes.Action.Shootout p in data)
            {
                var exe = new Executor()
                {
                    Margin = new Padding(0, 0, 2, 2)
                };
                exe.Setup(p, disableChanges);
                exe.ShootoutChange += OneExecutor_ShootoutChange;
                FlpShootouts.Controls.Add(exe);
            }
        }

        /// <summary>
        /// Counts successful kicks per side. The target text boxes start hidden in the designer.
        /// </summary>
        private void RenderShootoutScore()
        {
            var homeGoalscount = Program.ShootoutList.GetData().Where(p => p.IsHomeTeam == true && p.Success == true).Count();
            var awayGoalscount = Program.ShootoutList.GetData().Where(p => p.IsHomeTeam == false && p.Success == true).Count();
            TextBoxShootoutHome.Text = homeGoalscount.ToString();
            TextBoxShootoutAway.Text = awayGoalscount.ToString();
        }

        #endregion
        public void Setup()
        {
            if (Program.ShootoutList.GetData().Count == 0)
                LabelTitle.Text = TabTitle + " - vyberte začínající tým";
            else
                LabelTitle.Text = TabTitle;

            LabelHomeName.Text = Program.TransmisionSettings.HomeTeam.Name;
            LabelAwayName.Text = Program.TransmisionSettings.AwayTeam.Name;

            ButtonStartingHome.Text = "DOM: " + Program.TransmisionSettings.HomeTeam.ShortName;
            ButtonStartingAway.Text = "HOS: " + Program.TransmisionSettings.AwayTeam.ShortName;

            // With an empty list the user must first pick the starting side, so the buttons show
            // and the execution group stays hidden.
            ButtonStartingHome.Visible = Program.ShootoutList.GetData().Count == 0;
            ButtonStartingAway.Visible = Program.ShootoutList.GetData().Count == 0;

            ShootOutsHome.Visible = Program.ShootoutList.GetData().Count != 0;
            ShootOutsAway.Visible = Program.ShootoutList.GetData().Count != 0;

            GroupBoxInfo.Text = Program.ShootoutList.GetData().Count == 0 
                ? "Na exekuci jde"
                : "Průběžný stav";

            if (Program.ShootoutList.GetData().Count != 0)
            {
                ShootOutsHome.Setup();
                ShootOutsAway.Setup();
            }

            PictureBoxHome.Image = Program.TransmisionSettings.HomeTeam.Logo.GetLocalLogoImage();
            PictureBoxAway.Image = Program.TransmisionSettings.AwayTeam.Logo.GetLocalLogoImage();

            GroupBoxExecution.Visible = Program.ShootoutList.GetData().Count != 0;
            // The next side is the opposite of the last recorded kick, e.g. if the away side
            // kicked last, home kicks next.
            if (Program.ShootoutList.GetData().Count != 0)
                isHomeTeam = !Program.ShootoutList.GetData().Last().IsHomeTeam;
            if (Program.ShootoutList.GetData().Count != 0)
            {
                var nextExec = new Classes.Action.Shootout()
                {
                    IsHomeTeam = isHomeTeam
                };
                actualExecutor.Setup(nextExec);
            }
            RenderShootouts(true);
            RenderShootoutScore();
        }

        /// <summary>
        /// Picking the first kicker's side reveals the execution group, primed for that side.
        /// </summary>
        private void ButtonStartingHome_Click(object sender, EventArgs e)
        {
            isHomeTeam = true;
            GroupBoxExecution.Visible = true;
            var nextExec = new Classes.Action.Shootout()
            {
                IsHomeTeam = isHomeTeam
            };
            actualExecutor.Setup(nextExec);
        }

        private void ButtonStartingAway_Click(object sender, EventArgs e)
        {
            isHomeTeam = false;
            GroupBoxExecution.Visible = true;
            var nextExec = new Classes.Action.Shootout()
            {
                IsHomeTeam = isHomeTeam
            };
            actualExecutor.Setup(nextExec);
        }

        /// <summary>
        /// Makes history rows editable until the next redraw, which locks them again.
        /// </summary>
        private void ButtonEditActions_Click(object sender, EventArgs e)
        {
            RenderShootouts(false);
        }
    }
}
