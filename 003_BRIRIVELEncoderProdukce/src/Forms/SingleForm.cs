/*
 * Main window: it puts the status bar in the bottom row, titles the window with both team names
 * and sets up the penalty, substitution and shootout panels.
 */
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Forms
{
    /// <summary>
    /// Hlavní okno obsluhy během přenosu: spodní řádek a prostřední sloupec.
    /// </summary>
    public partial class SingleForm : Form
    {
        public SingleForm()
        {
            this.InitializeComponent();
            this.PanelBottomRow.Controls.Add(new BRIRIVEL.Encoder.Produkce.Controls.BottomRow.StatusBar { Dock = DockStyle.Fill });
            this.Text = "BRIRIVEL Encoder Produkce - " + Program.TransmisionSettings.HomeTeam.Name + " : " + Program.TransmisionSettings.AwayTeam.Name;
            this.penaltyList1.Setup();
            this.alternationList1.Setup();
            this.penaltyShootOut1.Setup();
            // The shootout panel is shown only when a game phase is set and that phase is a
            // shootout.
            this.penaltyShootOut1.Visible = Program.ManualScore.GamePhase != null && Program.ManualScore.GamePhase.IsPenaltyShootOut;
        }
    }
}
