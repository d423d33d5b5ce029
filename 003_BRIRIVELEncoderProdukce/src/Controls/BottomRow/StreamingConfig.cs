/*
 * Shows the server and one check box per output of the main FFMpeg process; ticking or unticking a
 * box writes straight to that output's Allowed flag.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder.Produkce.Controls.BottomRow
{
    /// <summary>
    /// Nastavení příštího vysílání (Program.FFMpegProcess): server a výstupy; obsluha výstup povolí nebo zakáže.
    /// </summary>
    public class StreamingConfig : UserControl
    {
        private Label LabelServer;
        private FlowLayoutPanel PanelStreams;

        public StreamingConfig()
        {
            InitializeComponent();

            // The designer never runs Program.Start, so Program.FFMpegProcess is not available
            // there and the runtime setup is skipped.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            LabelServer.Text = "Server: " + Program.FFMpegProcess.Server.GetServerUrl();
            foreach (var stream in Program.FFMpegProcess.Parameters.Streams)
            {
                var check = new CheckBox { AutoSize = true, Checked = stream.Allowed, Text = stream.Width + "x" + stream.Height + " " + stream.VideoBitrateKbps + " kbps" };
                // Each handler captures its own stream from the loop, so a box labelled "1280x720
                // 3000 kbps" changes only that output.
                check.CheckedChanged += (s, e) => stream.Allowed = check.Checked;
                PanelStreams.Controls.Add(check);
            }
        }

        private void InitializeComponent()
        {
            LabelServer = new Label();
            PanelStreams = new FlowLayoutPanel();
            SuspendLayout();
            // 
            // LabelServer
            // 
            LabelServer.AutoSize = true;
            LabelServer.Location = new System.Drawing.Point(3, 2);
            LabelServer.Name = "LabelServer";
            // 
            // PanelStreams
            // 
            PanelStreams.Location = new System.Drawing.Point(0, 16);
            PanelStreams.Name = "PanelStreams";
            PanelStreams.Size = new System.Drawing.Size(482, 24);
            PanelStreams.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PanelStreams.WrapContents = false;
            // 
            // StreamingConfig
            // 
            Controls.Add(LabelServer);
            Controls.Add(PanelStreams);
            Margin = new Padding(0);
            Name = "StreamingConfig";
            Size = new System.Drawing.Size(482, 40);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
