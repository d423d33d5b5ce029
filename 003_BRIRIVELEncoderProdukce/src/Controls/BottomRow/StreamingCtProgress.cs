/*
 * Shows a one-line live status of an FFmpeg process: statistics from its progress events,
 * buffer-full warnings, process memory, time since streaming started and the reconnect count. The
 * public constructor binds the control to Program.CtFFMpegProcess and
 * Program.CtStreamingReconnectCount with the label "ČT"; the protected one lets a subclass pass
 * another process, count delegate and label. Process events may arrive off the UI thread, so each
 * UI handler re-posts itself with BeginInvoke before it touches labels. A one-second timer picks
 * the colours and creates or polls a memory Counter for the process's current id.
 */
using System;
using System.Windows.Forms;
using PerformanceCounters;
using FFMpeg;

namespace BRIRIVEL.Encoder.Produkce.Controls.BottomRow
{
    public class StreamingCtProgress : UserControl
    {
        private Counter FfMpegCounter;
        private Label LabelServer;
        private Label LabelReconectCount;
        private ToolTip toolTip1;
        private Label LabelStartedBefore;
        private Label LabelBufferFullTimeInfo;
        private Label LabelQuality3;
        private Label LabelQuality2;
        private Timer TimerRefresh;
        private Label LabelMemory;
        private Label LabelBufferError;
        private Label LabelFps;
        private Label LabelSpeed;
        private Label LabelQuality1;
        private Label LabelDropped;
        private Label LabelDuplicity;
        private Label LabelBitRate;
        private Label LabelUpTime;
        /// <summary>
        /// Set by every ReceivedData event and cleared on exit; while false, each tick only paints
        /// the idle yellow and skips everything else.
        /// </summary>
        private bool IsFfmpegRunning = false;
        /// <summary>
        /// Starting five seconds back means the first tick, about a second later, already finds the
        /// value older than five seconds, so the control does not start red.
        /// </summary>
        private DateTime LastReceivedBufferFull = DateTime.Now.AddSeconds(-5);
        private System.ComponentModel.IContainer components = null;

        private readonly FfMpegProcess FfMpegProcess;
        /// <summary>
        /// Called on every tick while streaming, so the label follows the current count and not a
        /// value captured at construction.
        /// </summary>
        private readonly Func<int> ReconnectCount;

        public StreamingCtProgress() : this(Program.CtFFMpegProcess, () => Program.CtStreamingReconnectCount, "ČT") { }

        /// <summary>
        /// Sledování procesu FFMpeg: jeho průběh, chyby bufferu, paměť a počet obnovení spojení (reconnectCount).
        /// </summary>
        protected StreamingCtProgress(FfMpegProcess process, Func<int> reconnectCount, string server)
        {
            InitializeComponent();
            FfMpegProcess = process;
            ReconnectCount = reconnectCount;
            LabelServer.Text = server;

            // In the designer no process events are subscribed and the timer stays off.
            if (!System.ComponentModel.LicenseManager.UsageMode.Equals(System.ComponentModel.LicenseUsageMode.Designtime))
            {
                FfMpegProcess.ReceivedData += FfMpegProcess_ReceivedData;
                FfMpegProcess.RealTimeBufferFull += FfMpegProcess_RealTimeBufferFull;
                FfMpegProcess.FfmpegExited += FfMpegProcess_FfmpegExited;
                TimerRefresh.Enabled = true;
            }
        }

        private void FfMpegProcess_FfmpegExited(object sender, EventArgs e)
        {
            // Only a field is written here, so no marshalling to the UI thread is done.
            IsFfmpegRunning = false;
        }

        private void FfMpegProcess_RealTimeBufferFull(object sender, FfMpegRealTimeBufferFullEventArgs e)
        {
            // Posts the same call to the UI thread without waiting and returns; the re-posted call
            // runs with InvokeRequired false.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, FfMpegRealTimeBufferFullEventArgs>(FfMpegProcess_RealTimeBufferFull), new object[] { sender, e });
                return;
            }
            LabelBufferError.Text = e.PercentFull.ToString() + "%";
            // This timestamp opens the five-second red window that TimerRefresh_Tick checks.
            LastReceivedBufferFull = DateTime.Now;
            LabelBufferError.Visible = true;
            LabelBufferFullTimeInfo.Visible = true;
            LabelBufferFullTimeInfo.Text = "(nyní)";
        }

