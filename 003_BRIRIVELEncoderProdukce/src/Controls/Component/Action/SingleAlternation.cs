/*
 * Row for one substitution: arrows mark the incoming and outgoing player, and a cancelled
 * substitution shows "Zrušeno" in the state label.
 */
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    /// <summary>
    /// Jeden řádek přehledu střídání: čas, fáze, tým, přicházející a odcházející hráč
    /// </summary>
    public partial class SingleAlternation : SingleAction<Alternation>
    {
        public SingleAlternation()
        {
            InitializeComponent();
        }

        protected override void SetupDetails(Alternation action)
        {
            // A missing player still shows its arrow, with empty text after it.
            LabelIncoming.Text = "▲ " + (action.Incoming == null ? "" : action.Incoming.GetDisplayName());
            LabelOutgoing.Text = "▼ " + (action.Outgoing == null ? "" : action.Outgoing.GetDisplayName());
            LabelState.Text = action.Deleted ? "Zrušeno" : "";
        }
    }
}
