
/*
 * Runs the bottom-row control that starts and stops the main FFmpeg stream and, when
 * HasStreamToNordeVia is set, a second Ct stream. It reports stream start and end through
 * Program.ActionToReport, and it restarts a stream after an unexpected process exit: the Ct
 * process is restarted at once, and the main process after a visible countdown. Process events can
 * arrive off the UI thread, so each handler reposts itself with BeginInvoke before touching
 * controls. Separately, an injectage loop waits Start seconds, then every 250 ms hides logos whose
 * display time is over, shows logos that are due, and restarts after Duration. State is shared
 * through Program.IsStreaming, InjectageStarted, InjectageLayer and each injectage item's
 * ImageShown and ImageHidden timestamps.
 */
using FFMpeg;

using System;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Threading;
using System.Windows.Forms;

using BRIRIVEL.Encoder.Produkce.Classes;
using BRIRIVEL.Encoder.Produkce.Forms;

using XamlDisplay = BRIRIVEL.Encoder.Produkce.Classes.Xaml.Display;

namespace BRIRIVEL.Encoder.Produkce.Controls.BottomRow {
    /// <summary>
    /// Třída pro group control ve spodní řádce aplikace.<br />
    /// <br />
    /// Spouští a zastavuje vysílání a injektáže.
    /// </summary>
    public partial class StatusBar : UserControl {
        #region Init/Dispose

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public StatusBar() {
            // Reportování RT_INFO
            Program.RunTimeInfo.Add(new Classes.RunTimeInfo() { Reported = DateTime.Now.TimeOfDay, Module = "StatusBarUC", Part = "Initialize", Info = "Before InitializeComponent" });

            // Inicializace komponent
            this.InitializeComponent();

            // Reportování RT_INFO
            Program.RunTimeInfo.Add(new Classes.RunTimeInfo() { Reported = DateTime.Now.TimeOfDay, Module = "StatusBarUC", Part = "Initialize", Info = "After InitializeComponent" });

            // Only evaluate code if its not in the design mode within visual studio
            var designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;
            // The designer also constructs this control. At design time the block is skipped, so
            // it does not subscribe to Program's processes or read runtime settings.
            if (!designMode) {
                // Začínající vysílání - event RT
                Program.FFMpegProcess.FfmpegExited += FFMpegProcess_FfmpegExited;
                // Only the decoder-error flag is acted on here. Process exits are handled by the
                // two FfmpegExited handlers.
                Program.FFMpegProcess.ReceivedError += FFMpegProcess_ReceivedError;

                // Začínající vysílání - službě je potřeba říct, že vysílání začalo
                this.ButtonStartStreaming.Enabled = Program.IsOnline;

                // Ukončující vysílání - kopie proudu pro ČT
                Program.CtFFMpegProcess.FfmpegExited += CtFFMpegProcess_FfmpegExited;

                // Reconect
                this.TimerReconect.Tick += TimerReconect_Tick;


                // Pokud není kanál online, skrij mu tlačítko na připojení
                if (!Program.IsOnline) {
                    // This only sets the initial state. RenderStreamingButtonState later sets this
                    // visibility from IsStreaming alone.
                    this.streamingConfig1.Visible = false;
                }

                // Aktualizace možnosti vidět tlačítko s ovládáním injektáží
                this.ButtonStartInjectage.Visible = Classes.Settings.InjectageButton.ValueInjectageButton && Program.StreamInjectage != null;


                // Datové textace
                this.TranslateMe();
            }

            // Reportování RT_INFO
            Program.RunTimeInfo.Add(new Classes.RunTimeInfo() { Reported = DateTime.Now.TimeOfDay, Module = "StatusBarUC", Part = "Initialize", Info = "Finished InitializeComponent" });
        }

        /// <summary>
        /// Pokud se ukončí CtFFMpeg process, znamená to, že došlo přerušení.
        /// Postaráme se o znovuobnovení.
        /// </summary>
        private void CtFFMpegProcess_FfmpegExited(object sender, FfMpegExitedEventArgs e) {
            // If called off the UI thread, the same handler is queued with the same arguments
            // through BeginInvoke and this call returns. The rest therefore runs only on the UI
            // thread.
            if (this.InvokeRequired) { this.BeginInvoke(new Action<object, FfMpegExitedEventArgs>(CtFFMpegProcess_FfmpegExited), new object[] { sender, e }); return; }

            // The Ct stream is restarted immediately, with no countdown, but only while
            // IsStreaming is true. On a manual stop, IsStreaming is already false before
            // StopStreaming runs, so that exit is not restarted.
            if (Program.IsStreaming) {
                this.ButtonStartStreaming.Enabled = false;

                // Spuštění FFMpeg pro vysílání
                Program.CtFFMpegProcess.StartStreaming();
                // This counts automatic Ct restarts. A manual start resets it to 0.
                Program.CtStreamingReconnectCount++;

                // The button is disabled only around the synchronous StartStreaming call.
                this.ButtonStartStreaming.Enabled = true;
            }
        }



