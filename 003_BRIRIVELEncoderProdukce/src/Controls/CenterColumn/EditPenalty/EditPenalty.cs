using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Controls.Component.Action;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditPenalty
{
    /// <summary>
    /// Úprava jednoho trestu v místě přehledu: hráč, herní čas, fáze, trest a karta
    /// </summary>
    public partial class EditPenalty : UserControl
    {
        private static readonly string[] PenaltyTypeNames = { "nic", "2 min", "2+2 min", "5 min", "10 min" };
        private static readonly string[] CardTypeNames = { "žádná", "žlutá", "žlutá červená", "červená", "modrá" };

        private Player player;

        public event EventHandler ClosingEditAction;

        /// <summary>
        /// Upravovaný trest
        /// </summary>
        public Penalty DataItem { get; set; }

        /// <summary>
        /// Řádek upravovaného trestu nad úpravou
        /// </summary>
        public SinglePenalty SingeActionUc { get; set; }

        public string Title
        {
            get { return LabelTitle.Text; }
            set { LabelTitle.Text = value; }
        }

        public EditPenalty()
        {
            InitializeComponent();
        }

        public void Setup(Penalty penalty)
        {
            DataItem = penalty;
            player = penalty.Player;
            ButtonPlayer.Text = player == null ? "" : player.GetDisplayName();
            NumericMinutes.Value = (int)penalty.GameTime.TotalMinutes;
            NumericSeconds.Value = penalty.GameTime.Seconds;

            ComboBoxPhase.Items.Clear();
            ComboBoxPhase.Items.AddRange(PhaseList.GetPhases().ToArray());
            ComboBoxPhase.SelectedItem = penalty.Phase;
            ComboBoxPenaltyType.Items.Clear();
            ComboBoxPenaltyType.Items.AddRange(Program.GameSettings.AllowedPenaltyTypes.Cast<object>().ToArray());
            ComboBoxPenaltyType.SelectedItem = penalty.PenaltyType;
            LabelPenaltyType.Visible = ComboBoxPenaltyType.Visible = ComboBoxPenaltyType.Items.Count > 0;
            ComboBoxCardType.Items.Clear();
            ComboBoxCardType.Items.AddRange(Program.GameSettings.AllowedCardTypes.Cast<object>().ToArray());
            ComboBoxCardType.SelectedItem = penalty.CardType;
            LabelCardType.Visible = ComboBoxCardType.Visible = ComboBoxCardType.Items.Count > 0;

            if (SingeActionUc == null)
            {
                SingeActionUc = new SinglePenalty { Location = new Point(0, 32), Width = Width, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
                Controls.Add(SingeActionUc);
            }
            SingeActionUc.Setup(penalty);
            FlpPlayers.Hide();
        }

        private void ButtonPlayer_Click(object sender, EventArgs e)
        {
            Team team = DataItem.IsHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            FlpPlayers.Show();
            FlpPlayers.BringToFront();
            FlpPlayers.Controls.Clear();
            foreach (Player teamPlayer in team.GetPlayerListForAction())
            {
                ActionPerson person = new ActionPerson { Player = teamPlayer, ColorizeButton = true };
                person.Click += Person_Click;
                FlpPlayers.Controls.Add(person);
            }
        }

        private void Person_Click(object sender, EventArgs e)
        {
            player = ((ActionPerson)sender).Player;
            ButtonPlayer.Text = player.GetDisplayName();
            FlpPlayers.Hide();
        }

        private void ComboBoxPenaltyType_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = PenaltyTypeNames[(int)e.ListItem];
        }

        private void ComboBoxCardType_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = CardTypeNames[(int)e.ListItem];
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            DataItem.Player = player;
            DataItem.GameTime = new TimeSpan(0, (int)NumericMinutes.Value, (int)NumericSeconds.Value);
            DataItem.Phase = (Phase)ComboBoxPhase.SelectedItem;
            if (ComboBoxPenaltyType.SelectedItem != null)
                DataItem.PenaltyType = (PenaltyType)ComboBoxPenaltyType.SelectedItem;
            if (ComboBoxCardType.SelectedItem != null)
                DataItem.CardType = (CardType)ComboBoxCardType.SelectedItem;
            Program.PenaltyList.Save();
            ClosingEditAction?.Invoke(this, EventArgs.Empty);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            ClosingEditAction?.Invoke(this, EventArgs.Empty);
        }
    }
}
