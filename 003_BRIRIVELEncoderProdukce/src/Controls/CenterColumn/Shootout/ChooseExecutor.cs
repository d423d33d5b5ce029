/*
 * Player chooser for a penalty shootout kick: it shows the kicking team's players, stores the
 * chosen player as the kick's executor and raises ExecutorChange.
 */
using System;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.Shootout
{
    /// <summary>
    /// Výběr exekutora penalty z hráčů týmu, který jde na řadu
    /// </summary>
    public class ChooseExecutor : SelectGoaler
    {
        private Classes.Action.Shootout shootout;

        public event EventHandler<Executor.ShootoutEventArgs> ExecutorChange;

        public void Setup(Classes.Action.Shootout shootout)
        {
            this.shootout = shootout;
            // Setup must run before a player is chosen, because PlayerSelected writes into this
            // shootout.
            Setup(shootout.IsHomeTeam);
        }

        protected override void PlayerSelected(Player player)
        {
            shootout.Executor = player;
            ExecutorChange?.Invoke(this, new Executor.ShootoutEventArgs { Shootout = shootout });
        }
    }
}