        /// <summary>
        /// Datová textace.
        /// </summary>
        private void TranslateMe() {
            // Both texts come from the StatusBar resource through ControlRM. They replace the
            // Czech defaults set by InitializeComponent.
            this.ButtonEndGame.Text = this.ControlRM.GetString("ButtonEndGame");
            this.ButtonStartStreaming.Text = this.ControlRM.GetString("ButtonStartStreaming.Start");
        }

        /// <summary>
        /// Pokud je streaming spuštěn, reagujeme na nově nalezené chyby.
        /// Při chybě GPU dekodéru se zablokuje tlačítko vysílání.
        /// </summary>
        private void FFMpegProcess_ReceivedError(object sender, FfMpegReceivedErrorEventArgs e) {
            // The same UI-thread marshalling as in the Ct exit handler.
            if (this.InvokeRequired) { this.BeginInvoke(new Action<object, FfMpegReceivedErrorEventArgs>(FFMpegProcess_ReceivedError), new object[] { sender, e }); return; }

            // Once disabled here, the start button is re-enabled only by a later exit with code 0
            // or by the reconnect countdown finishing.
            if (e.IsNvidiaDecorderError) {
                this.ButtonStartStreaming.Enabled = false;
            }
        }


        /// <summary>
        /// Pokud je streaming spuštěn, neměl by se FFMpeg proces nikdy sám ukončit.
        /// Pokud se tak stane, provede se ošetření této chyby a obnovení streamingu.
        /// </summary>
        private void FFMpegProcess_FfmpegExited(object sender, FfMpegExitedEventArgs e) {
            if (this.InvokeRequired) { this.BeginInvoke(new Action<object, FfMpegExitedEventArgs>(FFMpegProcess_FfmpegExited), new object[] { sender, e }); return; }

            // Every exit of the main process clears IsStreaming, whether the user stopped it or it
            // ended by itself.
            Program.IsStreaming = false;

            // Informace do servisy
            string text = Program.TransmisionSettings.UserName + "|Produkce." + Version.Parse(Application.ProductVersion) + "|" + Program.FFMpegProcess.Server.ServerUrl + "|" + Program.FFMpegProcess.Server.Application + "|" + Program.FFMpegProcess.Server.StreamName + "|" + Program.FFMpegProcess.DescribeOutputStreams() + "|ExitCode:" + e.StatusCode.ToString();
            // The record is a pipe-separated line: user name, product version, server URL,
            // application, stream name, output stream description and exit code. AddRecord
            // receives errorMsg by reference.
            string errorMsg = "";
            Program.ActionToReport.AddRecord(text, WcfService.Core.Entities.ActionReport.Action.StreamingEnded,Program.VideoId, ref errorMsg);

            // A nonzero exit code is treated as a lost connection. The button stays disabled, the
            // red label shows the countdown starting at TimerReconectLimit (10 s), and the
            // one-second reconnect timer begins. Code 0 is a normal stop: the UI is redrawn as
            // stopped and the button re-enabled.
            if (e.StatusCode != 0) {
                this.ButtonStartStreaming.Enabled = false;
                this.LabelErrorStreamingBRIRIVEL.Text = "Nelze se připojit ke streamovacímu serveru. Zkontrolujte internetové připojení. (Chyba: " + e.StatusCode + "). Zkusím za " + this.TimerReconectLimit + "s";
                this.LabelErrorStreamingBRIRIVEL.Visible = true;
                this.TimerReconect.Start();
            } else {
                this.RenderStreamingButtonState();

                // Za chvíli je možnost spustit to znovu.
                this.ButtonStartStreaming.Enabled = true;
            }

        }

