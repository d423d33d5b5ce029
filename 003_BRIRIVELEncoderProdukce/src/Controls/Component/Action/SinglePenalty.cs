/*
 * Row for one penalty: the player, the long penalty description and, where the sport uses penalty
 * types, the remaining state.
 */
using System.Drawing;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    /// <summary>
    /// Jeden řádek přehledu trestů: čas, fáze, tým, hráč, trest a kolik z něj zbývá
    /// </summary>
    public partial class SinglePenalty : SingleAction<Penalty>
    {
        public SinglePenalty()
        {
            InitializeComponent();
        }

        protected override Color GetBackgroundColor(Penalty action)
        {
            return action.GetBackgroundColor();
        }

        protected override void SetupDetails(Penalty action)
        {
            // An unassigned penalty shows an empty player name.
            LabelPlayer.Text = action.Player == null ? "" : action.Player.GetDisplayName();
            LabelType.Text = action.GetPenaltyLongDesctiption();
            // Sports with no allowed penalty types leave the state label empty instead of calling
            // GetPenaltyState.
            LabelState.Text = Program.GameSettings.AllowedPenaltyTypes.Count > 0 ? action.GetPenaltyState() : "";
        }
    }
}
