/*
 * Holds the scoreboard import settings and turns incoming statistics into events. The active
 * source is set by SetNewImportType or read by Load from Config\Settings.xml. The Is... checks
 * combine that source with the transmission's SportTypeId, and every handler is gated by them.
 * MelbeVio messages arrive through the static Reader.ReceivedMessage subscription made in the
 * constructor. Altavel web statistics are pulled either synchronously through
 * AltavelLiveStat.ReadData or asynchronously with a WebClient. Both paths cache the latest team
 * data and raise the team shortcut and name events only while that cache is null, and Save writes
 * the state back into the same XML file.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using BRIRIVEL.Core.Entities.AltavelLiveStat;
using BRIRIVEL.Encoder.Produkce.Classes;
using MelbeVio;
using System.Net;
using System.Xml.Serialization;
using System.Windows;

namespace BRIRIVEL.Encoder.Produkce.ActionController
{
    public class ImportController
    {
        /// <summary>
        /// All of these events are raised with a null sender, so handlers cannot use the sender to
        /// find this controller.
        /// </summary>
        public event EventHandler<EventArgs> AltavelWebStatisticsConnecting;
        public event EventHandler<EventArgs> AltavelWebStatisticsReceived;
        public event EventHandler<EventArgs> AltavelWebStatisticsError;
        public event EventHandler<EventArgs> MelbeVioStatisticsReceived;
        public event EventHandler<TeamsShortcutChangeEventsArgs> TeamsShortcutChange;
        public event EventHandler<TeamsNameChangeEventsArgs> TeamsNameChange;
        public event EventHandler<ImportSystemTypeEventsArgs> SettingsChange;
        /// <summary>
        /// Each On... method copies the delegate to a local before the null check, so an
        /// unsubscribe between the check and the call cannot cause a null invocation.
        /// </summary>
        private void OnAltavelWebStatisticsConnecting(EventArgs e)
        {
            EventHandler<EventArgs> connecting = AltavelWebStatisticsConnecting;
            if (connecting != null)
            {
                connecting(null, e);
            }
        }
        private void OnAltavelWebStatisticsReceived(EventArgs e)
        {
            EventHandler<EventArgs> received = AltavelWebStatisticsReceived;
            if (received != null)
            {
                received(null, e);
            }
        }
        private void OnAltavelWebStatisticsError(EventArgs e)
        {
            EventHandler<EventArgs> error = AltavelWebStatisticsError;
            if (error != null)
            {
                error(null, e);
            }
        }
        private void OnMelbeVioStatisticsReceived(EventArgs e)
        {
            EventHandler<EventArgs> received = MelbeVioStatisticsReceived;
            if (received != null)
            {
                received(null, e);
            }
        }
        private void OnTeamsShortcutChange(TeamsShortcutChangeEventsArgs e)
        {
            EventHandler<TeamsShortcutChangeEventsArgs> shortcutChange = TeamsShortcutChange;
            if (shortcutChange != null)
            {
                shortcutChange(null, e);
            }
        }
        private void OnTeamsNameChange(TeamsNameChangeEventsArgs e)
        {
            EventHandler<TeamsNameChangeEventsArgs> nameChange = TeamsNameChange;
            if (nameChange != null)
            {
                nameChange(null, e);
            }
        }
        private void OnSettingsChange(ImportSystemTypeEventsArgs e)
        {
            EventHandler<ImportSystemTypeEventsArgs> settingsChange = SettingsChange;
            if (settingsChange != null)
            {
                settingsChange(null, e);
            }
        }



        /// <summary>
        /// ImportSetting is filled by Load and written by Save; both references stay fixed for the
        /// controller's lifetime while their contents change.
        /// </summary>
        public readonly Settings ImportSetting = new Settings();
        public readonly SettingsTeamInfo TeamInfo = new SettingsTeamInfo();

        /// <summary>
        /// Latest Altavel web result, null until a fetch succeeds. A failed synchronous read also
        /// sets it back to null, so the next successful async result raises the team events again.
        /// </summary>
        private DataRow LastAltavelWebStatsData = null;

        public DataRow GetLastAltavelWebStatsData()
        {
            return LastAltavelWebStatsData;
        }

        /// <summary>
        /// Team data cached from the MelbeVio reader; while it is null, the next teams message
        /// raises the shortcut and name events.
        /// </summary>
        private MelbeVio.Team.TeamData MelbeVioTeamData = null;
        private string ConfigFile = AppDomain.CurrentDomain.BaseDirectory + @"\Config\Settings.xml";
        public ImportController()
        {
            // Subscribes to a static reader event; messages are dropped by the handler unless the
            // MelbeVio import is active.
            MelbeVio.Reader.ReceivedMessage += Reader_ReceivedMessage;
        }

        private void Reader_ReceivedMessage(object sender, ReceivedMessageEventArgs e)
        {
            if (IsImportBasketbalMelbeVio())
            {
                string messageType = e.ReceivedMessage.GetMessageType();
                // Only "teams" messages are handled; other message types pass through without any
                // event.
                if (messageType == "teams")
                {
                    OnMelbeVioStatisticsReceived(new EventArgs());
                    // Shortcuts and names are pushed only while nothing is cached. If
                    // Reader.TeamData is null, the events carry nulls, null is cached again, and
                    // the next teams message repeats them.
                    if (MelbeVioTeamData == null)
                    {
                        TeamsShortcutChangeEventsArgs e1 = new TeamsShortcutChangeEventsArgs();
                        e1.HomeShortcut = (MelbeVio.Reader.TeamData == null) ? null : MelbeVio.Reader.TeamData.GetTeam1().Shortcut;
                        e1.AwayShortcut = (MelbeVio.Reader.TeamData == null) ? null : MelbeVio.Reader.TeamData.GetTeam2().Shortcut;
                        OnTeamsShortcutChange(e1);

                        TeamsNameChangeEventsArgs e2 = new TeamsNameChangeEventsArgs();
                        e2.HomeName = (MelbeVio.Reader.TeamData == null) ? null : MelbeVio.Reader.TeamData.GetTeam1().Name;
                        e2.AwayName = (MelbeVio.Reader.TeamData == null) ? null : MelbeVio.Reader.TeamData.GetTeam2().Name;
                        OnTeamsNameChange(e2);
                    }
                    this.MelbeVioTeamData = MelbeVio.Reader.TeamData;
                }
            }
        }

        /// <summary>
        /// Blocking fetch: raises connecting, then either error or received, and returns the same
        /// value it stores as the latest result.
        /// </summary>
        public DataRow ReadAltavelLiveStatWeb()
        {
            // Throws when the web import is disabled; the async path instead completes silently in
            // that case.
            if (!IsImportBasketbalAltavelWeb()) throw new NotImplementedException("Ctu import ALTAVEL STATS Web ale tento import neni povolen");
            OnAltavelWebStatisticsConnecting(new EventArgs());
            LastAltavelWebStatsData = AltavelLiveStat.ReadData();
            // Null from ReadData covers a failed download, an "Error" body and a failed
            // deserialization alike.
            if(LastAltavelWebStatsData == null) OnAltavelWebStatisticsError(new EventArgs());
            else OnAltavelWebStatisticsReceived(new EventArgs());
            return LastAltavelWebStatsData;
        }

        /// <summary>
        /// Starts a non-blocking fetch with no connecting event; the result is handled in
        /// Wc_DownloadStringCompleted.
        /// </summary>
        public void ReadAltavelLiveStatWebAsync()
        {
            WebClientWithTimeout wc = new WebClientWithTimeout(3000);
            wc.Encoding = System.Text.Encoding.UTF8;
            // The {VideoId} placeholder in the configured URL template is replaced with the
            // program's current video id.
            String altavelLiveStatUrl = BRIRIVEL.Encoder.Produkce.Classes.Settings.WcfDataService.AltavelLiveStatsWebClient.Replace("{VideoId}", Program.VideoId.ToString());
            wc.DownloadStringCompleted += Wc_DownloadStringCompleted;
            wc.DownloadStringAsync(new Uri(altavelLiveStatUrl));
        }

        /// <summary>
        /// Disposes the client first. Each failure path raises the error event only if the web
        /// import is still enabled when the download completes, because the import type can change
        /// while the request runs.
        /// </summary>
        private void Wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (e.Error != null)
            {
                if(IsImportBasketbalAltavelWeb()) OnAltavelWebStatisticsError(new EventArgs());
                return;
            }
            // A body that is exactly "Error" is treated as a failure, as in
            // AltavelLiveStat.ReadData.
            if (e.Result == "Error")
            {
                if(IsImportBasketbalAltavelWeb()) OnAltavelWebStatisticsError(new EventArgs());
                return;
            }
            DataRow result = null;
            XmlSerializer x = new XmlSerializer(typeof(DataRow));
            System.IO.StringReader stringReader = new System.IO.StringReader(e.Result);
            try
            {
                result = (DataRow)x.Deserialize(stringReader);
            }
            catch (Exception)
            {
                if(IsImportBasketbalAltavelWeb()) OnAltavelWebStatisticsError(new EventArgs());
                return;
            }

            // Team events fire only for the first result after the cache was null; later results
            // with different teams update the cache but raise no name or shortcut events.
            if (LastAltavelWebStatsData == null)
            {
                TeamsShortcutChangeEventsArgs e1 = new TeamsShortcutChangeEventsArgs();
                e1.HomeShortcut = (result == null) ? null : result.Home.ShortCut;
                e1.AwayShortcut = (result == null) ? null : result.Away.ShortCut;
                OnTeamsShortcutChange(e1);

                TeamsNameChangeEventsArgs e2 = new TeamsNameChangeEventsArgs();
                e2.HomeName = (result == null) ? null : result.Home.Name;
                e2.AwayName = (result == null) ? null : result.Away.Name;
                OnTeamsNameChange(e2);
            }
            LastAltavelWebStatsData = result;
            // The cache is updated even when the import has been disabled, but the received event
            // is raised only while it is enabled.
            if (IsImportBasketbalAltavelWeb()) OnAltavelWebStatisticsReceived(new EventArgs());
        }

        /// <summary>
        /// Set only by SetNewImportType and Load; the setting is combined with the sport check in
        /// IsImportBasketbalAltavelWeb.
        /// </summary>
        private bool ImportAltavelWebStatistics { get; set; }
        public ImportSystemType GetImportType()
        {
            return ActualImportType;
        }
        /// <summary>
        /// Holds the enum's zero value until Load or SetNewImportType assigns it.
        /// </summary>
        private ImportSystemType ActualImportType;
        public bool IsImportBasketbalMelbeVio()
        {
            return (Program.TransmisionSettings.SportTypeId == 3) && (ActualImportType == ImportSystemType.MelbeVioBasket);
        }
        public bool IsImportBasketbalMondo()
        {
            return (Program.TransmisionSettings.SportTypeId == 3) && (ActualImportType == ImportSystemType.MondoBasket);
        }
        /// <summary>
        /// The web import is ruled out whenever MelbeVio is active, so the two sources never feed
        /// data together even if ImportAltavelWebStatistics is true.
        /// </summary>
        public bool IsImportBasketbalAltavelWeb()
        {
            return !IsImportBasketbalMelbeVio() && (Program.TransmisionSettings.SportTypeId == 3) && this.ImportAltavelWebStatistics;
        }
        /// <summary>
        /// Always raises SettingsChange, even when neither value changed. It does not persist
        /// anything, so Save must be called to keep the new values.
        /// </summary>
        public void SetNewImportType(ImportSystemType importType, bool hasActiveAltavelWebStats)
        {
            ImportSystemType oldImportType = ActualImportType;
            ActualImportType = importType;
            bool oldImportAltavelWebStatistics = ImportAltavelWebStatistics;
            ImportAltavelWebStatistics = hasActiveAltavelWebStats;

            OnSettingsChange(new ImportSystemTypeEventsArgs {
                OldImportSystemType = oldImportType,
                NewImportSystemType = ActualImportType,
                OldImportAltavelWebStatistics = oldImportAltavelWebStatistics,
                NewImportAltavelWebStatistics = hasActiveAltavelWebStats,
            });
        }


        /// <summary>
        /// Returns false when the file or the ImportController element is missing, leaving the
        /// other settings at their current values.
        /// </summary>
        public bool Load()
        {
            // The MelbeVio defaults are assigned before the file check, so they apply even when
            // Load returns false.
            ImportSetting.MelbeVio.IpAddress = "127.0.0.1";
            ImportSetting.MelbeVio.Port = 7677;
            if (!File.Exists(ConfigFile)) return false;
            XDocument doc = XDocument.Load(ConfigFile);
            XElement rootElement = doc.Root;
            XElement detailsElement = rootElement.Element("ImportController");
            if (detailsElement == null) return false;
            // The ActualImportType attribute is required: a missing attribute makes Value be read
            // from null and throws.
            ActualImportType = (ImportSystemType)detailsElement.Attribute("ActualImportType").Value.ToInteger();

            XElement altavelWebPart = detailsElement.Element("AltavelWeb");
            if (altavelWebPart != null)
            {
                // Convert.ToBoolean accepts only "True" or "False" (case-insensitive) and throws
                // on any other text.
                this.ImportAltavelWebStatistics = Convert.ToBoolean(altavelWebPart.Attribute("ImportAltavelWebStatistics").Value);
            }

            XElement melbeVioPart = detailsElement.Element("MelbeVio");
            if (melbeVioPart != null)
            {
                ImportSetting.MelbeVio.IpAddress = melbeVioPart.Attribute("IpAddress") == null ? "127.0.0.1" : melbeVioPart.Attribute("IpAddress").Value.ToString();
                // IpAddress and Port fall back to the defaults when absent, but a non-numeric Port
                // makes int.Parse throw.
                ImportSetting.MelbeVio.Port = melbeVioPart.Attribute("Port") == null ? 7677 : int.Parse(melbeVioPart.Attribute("Port").Value.ToString());
                // GameTime and AttackTime have no fallback, so they must be present whenever the
                // MelbeVio element exists.
                ImportSetting.MelbeVio.GameTime = (MelbeVioGameTime)melbeVioPart.Attribute("GameTime").Value.ToInteger();
                ImportSetting.MelbeVio.AttackTime = (MelbeVioAttackTime)melbeVioPart.Attribute("AttackTime").Value.ToInteger();
                ImportSetting.MelbeVio.Debug = melbeVioPart.Attribute("Debug") == null ? false : Convert.ToBoolean(melbeVioPart.Attribute("Debug").Value.ToString());
            }

            XElement mondoPart = detailsElement.Element("Mondo");
            if (mondoPart != null)
            {
                // A missing PortName becomes an empty string, and a missing PortOpen means closed.
                ImportSetting.Mondo.PortName = mondoPart.Attribute("PortName") == null ? "" : mondoPart.Attribute("PortName").Value.ToString();
                ImportSetting.Mondo.PortOpen = mondoPart.Attribute("PortOpen") == null ? false : Convert.ToBoolean(mondoPart.Attribute("PortOpen").Value.ToString());
            }


            return true;

        }

        /// <summary>
        /// Requires the config file to exist and edits it in place. Any missing ImportController,
        /// Mondo, MelbeVio or AltavelWeb element is created, and the rest of the file is kept.
        /// </summary>
        public void Save()
        {
            if (!File.Exists(ConfigFile)) throw new NotImplementedException();
            XDocument doc = XDocument.Load(ConfigFile);
            XElement rootElement = doc.Root;
            XElement detailsElement = rootElement.Element("ImportController");
            if (detailsElement == null)
            {
                detailsElement = new XElement("ImportController");
                rootElement.Add(detailsElement);
            }
            detailsElement.SetAttributeValue("ActualImportType", (int)ActualImportType);

            XElement mondoPart = detailsElement.Element("Mondo");
            if (mondoPart == null)
            {
                mondoPart = new XElement("Mondo");
                detailsElement.Add(mondoPart);
            }
            // The Mondo values are read through the Program.ImportController instance, not through
            // this object's own ImportSetting.
            mondoPart.SetAttributeValue("PortName", Program.ImportController.ImportSetting.Mondo.PortName);
            mondoPart.SetAttributeValue("PortOpen", Program.ImportController.ImportSetting.Mondo.PortOpen);


            XElement melbeVioPart = detailsElement.Element("MelbeVio");
            if (melbeVioPart == null)
            {
                melbeVioPart = new XElement("MelbeVio");
                detailsElement.Add(melbeVioPart);
            }
            // Debug is not written here; SetAttributeValue leaves any existing Debug attribute as
            // it was.
            melbeVioPart.SetAttributeValue("IpAddress", ImportSetting.MelbeVio.IpAddress);
            melbeVioPart.SetAttributeValue("Port", ImportSetting.MelbeVio.Port);
            melbeVioPart.SetAttributeValue("GameTime", (int)ImportSetting.MelbeVio.GameTime);
            melbeVioPart.SetAttributeValue("AttackTime", (int)ImportSetting.MelbeVio.AttackTime);

            XElement altavelWebPart = detailsElement.Element("AltavelWeb");
            if (altavelWebPart == null)
            {
                altavelWebPart = new XElement("AltavelWeb");
                detailsElement.Add(altavelWebPart);
            }
            altavelWebPart.SetAttributeValue("ImportAltavelWebStatistics", this.ImportAltavelWebStatistics);

            doc.Save(ConfigFile);
        }


    }

    public class Settings
    {
        public SettingsMelbeVio MelbeVio { get; set; }
        public SettingsMondo Mondo { get; set; }
        public Settings()
        {
            MelbeVio = new SettingsMelbeVio();
            Mondo = new SettingsMondo();
        }
    }
    public class SettingsMondo
    {
        public string PortName { get; set; }
        public bool PortOpen { get; set; }
        /// <summary>
        /// Each SettingsMondo creates its own Mondo reader instance when it is constructed.
        /// </summary>
        public BRIRIVEL.Encoder2018.Mondo.Reader MondoReader = new BRIRIVEL.Encoder2018.Mondo.Reader();
        public SettingsMondo()
        {
        }
    }
    public class SettingsMelbeVio
    {
        public String IpAddress { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// IsConnected is neither read by Load nor written by Save.
        /// </summary>
        public bool IsConnected { get; set; }
        public MelbeVioGameTime GameTime { get; set; }
        public MelbeVioAttackTime AttackTime { get; set; }
        public bool Debug { get; set; }
        public SettingsMelbeVio()
        {
        }
    }
    public class SettingsTeamInfo
    {
        public String HomeName { get; set; }
        public String AwayName { get; set; }
        public String HomeShortcut { get; set; }
        public String AwayShortcut { get; set; }
    }


}