        /// <summary>
        /// Looks up localized strings in the Properties.StatusBar resource of the assembly that
        /// contains SingleForm.
        /// </summary>
        System.Resources.ResourceManager ControlRM = new System.Resources.ResourceManager("BRIRIVEL.Encoder.Produkce.Properties.StatusBar", typeof(SingleForm).Assembly);
        /// <summary>
        /// Ticks once per second while a reconnect is pending. It is not added to the components
        /// container.
        /// </summary>
        System.Windows.Forms.Timer TimerReconect = new System.Windows.Forms.Timer { Interval = 1000 };
        /// <summary>
        /// Seconds elapsed in the current countdown. It is reset to 0 when the countdown completes.
        /// </summary>
        int TimerReconectSeconds = 0;
        /// <summary>
        /// The countdown length in seconds, used both to trigger the restart and in the label text.
        /// </summary>
        int TimerReconectLimit = 10;
        /// <summary>
        /// True while the injectage loop is switched on. It is set by starting streaming and by the
        /// injectage button, and cleared by stopping either.
        /// </summary>
        public bool InjectageStarted = false;
        /// <summary>
        /// Each tick adds one second. On reaching the limit, the countdown is cleared and the main
        /// stream is restarted as a manual start would. Before that, the remaining time in the
        /// label is rewritten.
        /// </summary>
        private void TimerReconect_Tick(object sender, EventArgs e) {
            this.TimerReconectSeconds++;
            if (this.TimerReconectSeconds >= this.TimerReconectLimit) {
                this.TimerReconect.Stop();
                this.TimerReconectSeconds = 0;
                this.LabelErrorStreamingBRIRIVEL.Visible = false;

                // Znovu zpustení, předpokládáme, že se připojení spektrala
                this.ButtonStartStreaming.Enabled = false;
                // IsStreaming is set before rendering so the button shows Stop and the progress
                // bar appears. It also lets later Ct exits be restarted.
                Program.IsStreaming = true;
                this.RenderStreamingButtonState();
                Program.FFMpegProcess.StartStreaming();
                // This counts automatic restarts of the main stream. ButtonStartStreaming_Click
                // resets it to 0 on a manual start.
                Program.StreamingReconnectCount++;

                // The automatic restart reports StreamingStarted, just like a manual start.
                this.ReportStartStreaming();

                this.ButtonStartStreaming.Enabled = true;
            } else {
                string text = this.LabelErrorStreamingBRIRIVEL.Text;
                // Keeps the text up to the character after the first closing parenthesis, then
                // appends the remaining seconds. For example, after the third tick 10 − 3 = 7
                // seconds are shown.
                text = text.Substring(0, text.IndexOf(")")+2) + "Zkusim za " + (this.TimerReconectLimit - this.TimerReconectSeconds).ToString() + "s";
                this.LabelErrorStreamingBRIRIVEL.Text = text;
            }
        }

        #endregion

        #region Control methods

        /// <summary>
        /// Vykreslení UI stavu vysílacího tlačítka.
        /// </summary>
        private void RenderStreamingButtonState() {
            // The whole button state is derived from IsStreaming. While streaming, it shows Stop
            // and the progress bars, and the Ct bar appears only with HasStreamToNordeVia. While
            // stopped, it shows Start, the config and the end-game button.
            this.ButtonStartStreaming.Text = Program.IsStreaming ? this.ControlRM.GetString("ButtonStartStreaming.Stop") : this.ControlRM.GetString("ButtonStartStreaming.Start");
            this.streamingProgress1.Visible = Program.IsStreaming;
            this.streamingCtProgress1.Visible = Program.IsStreaming && Program.TransmisionSettings.HasStreamToNordeVia;
            this.streamingConfig1.Visible = !Program.IsStreaming;
            this.ButtonEndGame.Visible = !Program.IsStreaming;
        }


