/*
 * Shows a player as a fixed-size button, with the full name as its text and the player's number
 * painted in large bold type in the left 50 pixels. When ColorizeButton is set, the back colour
 * and enabled state are chosen once, at control creation, from the game settings and the player's
 * board status, type and red card.
 */
using System.Text;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using System.Drawing;

namespace BRIRIVEL.Encoder.Produkce.Controls.CenterColumn
{
    public class ActionPerson : Button
    {
        public Player Player { get; set; }
        private string playerNumber;
        public bool ColorizeButton { get; set; }

        /// <summary>
        /// Computed on first read and then kept. A null Player or a number of 0 gives an empty
        /// string, and then OnPaint draws no number. The setter ignores its value.
        /// </summary>
        private string PlayerNumber
        {
            get
            {
                if (playerNumber == null)
                    playerNumber = Player != null && Player.Number != 0 ? Player.Number.ToString() : "";
                return playerNumber;
            }
            set { }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // The 50-pixel left padding keeps the name clear of the strip where the number is
            // drawn.
            Padding = new Padding(50, 0, 0, 0);
            Font = new Font("Arial", 12, FontStyle.Regular);
            Width = 160;
            Height = 70;
            if (ColorizeButton)
            {
                if (Program.GameSettings.EditPlayersInBench)
                {
                    BackColor = this.Player.IsOnBoard ? Color.LightGreen : Color.LightBlue;
                    if(Parent.Parent != null && Parent.Parent is SelectGoaler && !this.Player.IsOnBoard)
                    {
                        Enabled = false;
                    }
                }
                else
                    BackColor = Color.LightGreen;
                if (Player.PlayerType == PlayerType.Trainer || Player.PlayerType == PlayerType.Assistent)
                    BackColor = Color.FromArgb(64, Color.LightYellow);

                // This check runs last, so a red card overrides every earlier colour and disables
                // the button.
                if(Player.HasRedCard())
                {
                    BackColor = Color.LightPink;
                    Enabled = false;
                }
            }
            Text = Player == null ? "" : Player.GetFullName();
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            if (string.IsNullOrEmpty(PlayerNumber))
                return;
            // The number is drawn after the base paint so it appears over the button face.
            using (Font font = new Font("Arial", 25, FontStyle.Bold))
            using (StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft))
                pevent.Graphics.DrawString(PlayerNumber,
                    font,
                    Brushes.Black,
                    new Rectangle(0, 20, 50, Height - 20), format);
        }
    }
}
