using Newtonsoft.Json;
using System;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace MelbeVio
{
    #region EventArgs Classes
    public class ConnectionErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
    public class CommunicationErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
    public class ReceivedMessageEventArgs : EventArgs
    {
        public ReceivedMessage ReceivedMessage { get; set; }
    }
    public class TimeoutChangeEventArgs : EventArgs
    {
        public int Timeout { get; set; }
        public bool HomeTeam { get; set; }
    }
    public class ScoreChangeEventArgs : EventArgs
    {
        public int Score { get; set; }
        public bool HomeTeam { get; set; }
    }
    public class GameTimeChangeEventArgs : EventArgs
    {
        public TimeSpan GameTime { get; set; }
    }

    public class PeriodChangeEventArgs : EventArgs
    {
        public int Period { get; set; }
    }
    public class FaulChangeEventArgs : EventArgs
    {
        public int Foul { get; set; }
        public bool HomeTeam { get; set; }
    }
    public class ClockChangeEventArgs : EventArgs
    {
        public TimeSpan GameTime { get; set; }
        public bool IsRunning { get; set; }
    }
    public class TimeAdjustmentEventArgs : EventArgs
    {
        public TimeSpan GameTime { get; set; }
        public double Value { get; set; }
    }
    public class PossessionEventArgs : EventArgs
    {
        public int Team { get; set; }
        public TimeSpan Clock { get; set; }
    }
    public class ReceiveMessageErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
    public class ReceivedPacketEventArgs : EventArgs
    {
        public string Data { get; set; }
        public DateTime Received { get; set; }
    }
    public class PlayerFreeThrowEventArgs : EventArgs
    {
        public int pno { get; set; }
        public int teamNumber { get; set; }
        public int points { get; set; }
        public int number { get; set; }
        public int count { get; set; }
        public bool success { get; set; }
        public BoxScore.Player playerStats { get; set; }
        public Team.Person personInfo { get; set; }
    }
    public class PlayerScoringEventArgs : EventArgs
    {
        public int pno { get; set; }
        public int teamNumber { get; set; }
        public int points { get; set; }
        public BoxScore.Player playerStats { get; set; }
        public Team.Person personInfo { get; set; }
    }
    public class PlayerFoulEventArgs : EventArgs
    {
        public int pno { get; set; }
        public int teamNumber { get; set; }
        public string type { get; set; }
        public string subtype { get; set; }
        public BoxScore.Player playerStats { get; set; }
        public Team.Person personInfo { get; set; }
    }
    public class PlayerStealEventArgs : EventArgs
    {
        public int pno { get; set; }
        public int teamNumber { get; set; }
        public string type { get; set; }
        public string subtype { get; set; }
        public BoxScore.Player playerStats { get; set; }
        public Team.Person personInfo { get; set; }
    }
    public class PlayerTurnOverEventArgs : EventArgs
    {
        public int pno { get; set; }
        public int teamNumber { get; set; }
        public string type { get; set; }
        public string subtype { get; set; }
        public BoxScore.Player playerStats { get; set; }
        public Team.Person personInfo { get; set; }
    }
    public class PlayerBlockEventArgs : EventArgs
    {
        public int pno { get; set; }
        public int teamNumber { get; set; }
        public string type { get; set; }
        public string subtype { get; set; }
        public BoxScore.Player playerStats { get; set; }
        public Team.Person personInfo { get; set; }
    }
    public class PlayerReboundEventArgs : EventArgs
    {
        public int pno { get; set; }
        public int teamNumber { get; set; }
        public string type { get; set; }
        public string subtype { get; set; }
        public BoxScore.Player playerStats { get; set; }
        public Team.Person personInfo { get; set; }
    }
    public class JumpBallStartingGameEventArgs : EventArgs
    {
        public DateTime Received { get; set; }
        public DateTime TimeAltavelStats { get; set; }
    }
    #endregion
}