        /// <summary>
        /// Zaznamenání události klepnutí na tlačítko ButtonStartStreaming.Click
        /// </summary>
        private void ButtonStartStreaming_Click(object sender, EventArgs e) {
            // Budoucí přenos nelze spustit
            if (!Program.IsStreaming && Program.VideoId != 0 && Program.TransmisionSettings.Starting.Date != DateTime.Now.Date) {
                // This guard applies only when starting with a nonzero VideoId. It compares
                // calendar dates, so any Starting date other than today blocks the start. With
                // VideoId 0 the date is not checked.
                MessageBox.Show("U budoucího přenosu nelze spustit vysílání. Pro odzkoušení streamingu vyberte při spuštění encoderu tlačítko Testovací vysílání.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Potvrzovací okno před ukončením vysílání
            if (Program.IsStreaming) {
                // Answering No returns before any state is toggled or any process is touched.
                var dr = MessageBox.Show(this.ControlRM.GetString("MessageBoxStopStreaming.Text"), this.ControlRM.GetString("MessageBoxStopStreaming.Caption"), MessageBoxButtons.YesNo);
                if (dr == DialogResult.No) return;
            }


            // Není dělaný reconect?
            if (!this.TimerReconect.Enabled) {
                // Stavová proměnná
                Program.IsStreaming = !Program.IsStreaming;

                // Překreslení tlačítka
                this.RenderStreamingButtonState();
            }

            // Spuštění vysílání?
            if (Program.IsStreaming) {
                // Stopping the reconnect timer here keeps a pending countdown from starting a
                // second run after this manual start.
                this.TimerReconect.Stop();

                // Spuštění FFMpeg pro vysílání
                Program.FFMpegProcess.StartStreaming();

                // Reportování akce do ISL
                this.ReportStartStreaming();

                // Vynulovat počty reconnectů
                Program.StreamingReconnectCount = 0;
                // The Ct process runs only when the settings contain the NordeVia stream. Its
                // restart counter is reset along with the main one.
                if (Program.TransmisionSettings.HasStreamToNordeVia) {
                    Program.CtFFMpegProcess.StartStreaming();
                    Program.CtStreamingReconnectCount = 0;
                }


                // Nastavit čas startu streamingu
                Program.StreamingStarted = DateTime.Now;

                // Injektáže
                if (Program.StreamInjectage != null) {
                    // Injektáže - V testování v době nočního tichu FFMpeg jednou za několik hodin při spuštění
                    // poletovalo nahoře na obrazovce. V logu je naposled visící injektáž ve stavu Shown, tedy Loade flag se zavolal
                    // ale proces asi nestihl doběhnout (nebo víc pravděpodobně zavolalo Hide místo Show).
                    // Protože v dalším cyklu nevyrtuji HideXaml datasty, znovuspuštění - mám podezření, že se XamlDisplay.LoadXaml
                    // nestihne korektně zavolat před tím, než timer pro injektážní logiku se zavolá. V ideálním případě jednou za opakování.

                    // Injektáže podle náhodného spouštění.
                    if (!this.InjectageStarted) this.InjectageStarted = true;
                    // Starting the stream also switches injectages on and shows their button,
                    // whatever ValueInjectageButton says.
                    this.RenderInjectageButtonText();
                    this.ButtonStartInjectage.Visible = true;

                    // LoadXaml returns the Guid handle that every later XamlDisplay call uses. It
                    // is reloaded on each start.
                    this.InjectageLayer = XamlDisplay.LoadXaml(Program.GraphicSettings.InjectageXamlFile);
                    // All injectage logging goes to one file per encoder run, named from the
                    // EncoderStarted timestamp.
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "StreamingStarted");
                    // Start is in seconds: Start = 30 gives a 30000 ms one-shot delay.
                    // Timer.Interval requires a value of at least 1.
                    this.TimerInjectageStart.Interval = Program.StreamInjectage.Start * 1000;
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "Loop start in " + Program.StreamInjectage.Start + " sec");
                    this.TimerInjectageStart.Enabled = true;
                }
            }


            // Vypnutí vysílání?
            else {
                // The button stays disabled until the main process exit handler sees code 0 and
                // re-enables it.
                this.ButtonStartStreaming.Enabled = false;
                Program.FFMpegProcess.StopStreaming();
                if (Program.TransmisionSettings.HasStreamToNordeVia) {
                    Program.CtFFMpegProcess.StopStreaming();
                }

                // Injektáže - pokud bude někdy problém s tím, že streaming končí, nestopneme vždycky modaly v classic desktopu nebo metro panelu
                if (this.TimerInjectageStart.Enabled) this.TimerInjectageStart.Stop();
                // Both injectage timers are stopped, so no later tick can show or hide logos after
                // streaming ends.
                if (this.TimerInjectageProgress.Enabled) this.TimerInjectageProgress.Stop();

                if (Program.StreamInjectage != null) {
                    // Turns the loop flag off and puts the button's text and visibility back to
                    // how the constructor set them.
                    if (this.InjectageStarted) this.InjectageStarted = false;
                    this.RenderInjectageButtonText();
                    this.ButtonStartInjectage.Visible = Classes.Settings.InjectageButton.ValueInjectageButton && Program.StreamInjectage != null;
                }
                // Clearing both timestamps to MinValue makes every item count as never shown, so
                // the next loop starts from a clean state. The layer is then hidden in case a logo
                // is still on screen.
                if (this.InjectageLayer != null && Program.StreamInjectage != null) {
                    foreach (var item in Program.StreamInjectage.Items) {
                        item.ImageHidden = DateTime.MinValue;
                        item.ImageShown = DateTime.MinValue;
                    }
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "StreamingStoped, hiding possible active");
                    XamlDisplay.HideXaml(this.InjectageLayer, 4);
                }
            }
        }


        /// <summary>
        /// Builds the same pipe-separated line as the exit report, without the exit code, and
        /// records StreamingStarted. Both the manual start and the reconnect countdown call it.
        /// </summary>
        private void ReportStartStreaming() {
            // Informace do služby
            string text = Program.TransmisionSettings.UserName + "|Produkce." + Version.Parse(Application.ProductVersion) + "|" + Program.FFMpegProcess.Server.ServerUrl + "|" + Program.FFMpegProcess.Server.Application + "|" + Program.FFMpegProcess.Server.StreamName + "|" + Program.FFMpegProcess.DescribeOutputStreams();
            string errorMsg = "";
            Program.ActionToReport.AddRecord(text, WcfService.Core.Entities.ActionReport.Action.StreamingStarted, Program.VideoId, ref errorMsg);
        }


