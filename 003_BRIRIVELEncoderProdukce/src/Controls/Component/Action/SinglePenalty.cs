using System;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    /// <summary>
    /// Jeden řádek přehledu trestů: čas, fáze, tým, hráč, trest a kolik z něj zbývá
    /// </summary>
    public partial class SinglePenalty : UserControl
    {
        private Penalty action;
        private bool editable;

        public event EventHandler<EditActionEventArgs<Penalty>> EditingAction;

        public bool Editable
        {
            get { return editable; }
            set { editable = value; ButtonEdit.Enabled = value; }
        }

        public SinglePenalty()
        {
            InitializeComponent();
        }

        public void Setup(Penalty action)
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
            LabelPlayer.Text = action.Player == null ? "" : action.Player.GetDisplayName();
            LabelType.Text = action.GetPenaltyLongDesctiption();
            LabelState.Text = Program.GameSettings.AllowedPenaltyTypes.Count > 0 ? action.GetPenaltyState() : "";
            ToolTipAction.SetToolTip(this, action.GetTooltip());
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            EditingAction?.Invoke(this, new EditActionEventArgs<Penalty> { Action = action });
        }
    }
}
