using System;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    /// <summary>
    /// Jeden řádek přehledu střídání: čas, fáze, tým, přicházející a odcházející hráč
    /// </summary>
    public partial class SingleAlternation : UserControl
    {
        private Alternation action;
        private bool editable;

        public event EventHandler<EditActionEventArgs<Alternation>> EditingAction;

        public bool Editable
        {
            get { return editable; }
            set { editable = value; ButtonEdit.Enabled = value; }
        }

        public SingleAlternation()
        {
            InitializeComponent();
        }

        public void Setup(Alternation action)
        {
            this.action = action;
            Setup();
        }

        public void Setup()
        {
            BackColor = action.GetBackgroundColor();
            LabelTime.Text = action.GetTimeDisplayValue();
            LabelPhase.Text = action.Phase.Shortcut;
            LabelTeam.Text = action.GetTeamShortcut();
            LabelIncoming.Text = "▲ " + (action.Incoming == null ? "" : action.Incoming.GetDisplayName());
            LabelOutgoing.Text = "▼ " + (action.Outgoing == null ? "" : action.Outgoing.GetDisplayName());
            LabelState.Text = action.Deleted ? "Zrušeno" : "";
            ToolTipAction.SetToolTip(this, action.GetTooltip());
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            EditingAction?.Invoke(this, new EditActionEventArgs<Alternation> { Action = action });
        }
    }
}