        private void FfMpegProcess_ReceivedData(object sender, FfMpegReceivedDataEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, FfMpegReceivedDataEventArgs>(FfMpegProcess_ReceivedData), new object[] { sender, e });
                return;
            }
            IsFfmpegRunning = true;
            LabelUpTime.Text = e.ReceivedData.Time.ToString(@"hh\:mm\:ss\.f");
            // The bitrate is rounded to a whole number, for example 1234.6 is shown as "1235
            // kbps".
            LabelBitRate.Text = Math.Round(e.ReceivedData.Bitrate).ToString() + " kbps";
            LabelDuplicity.Text = e.ReceivedData.Duplicated.ToString();
            LabelDropped.Text = e.ReceivedData.Dropped.ToString();
            // A missing quality value leaves its label empty rather than showing a stale number.
            LabelQuality1.Text = (!e.ReceivedData.Quality1.HasValue ? "" : e.ReceivedData.Quality1.ToString());
            LabelQuality2.Text = (!e.ReceivedData.Quality2.HasValue ? "" : e.ReceivedData.Quality2.ToString());
            LabelQuality3.Text = (!e.ReceivedData.Quality3.HasValue ? "" : e.ReceivedData.Quality3.ToString());
            LabelSpeed.Text = e.ReceivedData.Speed.ToString();
            LabelFps.Text = e.ReceivedData.Fps.ToString();
        }

        private void TimerRefresh_Tick(object sender, EventArgs e)
        {
            if (!IsFfmpegRunning)
            {
                BackColor = System.Drawing.Color.LightYellow;
                ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                // An event counts as history after more than five seconds. For example, 3.2 s
                // after the last event the control is red and shows "(před 4 sec)", because
                // Math.Ceiling rounds 3.2 up to 4.
                bool isBufferErrorHistory = DateTime.Now.Subtract(LastReceivedBufferFull).TotalSeconds > 5;
                LabelBufferFullTimeInfo.Visible = !isBufferErrorHistory;

                // The start offset and reconnect count show only while streaming and are blanked
                // otherwise.
                if (Program.IsStreaming)
                {
                    LabelStartedBefore.Text = DateTime.Now.Subtract(Program.StreamingStarted).ToString(@"hh\:mm\:ss\.f");
                    LabelReconectCount.Text = ReconnectCount().ToString();
                }
                else
                {
                    LabelStartedBefore.Text = "";
                    LabelReconectCount.Text = "";
                }

                if (!isBufferErrorHistory)
                {
                    BackColor = System.Drawing.Color.Red;
                    ForeColor = System.Drawing.Color.White;
                    LabelBufferFullTimeInfo.Text = "(před " + Math.Ceiling(DateTime.Now.Subtract(LastReceivedBufferFull).TotalSeconds) + " sec)";
                }
                else
                {
                    if (Program.IsStreaming)
                    {
                        BackColor = System.Drawing.Color.LightGreen;
                        ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        BackColor = System.Drawing.SystemColors.Control;
                        ForeColor = System.Drawing.Color.Black;
                    }
                }

                // A new Counter is made when none exists or the process id changed, for example
                // after a restart. A freshly made counter is first polled on the next tick, and
                // without an id nothing is created or polled.
                var p = FfMpegProcess;
                if (FfMpegCounter == null || (p.ProcessId.HasValue && FfMpegCounter.ProcessId != (uint)p.ProcessId.Value))
                {
                    if (p.ProcessId.HasValue)
                    {
                        FfMpegCounter = new Counter((uint)p.ProcessId.Value);
                        FfMpegCounter.CounterData += FfMpegCounter_CounterData;
                    }
                }
                else
                {
                    if (p.ProcessId.HasValue)
                        FfMpegCounter.GetNextValue();
                }
            }
        }

        private void FfMpegCounter_CounterData(object sender, PerformanceCountersEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, PerformanceCountersEventArgs>(FfMpegCounter_CounterData), new object[] { sender, e });
                return;
            }
            // Memory is shown in MB as delivered by the counter event.
            LabelMemory.Text = e.Memory.ToString() + "MB";
        }

        /// <summary>
        /// The container holds the refresh timer and the tooltip, so disposing it disposes both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the labels out side by side in a 595×15 strip; the timer's 1000 ms interval sets
        /// the refresh rate.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LabelServer = new System.Windows.Forms.Label();
            this.LabelReconectCount = new System.Windows.Forms.Label();
            this.LabelStartedBefore = new System.Windows.Forms.Label();
            this.LabelBufferFullTimeInfo = new System.Windows.Forms.Label();
            this.LabelQuality3 = new System.Windows.Forms.Label();
            this.LabelQuality2 = new System.Windows.Forms.Label();
            this.TimerRefresh = new System.Windows.Forms.Timer(this.components);
            this.LabelMemory = new System.Windows.Forms.Label();
            this.LabelBufferError = new System.Windows.Forms.Label();
            this.LabelFps = new System.Windows.Forms.Label();
            this.LabelSpeed = new System.Windows.Forms.Label();
            this.LabelQuality1 = new System.Windows.Forms.Label();
            this.LabelDropped = new System.Windows.Forms.Label();
            this.LabelDuplicity = new System.Windows.Forms.Label();
            this.LabelBitRate = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.LabelUpTime = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LabelServer
            // 
            this.LabelServer.AutoSize = true;
            this.LabelServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelServer.Location = new System.Drawing.Point(1, 1);
            this.LabelServer.Name = "LabelServer";
            this.LabelServer.Size = new System.Drawing.Size(23, 13);
            this.LabelServer.TabIndex = 134;
            this.LabelServer.Text = "ČT";
            // 
            // LabelReconectCount
            // 
            this.LabelReconectCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelReconectCount.Location = new System.Drawing.Point(483, 0);
            this.LabelReconectCount.Name = "LabelReconectCount";
            this.LabelReconectCount.Size = new System.Drawing.Size(26, 15);
            this.LabelReconectCount.TabIndex = 133;
            this.LabelReconectCount.Text = "0";
            this.LabelReconectCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelReconectCount, "Reconected");
            // 
            // LabelStartedBefore
            // 
            this.LabelStartedBefore.AutoSize = true;
            this.LabelStartedBefore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelStartedBefore.Location = new System.Drawing.Point(250, 0);
            this.LabelStartedBefore.Name = "LabelStartedBefore";
            this.LabelStartedBefore.Size = new System.Drawing.Size(60, 15);
            this.LabelStartedBefore.TabIndex = 132;
            this.LabelStartedBefore.Text = "00:00:00.0";
            this.LabelStartedBefore.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelStartedBefore, "Spuštěno");
            // 
            // LabelBufferFullTimeInfo
            // 
            this.LabelBufferFullTimeInfo.Location = new System.Drawing.Point(520, 1);
            this.LabelBufferFullTimeInfo.Name = "LabelBufferFullTimeInfo";
            this.LabelBufferFullTimeInfo.Size = new System.Drawing.Size(73, 13);
            this.LabelBufferFullTimeInfo.TabIndex = 131;
            this.LabelBufferFullTimeInfo.Text = "(před 5 sec)";
            // 
            // LabelQuality3
            // 
            this.LabelQuality3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelQuality3.Location = new System.Drawing.Point(428, 0);
            this.LabelQuality3.Name = "LabelQuality3";
            this.LabelQuality3.Size = new System.Drawing.Size(23, 15);
            this.LabelQuality3.TabIndex = 130;
            this.LabelQuality3.Text = "0";
            this.LabelQuality3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelQuality3, "Kvalita 3");
            // 
            // LabelQuality2
            // 
            this.LabelQuality2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelQuality2.Location = new System.Drawing.Point(406, 0);
            this.LabelQuality2.Name = "LabelQuality2";
            this.LabelQuality2.Size = new System.Drawing.Size(23, 15);
            this.LabelQuality2.TabIndex = 129;
            this.LabelQuality2.Text = "0";
            this.LabelQuality2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelQuality2, "Kvalita 2");
            // 
            // TimerRefresh
            // 
            this.TimerRefresh.Interval = 1000;
            this.TimerRefresh.Tick += new System.EventHandler(this.TimerRefresh_Tick);
            // 
            // LabelMemory
            // 
            this.LabelMemory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelMemory.Location = new System.Drawing.Point(341, 0);
            this.LabelMemory.Name = "LabelMemory";
            this.LabelMemory.Size = new System.Drawing.Size(44, 15);
            this.LabelMemory.TabIndex = 128;
            this.LabelMemory.Text = "0";
            this.LabelMemory.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelMemory, "Pamět");
            // 
            // LabelBufferError
            // 
            this.LabelBufferError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelBufferError.Location = new System.Drawing.Point(450, 0);
            this.LabelBufferError.Name = "LabelBufferError";
            this.LabelBufferError.Size = new System.Drawing.Size(34, 15);
            this.LabelBufferError.TabIndex = 127;
            this.LabelBufferError.Text = "0";
            this.LabelBufferError.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelBufferError, "Buffer chyby");
            // 
            // LabelFps
            // 
            this.LabelFps.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelFps.Location = new System.Drawing.Point(161, 0);
            this.LabelFps.Name = "LabelFps";
            this.LabelFps.Size = new System.Drawing.Size(40, 15);
            this.LabelFps.TabIndex = 126;
            this.LabelFps.Text = "0";
            this.LabelFps.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelFps, "Fps");
            // 
            // LabelSpeed
            // 
            this.LabelSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelSpeed.Location = new System.Drawing.Point(309, 0);
            this.LabelSpeed.Name = "LabelSpeed";
            this.LabelSpeed.Size = new System.Drawing.Size(33, 15);
            this.LabelSpeed.TabIndex = 125;
            this.LabelSpeed.Text = "0";
            this.LabelSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelSpeed, "Rychlost");
            // 
            // LabelQuality1
            // 
            this.LabelQuality1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelQuality1.Location = new System.Drawing.Point(384, 0);
            this.LabelQuality1.Name = "LabelQuality1";
            this.LabelQuality1.Size = new System.Drawing.Size(23, 15);
            this.LabelQuality1.TabIndex = 124;
            this.LabelQuality1.Text = "0";
            this.LabelQuality1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelQuality1, "Kvalita 1");
            // 
            // LabelDropped
            // 
            this.LabelDropped.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelDropped.Location = new System.Drawing.Point(200, 0);
            this.LabelDropped.Name = "LabelDropped";
            this.LabelDropped.Size = new System.Drawing.Size(25, 15);
            this.LabelDropped.TabIndex = 123;
            this.LabelDropped.Text = "0";
            this.LabelDropped.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelDropped, "Zahozeno");
            // 
            // LabelDuplicity
            // 
            this.LabelDuplicity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelDuplicity.Location = new System.Drawing.Point(224, 0);
            this.LabelDuplicity.Name = "LabelDuplicity";
            this.LabelDuplicity.Size = new System.Drawing.Size(27, 15);
            this.LabelDuplicity.TabIndex = 122;
            this.LabelDuplicity.Text = "0";
            this.LabelDuplicity.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelDuplicity, "Duplicitní");
            // 
            // LabelBitRate
            // 
            this.LabelBitRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelBitRate.Location = new System.Drawing.Point(113, 0);
            this.LabelBitRate.Name = "LabelBitRate";
            this.LabelBitRate.Size = new System.Drawing.Size(49, 15);
            this.LabelBitRate.TabIndex = 121;
            this.LabelBitRate.Text = "0";
            this.LabelBitRate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelBitRate, "Bitrate");
            // 
            // LabelUpTime
            // 
            this.LabelUpTime.AutoSize = true;
            this.LabelUpTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LabelUpTime.Location = new System.Drawing.Point(54, 0);
            this.LabelUpTime.Name = "LabelUpTime";
            this.LabelUpTime.Size = new System.Drawing.Size(60, 15);
            this.LabelUpTime.TabIndex = 120;
            this.LabelUpTime.Text = "00:00:00.0";
            this.LabelUpTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.LabelUpTime, "Vysílám");
            // 
            // StreamingCtProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelServer);
            this.Controls.Add(this.LabelReconectCount);
            this.Controls.Add(this.LabelStartedBefore);
            this.Controls.Add(this.LabelBufferFullTimeInfo);
            this.Controls.Add(this.LabelQuality3);
            this.Controls.Add(this.LabelQuality2);
            this.Controls.Add(this.LabelMemory);
            this.Controls.Add(this.LabelBufferError);
            this.Controls.Add(this.LabelFps);
            this.Controls.Add(this.LabelSpeed);
            this.Controls.Add(this.LabelQuality1);
            this.Controls.Add(this.LabelDropped);
            this.Controls.Add(this.LabelDuplicity);
            this.Controls.Add(this.LabelBitRate);
            this.Controls.Add(this.LabelUpTime);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StreamingCtProgress";
            this.Size = new System.Drawing.Size(595, 15);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