        /// <summary>
        /// Klik na tlačítko ukončit prenos
        /// </summary>
        private void ButtonEndGame_Click(object sender, EventArgs e) {
            // Only a Yes answer sends the end-of-broadcast report.
            var res = MessageBox.Show(this.ControlRM.GetString("MessageBoxEndGame.Text"),
                this.ControlRM.GetString("MessageBoxEndGame.Caption"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

            if (res == DialogResult.Yes) this.ReportEndGame();
        }

        /// <summary>
        /// Nahlášení konce přenosu službě.
        /// </summary>
        private void ReportEndGame() {
                // The button stays disabled while the request runs. It is re-enabled only on
                // failure, so a successful report cannot be sent twice.
                this.ButtonEndGame.Enabled = false;
                // The {VideoId} placeholder in the configured URL is replaced with the current
                // VideoId.
                var url = Classes.Settings.WcfDataService.EndGame.Replace("{VideoId}", Program.VideoId.ToString());
                var wc = new WebClientWithTimeout();
                wc.DownloadStringCompleted += WcEndGameReporting_DownloadStringCompleted;
                // The call returns at once. WebClient raises DownloadStringCompleted on the
                // context the call was started from, here the UI thread.
                wc.DownloadStringAsync(new Uri(url));
        }
        /// <summary>
        /// The client is disposed first, in both the success and the failure case.
        /// </summary>
        private void WcEndGameReporting_DownloadStringCompleted(object sender, System.Net.DownloadStringCompletedEventArgs e) {
            ((WebClientWithTimeout)sender).Dispose();
            // On failure the error is shown and the button re-enabled so the user can retry. On
            // success the button text changes and the button stays disabled.
            if (e.Error != null) {
                MessageBox.Show("Nepodařilo se odeslat hlášení. Chyba: " + e.Error.Message, "Chyba komunikace");
                this.ButtonEndGame.Enabled = true;
            } else
                this.ButtonEndGame.Text = this.ControlRM.GetString("EndGameReported");
        }

        #endregion


        //--------------------------------------------
        // INJEKTÁŽE
        //--------------------------------------------

        private void TimerInjectageStart_Tick(object sender, EventArgs e) {
            // Acts as a one-shot delay: the timer stops itself on its first tick.
            this.TimerInjectageStart.Stop();
            // Without an injectage XAML file the loop never begins, because the progress timer is
            // not started.
            if (Program.GraphicSettings.InjectageXamlFile != null) {
                XamlDisplay.SetXamlImage(this.InjectageLayer, null, "InjectageImage.Source");
                // This moment is time zero for each item's Starting offset and for the loop's
                // Duration.
                this.InjectageLoopStarted = DateTime.Now;
                Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", DateTime.Now.Millisecond + " Loop started");
                this.TimerInjectageProgress.Start();
            }

        }

        /// <summary>
        /// Runs every 250 ms in three steps, in this order: hide expired logos, show due logos,
        /// then restart the loop once Duration has passed.
        /// </summary>
        private void TimerInjectageProgress_Tick(object sender, EventArgs e) {
            double timeInLoop = DateTime.Now.Subtract(this.InjectageLoopStarted).TotalSeconds;
            double displayTime = Program.StreamInjectage.DisplayTime;


            // Nejdříve schováme zobrazující se injektáže
            var hideItems = Program.StreamInjectage.Items.Where(p => p.ImageShown != DateTime.MinValue && p.ImageHidden == DateTime.MinValue && p.ImageShown.AddSeconds(displayTime) < DateTime.Now);
            // An item has expired when it was shown, not yet hidden, and ImageShown plus
            // DisplayTime is earlier than now. For example, with DisplayTime 8 an item shown at
            // 12:00:00 is hidden on the first tick after 12:00:08. The layer is hidden once for
            // all expired items.
            if (hideItems.Count() > 0) {
                foreach (var hideItem in hideItems) {
                    hideItem.ImageHidden = DateTime.Now;
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", DateTime.Now.Millisecond + " Hiding logo: " + hideItem.FileName);
                }
                XamlDisplay.HideXaml(this.InjectageLayer, 4);
            }

            // a pak ukážeme ty v intervalu
            var showItems = Program.StreamInjectage.Items.Where(p => p.ImageShown == DateTime.MinValue && p.Starting < timeInLoop);
            // An item is due when it has not been shown in this loop and its Starting offset is
            // below timeInLoop. For example, Starting 20 is shown on the first tick more than 20 s
            // into the loop. Both logo slots are cleared first, so a slot without a due item ends
            // up empty.
            if (showItems.Count() > 0) {
                XamlDisplay.PauseRender(this.InjectageLayer);
                XamlDisplay.SetXamlImage(this.InjectageLayer, null, "LogoLeft.Source");
                XamlDisplay.SetXamlImage(this.InjectageLayer, null, "LogoRight.Source");
                foreach (var showItem in showItems) {
                    string injectageFile = Application.StartupPath + "\\Injectage\\" + showItem.FileName;
                    // IsRightSide picks the slot. If two due items share a side, the later one in
                    // Items replaces the earlier one's image, but both are marked shown.
                    string xamlImageIDLogo = showItem.IsRightSide ? "LogoRight.Source" : "LogoLeft.Source";
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", DateTime.Now.Millisecond + " Showing logo: " + injectageFile + " (Time in loop: " + showItem.Starting + " sec, Position: " + xamlImageIDLogo + ")");
                    XamlDisplay.SetXamlImage(this.InjectageLayer, injectageFile, xamlImageIDLogo);
                    // Marking ImageShown keeps the item from being shown again in this loop and
                    // starts its display time.
                    showItem.ImageShown = DateTime.Now;
                }
                // Rendering is paused while images are set and resumed before the layer is shown.
                // Then there is a 250 ms wait on this thread before ShowXaml.
                XamlDisplay.ResumeRender(this.InjectageLayer);

                Thread.Sleep(250);
                XamlDisplay.ShowXaml(this.InjectageLayer, 4);
            }

            // a nakonec zkontrolujeme, jak dlouho cyklus běží
            if (this.InjectageLoopStarted.AddSeconds(Program.StreamInjectage.Duration) < DateTime.Now) {
                // At the end of a loop every item is reset and the layer hidden. The next loop
                // starts from now on this same timer, so the Start delay applies only before the
                // first loop.
                Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "Loop ended");
                this.TimerInjectageProgress.Stop();
                foreach (var item in Program.StreamInjectage.Items) {
                    item.ImageHidden = DateTime.MinValue;
                    item.ImageShown = DateTime.MinValue;
                }
                XamlDisplay.HideXaml(this.InjectageLayer, 4);
                Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "Starting new Loop");
                this.InjectageLoopStarted = DateTime.Now;
                this.TimerInjectageProgress.Start();
            }
        }

