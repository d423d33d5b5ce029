/*
 * Draws five circles for one team's shootout kicks, which Setup takes from
 * ShootoutList.GetDataForDisplay; entries beyond the fifth are not drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Controls.Components
{
    /// <summary>
    /// Řada posledních pěti penalt jednoho týmu: zelená proměněná, červená neproměněná, prázdná ještě nekopnutá
    /// </summary>
    public class ShootOuts : UserControl
    {
        private List<Classes.Action.Shootout> data = new List<Classes.Action.Shootout>();

        public bool IsHomeTeam { get; set; }

        public void Setup()
        {
            data = Program.ShootoutList.GetDataForDisplay(IsHomeTeam);
            // Invalidate makes OnPaint redraw with the new data.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            for (int i = 0; i < 5; i++)
            {
                // Circles are 16 pixels wide on a 21-pixel step, so the third circle (i = 2)
                // starts at x = 42.
                Rectangle circle = new Rectangle(i * 21, 2, 16, 16);
                // Circles with no kick stay unfilled, with only the gray outline drawn.
                if (i < data.Count)
                    e.Graphics.FillEllipse(data[i].Success ? Brushes.LimeGreen : Brushes.Red, circle);
                e.Graphics.DrawEllipse(Pens.Gray, circle);
            }
        }
    }
}
