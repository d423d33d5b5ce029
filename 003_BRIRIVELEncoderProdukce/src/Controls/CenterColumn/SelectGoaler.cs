/*
 * Fills a panel with one button per player of the home or away team and passes the clicked player
 * to PlayerSelected, which is empty here, so only a subclass override acts on the choice. Each
 * Setup call disposes the old buttons and rebuilds the list.
 */
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
    /// <summary>
    /// Výběr střelce branky z hráčů týmu (ActionPerson); hráči mimo hřiště vybrat nejdou
    /// </summary>
    public partial class SelectGoaler : UserControl
    {
        public SelectGoaler()
        {
            InitializeComponent();
        }

        public void Setup(bool isHomeTeam)
        {
            Team team = isHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;
            LabelTitle.Text = "Vyberte hráče - " + team.GetShortName(isHomeTeam);
            // Disposing a control also removes it from the panel, so index 0 moves on each pass
            // until the panel is empty.
            while (FlpPlayers.Controls.Count > 0)
                FlpPlayers.Controls[0].Dispose();
            foreach (Player player in team.GetPlayerListForAction())
            {
                ActionPerson person = new ActionPerson { Player = player, ColorizeButton = true };
                person.Click += (sender, e) => PlayerSelected(((ActionPerson)sender).Player);
                FlpPlayers.Controls.Add(person);
            }
        }

        protected virtual void PlayerSelected(Player player)
        {
        }
    }
}
