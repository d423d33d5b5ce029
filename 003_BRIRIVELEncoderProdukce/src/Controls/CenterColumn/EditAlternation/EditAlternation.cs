using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Controls.Component.Action;
using BRIRIVEL.Encoder.Produkce.Controls.Components.EditAction.Base;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn.EditAlternation
{
    /// <summary>
    /// Úprava jednoho střídání v místě přehledu: hráči, herní čas, fáze a zda je střídání zrušené
    /// </summary>
    public partial class EditAlternation : UserControl
    {
        private Player outgoing;
        private Player incoming;
        private ActionPlayerType choosing;

        public event EventHandler ClosingEditAction;

        /// <summary>
        /// Upravované střídání
        /// </summary>
        public Alternation DataItem { get; set; }

        /// <summary>
        /// Řádek upravovaného střídání nad úpravou
        /// </summary>
        public SingleAlternation SingeActionUc { get; set; }

        public string Title
        {
            get { return LabelTitle.Text; }
            set { LabelTitle.Text = value; }
        }

        public EditAlternation()
        {
            InitializeComponent();
        }

        public void Setup(Alternation alternation)
        {
            DataItem = alternation;
            outgoing = alternation.Outgoing;
            incoming = alternation.Incoming;
            ButtonOutgoing.Text = outgoing == null ? "" : outgoing.GetDisplayName();
            ButtonIncoming.Text = incoming == null ? "" : incoming.GetDisplayName();
            NumericMinutes.Value = (int)alternation.GameTime.TotalMinutes;
            NumericSeconds.Value = alternation.GameTime.Seconds;
            ComboBoxPhase.Items.Clear();
            ComboBoxPhase.Items.AddRange(PhaseList.GetPhases().ToArray());
            ComboBoxPhase.SelectedItem = alternation.Phase;
            CheckBoxDisabled.Checked = alternation.Deleted;

            if (SingeActionUc == null)
            {
                SingeActionUc = new SingleAlternation { Location = new Point(0, 32), Width = Width, Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
                Controls.Add(SingeActionUc);
            }
            SingeActionUc.Setup(alternation);
            FlpPlayers.Hide();
        }

        private void ButtonOutgoing_Click(object sender, EventArgs e)
        {
            ShowPlayers(ActionPlayerType.Outgoing);
        }

        private void ButtonIncoming_Click(object sender, EventArgs e)
        {
            ShowPlayers(ActionPlayerType.Incoming);
        }

        private void ShowPlayers(ActionPlayerType actionPlayerType)
        {
            choosing = actionPlayerType;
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
            Player player = ((ActionPerson)sender).Player;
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
            FlpPlayers.Hide();
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            DataItem.GameTime = new TimeSpan(0, (int)NumericMinutes.Value, (int)NumericSeconds.Value);
            DataItem.Phase = (Phase)ComboBoxPhase.SelectedItem;
            if (outgoing != DataItem.Outgoing || incoming != DataItem.Incoming)
            {
                if (!DataItem.Deleted)
                    Program.UserInterfaceControler.EnableDisabledAlternation(DataItem, true); // původní hráči zpět
                DataItem.Outgoing = outgoing;
                DataItem.Incoming = incoming;
                DataItem.Deleted = CheckBoxDisabled.Checked;
                Program.UserInterfaceControler.ChangeAlternation(DataItem);
            }
            else if (DataItem.Deleted != CheckBoxDisabled.Checked)
            {
                DataItem.Deleted = CheckBoxDisabled.Checked;
                Program.UserInterfaceControler.EnableDisabledAlternation(DataItem, DataItem.Deleted);
            }
            Program.AlternationList.Save();
            Player.DAL.SavePlayers();
            ClosingEditAction?.Invoke(this, EventArgs.Empty);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            ClosingEditAction?.Invoke(this, EventArgs.Empty);
        }
    }
}
