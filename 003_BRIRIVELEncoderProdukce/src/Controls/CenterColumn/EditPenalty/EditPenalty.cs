/*
 * Edit panel for one penalty. The player is picked through the shared chooser, and the penalty and
 * card types come from the sport's allowed lists in Program.GameSettings. Choices stay in the
 * panel until Save copies them to the penalty and saves the penalty list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Controls.Component.Action;
using BRIRIVEL.Encoder.Produkce.Controls.Components.EditAction.Base;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditPenalty
{
    /// <summary>
    /// Úprava jednoho trestu v místě přehledu: hráč, herní čas, fáze, trest a karta
    /// </summary>
    public partial class EditPenalty : EditActionBase<Penalty, SinglePenalty>
    {
        /// <summary>
        /// Display names are indexed by the numeric value of the list item, so the value 1 shows "2
        /// min" and the value 0 shows "nic"; CardTypeNames works the same way.
        /// </summary>
        private static readonly string[] PenaltyTypeNames = { "nic", "2 min", "2+2 min", "5 min", "10 min" };
        private static readonly string[] CardTypeNames = { "žádná", "žlutá", "žlutá červená", "červená", "modrá" };

        private Player player;

        public EditPenalty()
        {
            InitializeComponent();
        }

        protected override void SetupDetails(Penalty penalty)
        {
            player = penalty.Player;
            ButtonPlayer.Text = player == null ? "" : player.GetDisplayName();
            ComboBoxPenaltyType.Items.Clear();
            ComboBoxPenaltyType.Items.AddRange(Program.GameSettings.AllowedPenaltyTypes.Cast<object>().ToArray());
            ComboBoxPenaltyType.SelectedItem = penalty.PenaltyType;
            // A sport with no allowed penalty types hides the box and its label instead of showing
            // an empty list; the card box follows the same rule.
            LabelPenaltyType.Visible = ComboBoxPenaltyType.Visible = ComboBoxPenaltyType.Items.Count > 0;
            ComboBoxCardType.Items.Clear();
            ComboBoxCardType.Items.AddRange(Program.GameSettings.AllowedCardTypes.Cast<object>().ToArray());
            ComboBoxCardType.SelectedItem = penalty.CardType;
            LabelCardType.Visible = ComboBoxCardType.Visible = ComboBoxCardType.Items.Count > 0;
        }

        private void ButtonPlayer_Click(object sender, EventArgs e)
        {
            ShowPlayers();
        }

        protected override void PlayerChosen(Player player)
        {
            this.player = player;
            ButtonPlayer.Text = player.GetDisplayName();
        }

        /// <summary>
        /// Replaces the enum's own text with the name from PenaltyTypeNames for each list entry.
        /// </summary>
        private void ComboBoxPenaltyType_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = PenaltyTypeNames[(int)e.ListItem];
        }

        private void ComboBoxCardType_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = CardTypeNames[(int)e.ListItem];
        }

        protected override void Save()
        {
            DataItem.Player = player;
            // With nothing selected, the penalty keeps its previous type; the same holds for the
            // card below.
            if (ComboBoxPenaltyType.SelectedItem != null)
                DataItem.PenaltyType = (PenaltyType)ComboBoxPenaltyType.SelectedItem;
            if (ComboBoxCardType.SelectedItem != null)
                DataItem.CardType = (CardType)ComboBoxCardType.SelectedItem;
            Program.PenaltyList.Save();
        }
    }
}