        /// <summary>
        /// Aktualizuje text tlačítka pro spuštění a ukončení injektáží.
        /// </summary>
        public void RenderInjectageButtonText() {
            // The texts are fixed Czech strings, not taken from ControlRM.
            if (this.InjectageStarted)
                this.ButtonStartInjectage.Text = "Ukončit Injektáže";
            else
                this.ButtonStartInjectage.Text = "Spustit Injektáže";
        }

        /// <summary>
        /// Klik na tlačítko pro spuštění a ukončení Injektáží.
        /// </summary>
        private void ButtonStartInjectage_Click(object sender, EventArgs e) {
            // The toggle does not check IsStreaming, so injectages can be started or stopped
            // independently of the stream.
            this.InjectageStarted = !this.InjectageStarted;
            this.RenderInjectageButtonText();

            if (this.InjectageStarted) {
                // Without StreamInjectage, only the flag and the button text change.
                if (Program.StreamInjectage != null) {
                    // Injektáže - V testování v době nočního tichu FFMpeg jednou za několik hodin při spuštění
                    // poletovalo nahoře na obrazovce. V logu je naposled visící injektáž ve stavu Shown, tedy Loade flag se zavolal
                    // ale proces asi nestihl doběhnout (nebo víc pravděpodobně zavolalo Hide místo Show).
                    // Protože v dalším cyklu nevyrtuji HideXaml datasty, znovuspuštění - mám podezření, že se XamlDisplay.LoadXaml
                    // nestihne korektně zavolat před tím, než timer pro injektážní logiku se zavolá. V ideálním případě jednou za opakování.

                    // Injektáže podle náhodného spouštění.
                    this.InjectageLayer = XamlDisplay.LoadXaml(Program.GraphicSettings.InjectageXamlFile);
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "InjectageManualStarted");
                    this.TimerInjectageStart.Interval = Program.StreamInjectage.Start * 1000;
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "Loop start in " + Program.StreamInjectage.Start + " sec");
                    // Both logo slots are cleared before the delayed first loop begins.
                    XamlDisplay.SetXamlImage(this.InjectageLayer, null, "LogoLeft.Source");
                    XamlDisplay.SetXamlImage(this.InjectageLayer, null, "LogoRight.Source");
                    this.TimerInjectageStart.Enabled = true;
                }
            } else {
                // Injektáže - pokud bude někdy problém s tím, že streaming končí, nestopneme vždycky modaly v classic desktopu nebo metro panelu
                if (this.TimerInjectageStart.Enabled) this.TimerInjectageStart.Stop();
                // The same teardown as in the stream-stop branch: timers stopped, item timestamps
                // reset, layer hidden. The button stays visible.
                if (this.TimerInjectageProgress.Enabled) this.TimerInjectageProgress.Stop();

                if (this.InjectageLayer != null && Program.StreamInjectage != null) {
                    foreach (var item in Program.StreamInjectage.Items) {
                        item.ImageHidden = DateTime.MinValue;
                        item.ImageShown = DateTime.MinValue;
                    }
                    Logging.WriteLog(Application.StartupPath + "\\Log\\Injectage_" + Program.EncoderStarted.ToString("yyyy.MM.dd-hh.mm.ss") + ".txt", "InjectageManualStoped, hiding possible active");
                    XamlDisplay.HideXaml(this.InjectageLayer, 4);
                }
            }
        }








        #region Auto-generated

        /// <summary>
        /// The Guid handle returned by LoadXaml. It is Guid.Empty until the first load.
        /// </summary>
        Guid InjectageLayer;
        /// <summary>
        /// The time the current injectage loop began. Item offsets and Duration are measured from
        /// it.
        /// </summary>
        DateTime InjectageLoopStarted;
        /// <summary>
        /// Its interval is set to 1000 ms in InitializeComponent, and no Tick handler is attached
        /// in this class.
        /// </summary>
        private System.Windows.Forms.Timer TimerReadProcess;
        private System.Windows.Forms.Button ButtonStartStreaming;
        private StreamingProgress streamingProgress1;
        private StreamingConfig streamingConfig1;
        private Recording recording1;
        private System.Windows.Forms.Button ButtonEndGame;
        private System.Windows.Forms.Timer TimerInjectageStart;
        private System.Windows.Forms.Timer TimerInjectageProgress;
        private System.Windows.Forms.Button ButtonStartInjectage;
        /// <summary>
        /// Owns the timers created with it in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private StreamingCtProgress streamingCtProgress1;
        private Label LabelErrorStreamingBRIRIVEL;

        /// <summary>
        /// Disposes the container and its timers, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the start button at x 0, the config, progress bars and error label across the
        /// middle, the injectage button at x 193, the end-game button at x 572, and recording at x
        /// 699 anchored right. The main progress bar sits at y 4 and the Ct bar at y 18. The 1000
        /// ms TimerInjectageStart interval set here is overwritten before each use.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.TimerReadProcess = new System.Windows.Forms.Timer(this.components);
            this.ButtonStartStreaming = new System.Windows.Forms.Button();
            this.ButtonEndGame = new System.Windows.Forms.Button();
            this.TimerInjectageStart = new System.Windows.Forms.Timer(this.components);
            this.TimerInjectageProgress = new System.Windows.Forms.Timer(this.components);
            this.ButtonStartInjectage = new System.Windows.Forms.Button();
            this.LabelErrorStreamingBRIRIVEL = new System.Windows.Forms.Label();
            this.recording1 = new BRIRIVEL.Encoder.Produkce.Controls.BottomRow.Recording();
            this.streamingCtProgress1 = new BRIRIVEL.Encoder.Produkce.Controls.BottomRow.StreamingCtProgress();
            this.streamingProgress1 = new BRIRIVEL.Encoder.Produkce.Controls.BottomRow.StreamingProgress();
            this.streamingConfig1 = new BRIRIVEL.Encoder.Produkce.Controls.BottomRow.StreamingConfig();
            this.SuspendLayout();
            // 
            // TimerReadProcess
            // 
            this.TimerReadProcess.Interval = 1000;
            // 
            // ButtonStartStreaming
            // 
            this.ButtonStartStreaming.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ButtonStartStreaming.Image = global::BRIRIVEL.Encoder.Produkce.Properties.Resources.Streaming32;
            this.ButtonStartStreaming.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonStartStreaming.Location = new System.Drawing.Point(0, 0);
            this.ButtonStartStreaming.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonStartStreaming.Name = "ButtonStartStreaming";
            this.ButtonStartStreaming.Size = new System.Drawing.Size(90, 40);
            this.ButtonStartStreaming.TabIndex = 84;
            this.ButtonStartStreaming.TabStop = false;
            this.ButtonStartStreaming.Text = "Spustit vysílání";
            this.ButtonStartStreaming.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonStartStreaming.UseVisualStyleBackColor = true;
            this.ButtonStartStreaming.Click += new System.EventHandler(this.ButtonStartStreaming_Click);
            // 
            // ButtonEndGame
            // 
            this.ButtonEndGame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ButtonEndGame.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonEndGame.Location = new System.Drawing.Point(572, 0);
            this.ButtonEndGame.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonEndGame.Name = "ButtonEndGame";
            this.ButtonEndGame.Size = new System.Drawing.Size(95, 40);
            this.ButtonEndGame.TabIndex = 93;
            this.ButtonEndGame.TabStop = false;
            this.ButtonEndGame.Text = "Konec přenosu";
            this.ButtonEndGame.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonEndGame.UseVisualStyleBackColor = true;
            this.ButtonEndGame.Visible = false;
            this.ButtonEndGame.Click += new System.EventHandler(this.ButtonEndGame_Click);
            // 
            // TimerInjectageStart
            // 
            this.TimerInjectageStart.Interval = 1000;
            this.TimerInjectageStart.Tick += new System.EventHandler(this.TimerInjectageStart_Tick);
            // 
            // TimerInjectageProgress
            // 
            this.TimerInjectageProgress.Interval = 250;
            this.TimerInjectageProgress.Tick += new System.EventHandler(this.TimerInjectageProgress_Tick);
            // 
            // ButtonStartInjectage
            // 
            this.ButtonStartInjectage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ButtonStartInjectage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ButtonStartInjectage.Location = new System.Drawing.Point(193, 0);
            this.ButtonStartInjectage.Margin = new System.Windows.Forms.Padding(0);
            this.ButtonStartInjectage.Name = "ButtonStartInjectage";
            this.ButtonStartInjectage.Size = new System.Drawing.Size(95, 40);
            this.ButtonStartInjectage.TabIndex = 94;
            this.ButtonStartInjectage.TabStop = false;
            this.ButtonStartInjectage.Text = "Spustit Injektáže";
            this.ButtonStartInjectage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ButtonStartInjectage.UseVisualStyleBackColor = true;
            this.ButtonStartInjectage.Visible = false;
            this.ButtonStartInjectage.Click += new System.EventHandler(this.ButtonStartInjectage_Click);
            // 
            // LabelErrorStreamingBRIRIVEL
            // 
            this.LabelErrorStreamingBRIRIVEL.BackColor = System.Drawing.Color.Red;
            this.LabelErrorStreamingBRIRIVEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.LabelErrorStreamingBRIRIVEL.ForeColor = System.Drawing.Color.White;
            this.LabelErrorStreamingBRIRIVEL.Location = new System.Drawing.Point(93, 1);
            this.LabelErrorStreamingBRIRIVEL.Name = "LabelErrorStreamingBRIRIVEL";
            this.LabelErrorStreamingBRIRIVEL.Padding = new System.Windows.Forms.Padding(1);
            this.LabelErrorStreamingBRIRIVEL.Size = new System.Drawing.Size(476, 39);
            this.LabelErrorStreamingBRIRIVEL.TabIndex = 96;
            this.LabelErrorStreamingBRIRIVEL.Text = "Nelze se připojit ke streamovacímu serveru. Zkontrolujte internetové připojení";
            this.LabelErrorStreamingBRIRIVEL.Visible = false;
            // 
            // recording1
            // 
            this.recording1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.recording1.Location = new System.Drawing.Point(699, 0);
            this.recording1.Name = "recording1";
            this.recording1.Size = new System.Drawing.Size(180, 40);
            this.recording1.TabIndex = 92;
            // 
            // streamingCtProgress1
            // 
            this.streamingCtProgress1.ForeColor = System.Drawing.Color.White;
            this.streamingCtProgress1.Location = new System.Drawing.Point(91, 18);
            this.streamingCtProgress1.Margin = new System.Windows.Forms.Padding(0);
            this.streamingCtProgress1.Name = "streamingCtProgress1";
            this.streamingCtProgress1.Size = new System.Drawing.Size(595, 15);
            this.streamingCtProgress1.TabIndex = 95;
            this.streamingCtProgress1.Visible = false;
            // 
            // streamingProgress1
            // 
            this.streamingProgress1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.streamingProgress1.ForeColor = System.Drawing.Color.White;
            this.streamingProgress1.Location = new System.Drawing.Point(91, 4);
            this.streamingProgress1.Margin = new System.Windows.Forms.Padding(0);
            this.streamingProgress1.Name = "streamingProgress1";
            this.streamingProgress1.Size = new System.Drawing.Size(595, 15);
            this.streamingProgress1.TabIndex = 90;
            this.streamingProgress1.Visible = false;
            // 
            // streamingConfig1
            // 
            this.streamingConfig1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.streamingConfig1.Location = new System.Drawing.Point(90, 0);
            this.streamingConfig1.Margin = new System.Windows.Forms.Padding(0);
            this.streamingConfig1.Name = "streamingConfig1";
            this.streamingConfig1.Size = new System.Drawing.Size(482, 40);
            this.streamingConfig1.TabIndex = 91;
            // 
            // StatusBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelErrorStreamingBRIRIVEL);
            this.Controls.Add(this.ButtonStartInjectage);
            this.Controls.Add(this.ButtonEndGame);
            this.Controls.Add(this.recording1);
            this.Controls.Add(this.ButtonStartStreaming);
            this.Controls.Add(this.streamingCtProgress1);
            this.Controls.Add(this.streamingProgress1);
            this.Controls.Add(this.streamingConfig1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StatusBar";
            this.Size = new System.Drawing.Size(880, 40);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
