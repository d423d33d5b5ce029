/*
 * Edit panel for one substitution from the overview. The two player buttons open the shared player
 * chooser, and PlayerChosen stores the pick in local fields, so nothing touches the substitution
 * until Save. Save then pushes player or cancellation changes through the user interface
 * controller and writes both the substitution list and the players.
 */
using System;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Controls.Component.Action;
using BRIRIVEL.Encoder.Produkce.Controls.Components.EditAction.Base;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditAlternation
{
    /// <summary>
    /// Úprava jednoho střídání v místě přehledu: hráči, herní čas, fáze a zda je střídání zrušené
    /// </summary>
    public partial class EditAlternation : EditActionBase<Alternation, SingleAlternation>
    {
        private Player outgoing;
        private Player incoming;
        /// <summary>
        /// Remembers which button opened the chooser, so PlayerChosen knows whether the pick
        /// replaces the outgoing or the incoming player.
        /// </summary>
        private ActionPlayerType choosing;

        public EditAlternation()
        {
            InitializeComponent();
        }

        protected override void SetupDetails(Alternation alternation)
        {
            outgoing = alternation.Outgoing;
            incoming = alternation.Incoming;
            ButtonOutgoing.Text = outgoing == null ? "" : outgoing.GetDisplayName();
            ButtonIncoming.Text = incoming == null ? "" : incoming.GetDisplayName();
            CheckBoxDisabled.Checked = alternation.Deleted;
        }

        private void ButtonOutgoing_Click(object sender, EventArgs e)
        {
            choosing = ActionPlayerType.Outgoing;
            ShowPlayers();
        }

        private void ButtonIncoming_Click(object sender, EventArgs e)
        {
            choosing = ActionPlayerType.Incoming;
            ShowPlayers();
        }

        protected override void PlayerChosen(Player player)
        {
            if (choosing == ActionPlayerType.Outgoing)
            {
                outgoing = player;
                ButtonOutgoing.Text = player.GetDisplayName();
            }
            else
            {
                incoming = player;
                ButtonIncoming.Text = player.GetDisplayName();
            }
        }

        protected override void Save()
        {
            if (outgoing != DataItem.Outgoing || incoming != DataItem.Incoming)
            {
                // Runs while DataItem still holds the old players, so the controller undoes the
                // original substitution before the new players are set; it is skipped when the
                // substitution is already cancelled.
                if (!DataItem.Deleted)
                    Program.UserInterfaceControler.EnableDisabledAlternation(DataItem, true); // původní hráči zpět
                DataItem.Outgoing = outgoing;
                DataItem.Incoming = incoming;
                DataItem.Deleted = CheckBoxDisabled.Checked;
                Program.UserInterfaceControler.ChangeAlternation(DataItem);
            }
            else if (DataItem.Deleted != CheckBoxDisabled.Checked)
            {
                // Only the cancellation state changed, so the players stay and the controller
                // cancels or restores the substitution to match the box.
                DataItem.Deleted = CheckBoxDisabled.Checked;
                Program.UserInterfaceControler.EnableDisabledAlternation(DataItem, DataItem.Deleted);
            }
            // Both lists are saved even when nothing changed.
            Program.AlternationList.Save();
            Player.DAL.SavePlayers();
        }
    }
}
