/*
 * Bottom-row control with one button that starts and stops recording through Classes.vMix.Dal, and
 * that polls recording status once a second while it runs. A click flips the shared
 * Program.IsRecording flag and sets the button text from the Recording resource strings. It then
 * either starts recording and the timer, or stops the timer and then the recording. Each timer
 * tick reads the "CheckRecording" API result, which sets the background colour and the
 * elapsed-time label.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace BRIRIVEL.Encoder.Produkce.Controls.BottomRow
{
    public class Recording : UserControl
    {

        private Button ButtonRecording;
        private Timer TimerCheckRecording;
        private Label LabelRecordingTime;
        private ResourceManager ControlRM = new ResourceManager("BRIRIVEL.Encoder.Produkce.Properties.Recording", typeof(Forms.SingleForm).Assembly);
        private System.ComponentModel.IContainer components = null;

        public Recording()
        {
            InitializeComponent();
            // The time label stays hidden until a tick reports that recording is in progress.
            LabelRecordingTime.Visible = false;

            TranslateMe();
        }

        private void TranslateMe()
        {
            ButtonRecording.Text = ControlRM.GetString("ButtonRecording.Start");
        }

        private void ButtonStartRecording_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when stopping, and answering No returns before any state
            // changes.
            if (Program.IsRecording)
                if (MessageBox.Show(
                    ControlRM.GetString("MessageBoxStopRecording.Text"),
                    ControlRM.GetString("MessageBoxStopRecording.Caption"),
                    MessageBoxButtons.YesNo) == DialogResult.No) return;

            Program.IsRecording = !Program.IsRecording;
            RenderRecordingButtonState();

            if (Program.IsRecording)
            {
                // LightBlue lasts only until the first tick about a second later, which recolours
                // the control green, pink or red.
                BackColor = System.Drawing.Color.LightBlue;
                Classes.vMix.Dal.StartRecording();
                TimerCheckRecording.Start();
            }
            else
            {
                // Stopping the timer keeps later ticks from recolouring the control after it is
                // reset to the system colour.
                TimerCheckRecording.Stop();
                Classes.vMix.Dal.StopRecording();
                BackColor = System.Drawing.SystemColors.Control;
                LabelRecordingTime.Visible = false;
            }
        }

        private void RenderRecordingButtonState()
        {
            ButtonRecording.Text = Program.IsRecording
                ? ControlRM.GetString("ButtonRecording.Stop")
                : ControlRM.GetString("ButtonRecording.Start");
        }

        private void TimerCheckRecording_Tick(object sender, EventArgs e)
        {
            var api = Classes.vMix.Dal.ReadApi("CheckRecording");
            // A null API result paints the control red.
            if (api == null) BackColor = System.Drawing.Color.Red;
            else
            {
                BackColor = api.IsRecording ? System.Drawing.Color.LightGreen : System.Drawing.Color.LightPink;

                if (api.IsRecording)
                {
                    // The duration is taken as seconds, for example 3725 is shown as 01:02:05.
                    LabelRecordingTime.Text = TimeSpan.FromSeconds(api.RecordingDuration).ToString();
                }
            }
            // The label shows only when the API answered and reports recording, so a null result
            // or a stop hides it.
            LabelRecordingTime.Visible = (api != null && api.IsRecording);
        }

        /// <summary>
        /// The container holds the check timer, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ButtonRecording = new Button();
            TimerCheckRecording = new Timer(components);
            LabelRecordingTime = new Label();
            SuspendLayout();
            // 
            // ButtonRecording
            // 
            ButtonRecording.BackgroundImageLayout = ImageLayout.None;
            ButtonRecording.Image = Properties.Resources.Record32;
            ButtonRecording.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            ButtonRecording.Location = new System.Drawing.Point(80, 0);
            ButtonRecording.Margin = new Padding(0);
            ButtonRecording.Name = "ButtonRecording";
            ButtonRecording.Size = new System.Drawing.Size(100, 40);
            ButtonRecording.TabIndex = 85;
            ButtonRecording.TabStop = false;
            ButtonRecording.Text = "Spustit záznam";
            ButtonRecording.TextImageRelation = TextImageRelation.ImageBeforeText;
            ButtonRecording.UseVisualStyleBackColor = true;
            ButtonRecording.Click += new EventHandler(ButtonStartRecording_Click);
            // 
            // TimerCheckRecording
            // 
            TimerCheckRecording.Interval = 1000;
            TimerCheckRecording.Tick += new EventHandler(TimerCheckRecording_Tick);
            // 
            // LabelRecordingTime
            // 
            LabelRecordingTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            LabelRecordingTime.Location = new System.Drawing.Point(0, 0);
            LabelRecordingTime.Name = "LabelRecordingTime";
            LabelRecordingTime.Size = new System.Drawing.Size(77, 40);
            LabelRecordingTime.TabIndex = 86;
            LabelRecordingTime.Text = "LabelRecordingTime";
            LabelRecordingTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Recording
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(LabelRecordingTime);
            Controls.Add(ButtonRecording);
            Name = "Recording";
            Size = new System.Drawing.Size(180, 40);
            ResumeLayout(false);
        }
    }

}
