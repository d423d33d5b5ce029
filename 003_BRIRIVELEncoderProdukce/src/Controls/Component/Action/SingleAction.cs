/*
 * Base row control for one action in the overview, generic over the action type. Setup(T) stores
 * the action, and Setup() fills the common labels and then asks the subclass for details through
 * SetupDetails. The edit button hands the stored action to the EditingAction handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.Component.Action
{
    /// <summary>
    /// Jeden řádek přehledu akcí: čas, fáze, tým a stav; podrobnosti akce doplní potomek (SinglePenalty, SingleAlternation)
    /// </summary>
    public abstract partial class SingleAction<T> : UserControl where T : Classes.Action.Action<T>
    {
        private T action;
        private bool editable;

        public event EventHandler<EditActionEventArgs<T>> EditingAction;

        public bool Editable
        {
            get { return editable; }
            // The flag and the edit button's enabled state always change together.
            set { editable = value; ButtonEdit.Enabled = value; }
        }

        protected SingleAction()
        {
            InitializeComponent();
        }

        public void Setup(T action)
        {
            this.action = action;
            Setup();
        }

        /// <summary>
        /// Redraws the row from the stored action, so a changed action can be shown again without
        /// passing it in; Setup(T) must have run first.
        /// </summary>
        public void Setup()
        {
            BackColor = GetBackgroundColor(action);
            LabelTime.Text = action.GetTimeDisplayValue();
            LabelPhase.Text = action.Phase.Shortcut;
            LabelTeam.Text = action.GetTeamShortcut();
            SetupDetails(action);
            ToolTipAction.SetToolTip(this, action.GetTooltip());
        }

        /// <summary>
        /// Barva řádku (trest má vlastní, Penalty.GetBackgroundColor)
        /// </summary>
        protected virtual Color GetBackgroundColor(T action)
        {
            return action.GetBackgroundColor();
        }

        /// <summary>
        /// Hráči, druh akce a LabelState
        /// </summary>
        protected abstract void SetupDetails(T action);

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            EditingAction?.Invoke(this, new EditActionEventArgs<T> { Action = action });
        }
    }
}
