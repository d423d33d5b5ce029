/*
 * Holds the data passed by dialog and media events: imported players, a chosen person, login
 * input, recording settings, image or video playback requests, title text and a selected
 * transmission. These types contain no logic or validation. Some expose public fields and others
 * expose auto-properties. Members that are never assigned keep their defaults of false, zero or
 * null.
 */
using System;
using System.Collections.Generic;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.vMixConfiguration;
using WcfService.Core.Entities.SmoothStreamingLive;

namespace BRIRIVEL.Encoder.Produkce.Classes.EventArgs
{
    public class ImportTextFile : System.EventArgs
    {
        public List<Player> Players { get; set; }
        public bool HomeTeam { get; set; }
        public bool Canceled { get; set; }
    }

    public class ContinueExistingEventArgs : System.EventArgs
    {
        public bool SelectTransmission;
        public int ContinueVideoId;
    }

    public class PersonChoosenEventArgs : System.EventArgs
    {
        public Player PersonChoosen { get; set; }
        public bool HomeTeam { get; set; }
    }

    public class LoginEventArgs : System.EventArgs
    {
        public string UserName;
        public string Password;
        public bool Canceled;
    }

    public class RecordingConfigEventArgs : System.EventArgs
    {
        public RecordingConfig RecordingConfig { get; set; }
    }

    public class ShowImageEventArgs : System.EventArgs
    {
        public string FileName { get; set; }
        public string Effect { get; set; }
        public int Duration { get; set; }
    }

    /// <summary>
    /// Has the same members as ShowImageEventArgs: a file name, an effect name and a duration, none
    /// of which is checked.
    /// </summary>
    public class StartVideoEventArgs : System.EventArgs
    {
        public string FileName { get; set; }
        public string Effect { get; set; }
        public int Duration { get; set; }
    }

    public class TitleOtherShownEventArgs : System.EventArgs
    {
        public string TextLine1 { get; set; }
        public string FullName { get; set; }
        public string Logo { get; set; }
    }

    /// <summary>
    /// Selected is a Transmission from WcfService.Core.Entities.SmoothStreamingLive and stays null
    /// until it is assigned.
    /// </summary>
    public class TransmissionEventArgs : System.EventArgs
    {
        public bool Canceled;
        public Transmission Selected;
    }
}
