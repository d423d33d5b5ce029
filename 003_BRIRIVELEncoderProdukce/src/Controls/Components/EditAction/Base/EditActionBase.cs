using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Controls.CenterColumn;
using BRIRIVEL.Encoder.Produkce.Controls.Component.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.Components.EditAction.Base
{
    /// <summary>
    /// Úprava jedné akce v místě přehledu: herní čas, fáze, výběr hráče z týmu (ActionPerson) a řádek akce nad úpravou;
    /// hráče a druh akce doplní potomek (EditPenalty, EditAlternation)
    /// </summary>
    public abstract partial class EditActionBase<T, TRow> : UserControl
        where T : Classes.Action.Action<T>
        where TRow : SingleAction<T>, new()
    {
        public event EventHandler ClosingEditAction;

        /// <summary>
        /// Upravovaná akce
        /// </summary>
        public T DataItem { get; set; }

        /// <summary>
        /// Řádek upravované akce nad úpravou
        /// </summary>
        public TRow SingeActionUc { get; set; }

        public string Title
        {
            get { return LabelTitle.Text; }
            set { LabelTitle.Text = value; }
        }

        /// <summary>
        /// InitializeComponent must run before Setup or Title touch the designer controls.
        /// </summary>
        protected EditActionBase()
        {
            InitializeComponent();
        }

        public void Setup(T action)
        {
            // DataItem is the action that ShowPlayers reads for the team and ButtonSave_Click
            // writes back into.
            DataItem = action;
            SetupDetails(action);
            // NumericMinutes allows 0 to 120, so a game time of more than 120 whole minutes throws
            // when assigned here.
            NumericMinutes.Value = (int)action.GameTime.TotalMinutes;
            NumericSeconds.Value = action.GameTime.Seconds;
            ComboBoxPhase.Items.Clear();
            ComboBoxPhase.Items.AddRange(PhaseList.GetPhases().ToArray());
            ComboBoxPhase.SelectedItem = action.Phase;

            // The row is created once and reused by later Setup calls; y 32 puts it just below the
            // 30 px title.
            if (SingeActionUc == null)
            {
                SingeActionUc = new TRow { Location = new Point(0, 32), Width = Width, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
                Controls.Add(SingeActionUc);
            }
            SingeActionUc.Setup(action);
            // Hiding the player list on every Setup keeps a list opened for the previous action
            // from staying visible.
            FlpPlayers.Hide();
        }

        /// <summary>
        /// Hráči a druh akce do úpravy
        /// </summary>
        protected abstract void SetupDetails(T action);

        /// <summary>
        /// Hráči týmu akce k výběru přes úpravu; vybraný jde do PlayerChosen
        /// </summary>
        protected void ShowPlayers()
        {
            Team team = DataItem.IsHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            FlpPlayers.Show();
            FlpPlayers.BringToFront();
            // Disposing a child removes it from the panel, so index 0 moves on and the loop ends;
            // Clear() alone would not dispose the old buttons.
            while (FlpPlayers.Controls.Count > 0)
                FlpPlayers.Controls[0].Dispose();
            foreach (Player teamPlayer in team.GetPlayerListForAction())
            {
                ActionPerson person = new ActionPerson { Player = teamPlayer, ColorizeButton = true };
                person.Click += Person_Click;
                FlpPlayers.Controls.Add(person);
            }
        }

        private void Person_Click(object sender, EventArgs e)
        {
            PlayerChosen(((ActionPerson)sender).Player);
            FlpPlayers.Hide();
        }

        protected abstract void PlayerChosen(Player player);

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            // Minutes above 59 carry into hours, so 90 min 5 s becomes 1:30:05.
            DataItem.GameTime = new TimeSpan(0, (int)NumericMinutes.Value, (int)NumericSeconds.Value);
            DataItem.Phase = (Phase)ComboBoxPhase.SelectedItem;
            Save();
            // Raised only after Save; Cancel raises the same event and writes nothing.
            ClosingEditAction?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Zbytek úpravy do akce a uložení seznamu
        /// </summary>
        protected abstract void Save();

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            ClosingEditAction?.Invoke(this, EventArgs.Empty);
        }
    }
}
