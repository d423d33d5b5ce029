/*
 * One shootout kick in the panel. Setup fills the team, executor and result buttons, and the
 * buttons report back through two events that carry the same shootout object. The result buttons
 * change Success on that object before raising ShootoutChange, while the executor button only asks
 * the owner to choose a player.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout
{
    /// <summary>
    /// Jedna penalta rozstřelu: tým, exekutor a zda proměnil
    /// </summary>
    public partial class Executor : UserControl
    {
        public class ShootoutEventArgs : EventArgs
        {
            public Classes.Action.Shootout Shootout { get; set; }
        }

        private Classes.Action.Shootout shootout;

        /// <summary>
        /// Penalta je proměněná nebo neproměněná
        /// </summary>
        public event EventHandler<ShootoutEventArgs> ShootoutChange;

        /// <summary>
        /// Obsluha chce vybrat exekutora
        /// </summary>
        public event EventHandler<ShootoutEventArgs> ExecutorChange;

        public Executor()
        {
            InitializeComponent();
        }

        public void Setup(Classes.Action.Shootout shootout)
        {
            Setup(shootout, false);
        }

        public void Setup(Classes.Action.Shootout shootout, bool disableChanges)
        {
            this.shootout = shootout;
            // Once the kick has a non-zero Id, the executor can no longer be changed, and only
            // then are the result buttons colored.
            bool done = shootout.Id != 0; // penalta už je v seznamu
            LabelTeam.Text = shootout.GetTeamShortcut();
            ButtonExecutor.Text = shootout.Executor == null ? "Vyberte exekutora" : shootout.Executor.GetDisplayName();
            ButtonExecutor.Enabled = !done;
            // disableChanges locks only the result buttons; the executor button depends on the Id
            // alone.
            ButtonSuccess.Enabled = !disableChanges;
            ButtonFail.Enabled = !disableChanges;
            // Green marks a scored kick and pink a missed one; a kick not yet in the list keeps
            // both buttons in the default color.
            ButtonSuccess.BackColor = done && shootout.Success ? Color.LightGreen : SystemColors.Control;
            ButtonFail.BackColor = done && !shootout.Success ? Color.LightPink : SystemColors.Control;
        }

        private void ButtonExecutor_Click(object sender, EventArgs e)
        {
            ExecutorChange?.Invoke(this, new ShootoutEventArgs { Shootout = shootout });
        }

        private void ButtonSuccess_Click(object sender, EventArgs e)
        {
            shootout.Success = true;
            ShootoutChange?.Invoke(this, new ShootoutEventArgs { Shootout = shootout });
        }

        private void ButtonFail_Click(object sender, EventArgs e)
        {
            shootout.Success = false;
            ShootoutChange?.Invoke(this, new ShootoutEventArgs { Shootout = shootout });
        }
    }
}
