/*
 * Connects over TCP to a feed of JSON basketball game messages, keeps the latest message of each
 * kind in static properties and turns changes into events. Connect opens the socket, and
 * ConnectCallback starts the receive loop and sends a parameters request. Each ReceiveCallback
 * decodes the bytes as UTF-8, splits them after a closing brace followed by CRLF, and hands every
 * piece to OnReceivedMessage. That method joins pieces whose type is Unknown onto a pending
 * fragment, stores status, teams, boxscore, officials, setup, playbyplay and action data, and
 * raises scoreboard or player events. Status values are compared against a static
 * ScoreBoardMelbeVio holding the last ones, so most change events fire only on a difference.
 */
using Newtonsoft.Json;
using System;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace MelbeVio
{
    #region EventArgs Classes
    /// <summary>
    /// Raised by Connect with a generic Cannot connect exception when the socket is not connected
    /// after the three-second wait, and by ConnectCallback with the SocketException that EndConnect
    /// throws.
    /// </summary>
    public class ConnectionErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
    /// <summary>
    /// Carries the exception from a failed EndSend in SendCallback; Disconnect runs right after
    /// this is raised.
    /// </summary>
    public class CommunicationErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
    /// <summary>
    /// Wraps one split message; OnReceivedMessage may replace ReceivedMessage with a reassembled
    /// message before subscribers see it.
    /// </summary>
    public class ReceivedMessageEventArgs : EventArgs
    {
        public ReceivedMessage ReceivedMessage { get; set; }
    }
    /// <summary>
    /// Timeout is the number of timeouts taken in the current period: the allowance from
    /// GetTimeoutCountForPeriod minus the remaining count in the status message. HomeTeam is true
    /// for team number 1.
    /// </summary>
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

    /// <summary>
    /// Overtime periods are counted on from the four regular ones, so the first overtime arrives as
    /// 5.
    /// </summary>
    public class PeriodChangeEventArgs : EventArgs
    {
        public int Period { get; set; }
    }
    /// <summary>
    /// Foul is the team foul total from the status message, raised only when it differs from the
    /// last stored value.
    /// </summary>
    public class FaulChangeEventArgs : EventArgs
    {
        public int Foul { get; set; }
        public bool HomeTeam { get; set; }
    }
    /// <summary>
    /// Raised on every status message, changed or not, with the status clock and whether the
    /// clockRunning flag is 1.
    /// </summary>
    public class ClockChangeEventArgs : EventArgs
    {
        public TimeSpan GameTime { get; set; }
        public bool IsRunning { get; set; }
    }
    /// <summary>
    /// Value is the adjustment parsed from the action's value with commas read as decimal points;
    /// GameTime is the action's clock.
    /// </summary>
    public class TimeAdjustmentEventArgs : EventArgs
    {
        public TimeSpan GameTime { get; set; }
        public double Value { get; set; }
    }
    /// <summary>
    /// Team is the team number from the status message; Clock is filled only for possession changes
    /// and stays TimeSpan.Zero for possession arrow changes.
    /// </summary>
    public class PossessionEventArgs : EventArgs
    {
        public int Team { get; set; }
        public TimeSpan Clock { get; set; }
    }
    /// <summary>
    /// Carries any exception thrown while receiving, decoding or dispatching a read, including one
    /// thrown by a subscriber of any event raised during dispatch; the connection is closed after
    /// it.
    /// </summary>
    public class ReceiveMessageErrorEventArgs : EventArgs
    {
        public Exception Exception { get; set; }
    }
    /// <summary>
    /// Data is the whole decoded chunk of one read before splitting, so it may hold several
    /// messages or only part of one.
    /// </summary>
    public class ReceivedPacketEventArgs : EventArgs
    {
        public string Data { get; set; }
        public DateTime Received { get; set; }
    }
    /// <summary>
    /// number and count come from subType, so 2of3 gives number 2 and count 3; any other subType
    /// leaves both at -99999. success is true when the action's success flag is 1.
    /// </summary>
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
    /// <summary>
    /// points is 2 for a 2pt action and 3 for a 3pt action; raised only for successful shots whose
    /// pno is not 0.
    /// </summary>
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
    /// <summary>
    /// Received is the local time when the action was processed and TimeAltavelStats the action's
    /// timeActual, so a subscriber can compare the local clock with the feed's.
    /// </summary>
    public class JumpBallStartingGameEventArgs : EventArgs
    {
        public DateTime Received { get; set; }
        public DateTime TimeAltavelStats { get; set; }
    }
    #endregion

    /// <summary>
    /// All state is static, so there is one connection at a time, and every event is raised with a
    /// null sender. Handlers run synchronously on the thread running the socket callback, so a slow
    /// handler delays the next read.
    /// </summary>
    public static class Reader
    {
        /// <summary>
        /// Null when not connected; Disconnect sets it back to null, and the send and receive
        /// callbacks check it before use.
        /// </summary>
        private static Socket socket;
        /// <summary>
        /// Text of a piece whose type was Unknown, kept until a later piece completes it; Connect
        /// resets it to null.
        /// </summary>
        private static string unProcessedMessagePart;
        /// <summary>
        /// Created anew by Connect for each connection and shared by every ReceiveCallback of that
        /// connection.
        /// </summary>
        private static Decoder decoder;
        public static event EventHandler<JumpBallStartingGameEventArgs> JumpBallStartingGame;
        /// <summary>
        /// Each On method raises its event with a null sender and does nothing when the event has
        /// no subscribers.
        /// </summary>
        private static void OnJumpBallStartingGame(JumpBallStartingGameEventArgs e)
        {
            JumpBallStartingGame?.Invoke(null, e);
        }
        public static event EventHandler<PlayerScoringEventArgs> PlayerScoring;
        private static void OnPlayerScoring(PlayerScoringEventArgs e)
        {
            PlayerScoring?.Invoke(null, e);
        }
        public static event EventHandler<PlayerFreeThrowEventArgs> PlayerFreeThrow;
        private static void OnPlayerFreeThrow(PlayerFreeThrowEventArgs e)
        {
            PlayerFreeThrow?.Invoke(null, e);
        }
        public static event EventHandler<PlayerBlockEventArgs> PlayerBlock;
        private static void OnPlayerBlock(PlayerBlockEventArgs e)
        {
            PlayerBlock?.Invoke(null, e);
        }
        public static event EventHandler<PlayerTurnOverEventArgs> PlayerTurnOver;
        private static void OnPlayerTurnOver(PlayerTurnOverEventArgs e)
        {
            PlayerTurnOver?.Invoke(null, e);
        }
        public static event EventHandler<PlayerStealEventArgs> PlayerSteal;
        private static void OnPlayerSteal(PlayerStealEventArgs e)
        {
            PlayerSteal?.Invoke(null, e);
        }
        public static event EventHandler<PlayerReboundEventArgs> PlayerRebound;
        private static void OnPlayerRebound(PlayerReboundEventArgs e)
        {
            PlayerRebound?.Invoke(null, e);
        }
        public static event EventHandler<PlayerFoulEventArgs> PlayerFaul;
        private static void OnPlayerFaul(PlayerFoulEventArgs e)
        {
            PlayerFaul?.Invoke(null, e);
        }
        public static event EventHandler<PossessionEventArgs> PossessionArrowChange;
        private static void OnPossessionArrowChange(PossessionEventArgs e)
        {
            PossessionArrowChange?.Invoke(null, e);
        }
        public static event EventHandler<PossessionEventArgs> PossessionChange;
        private static void OnPossessionChange(PossessionEventArgs e)
        {
            PossessionChange?.Invoke(null, e);
        }
        public static event EventHandler<TimeAdjustmentEventArgs> TimeAdjustment;
        private static void OnTimeAdjustment(TimeAdjustmentEventArgs e)
        {
            TimeAdjustment?.Invoke(null, e);
        }
        public static event EventHandler<ClockChangeEventArgs> ClockChange;
        private static void OnClockChange(ClockChangeEventArgs e)
        {
            ClockChange?.Invoke(null, e);
        }
        public static event EventHandler<FaulChangeEventArgs> FaulChange;
        private static void OnFaulChange(FaulChangeEventArgs e)
        {
            FaulChange?.Invoke(null, e);
        }
        public static event EventHandler<PeriodChangeEventArgs> PeriodChange;
        private static void OnPeriodChange(PeriodChangeEventArgs e)
        {
            PeriodChange?.Invoke(null, e);
        }
        public static event EventHandler<GameTimeChangeEventArgs> GameTimeChange;
        private static void OnGameTimeChange(GameTimeChangeEventArgs e)
        {
            GameTimeChange?.Invoke(null, e);
        }
        public static event EventHandler<ScoreChangeEventArgs> ScoreChange;
        private static void OnScoreChange(ScoreChangeEventArgs e)
        {
            ScoreChange?.Invoke(null, e);
        }
        public static event EventHandler<TimeoutChangeEventArgs> TimeoutChange;
        private static void OnTimeoutChange(TimeoutChangeEventArgs e)
        {
            TimeoutChange?.Invoke(null, e);
        }


        // eventy kotre zacina hru su nad tym
        //----------------------------------------------------------

        public static Status.DataRow StatusData { get; private set; }
        /// <summary>
        /// Each of these holds the latest message of its type and is replaced whole on every
        /// arrival of that type. Disconnect clears TeamData and BoxScoreData; the others keep their
        /// last value across reconnects.
        /// </summary>
        public static Team.TeamData TeamData { get; private set; }
        public static BoxScore.BoxScoreData BoxScoreData { get; private set; }
        public static Setup.SetupData SetupData { get; private set; }
        public static Official.OfficialData OfficialData { get; private set; }
        public static Action.ActionData ActionData { get; private set; }
        public static PlayByPlay.PlayByPlayData PlayByPlayData { get; private set; }
        public static event EventHandler<CommunicationErrorEventArgs> CommunicationError;
        private static void OnCommunicationError(CommunicationErrorEventArgs e)
        {
            CommunicationError?.Invoke(null, e);
        }
        /// <summary>
        /// Raised once per read with the decoded chunk, before it is split and before any message
        /// event from that chunk.
        /// </summary>
        public static event EventHandler<ReceivedPacketEventArgs> ReceivedPacket;
        private static void OnReceivedPacket(ReceivedPacketEventArgs e)
        {
            ReceivedPacket?.Invoke(null, e);
        }



        /// <summary>
        /// Raised last in OnReceivedMessage for every complete message of any type, after its data
        /// and derived events are handled; fragments still waiting for their rest are not raised.
        /// </summary>
        public static event EventHandler<ReceivedMessageEventArgs> ReceivedMessage;
        private static void OnReceivedMessage(ReceivedMessageEventArgs e)
        {
            /*
             * Tu sa zachytavaju connection eventy tj prichazaju zo stromu
             */
            if (e.ReceivedMessage.GetMessageType() == "Unknown")
            {
                // The pending fragment is consulted only when the new piece alone is Unknown; a
                // piece with a known type is processed directly and leaves the fragment as it is.
                if(unProcessedMessagePart != null)
                {
                    // message is splited to two proto objects
                    string completText = unProcessedMessagePart + e.ReceivedMessage.Text;
                    // Plain concatenation works because the split dropped only the whitespace and
                    // CRLF after a closing brace, so the tail of a message cut at a read boundary
                    // follows its head unchanged. The Received time of the newer piece is kept.
                    e.ReceivedMessage = new ReceivedMessage() { Text = completText, Received = e.ReceivedMessage.Received };
                    if (e.ReceivedMessage.GetMessageType() != "Unknown")
                    {
                        // found valid messageType for two proto objects
                        // so remove old message
                        unProcessedMessagePart = null;
                    }
                    else
                    {
                        // next iteration
                        unProcessedMessagePart = e.ReceivedMessage.Text;
                        // Still Unknown: the joined text becomes the new fragment, so pieces
                        // accumulate across reads until the joined text has a known type.
                        return;
                    }
                }
                else
                {
                    // 0 level iteration, didnt find valid messageType
                    unProcessedMessagePart = e.ReceivedMessage.Text;
                    // First Unknown piece: stored and not raised, waiting for the next piece.
                    return;
                }
            }


            System.Diagnostics.Debug.WriteLine("MelbeVio.OnReceivedMessage: " + e.ReceivedMessage.GetMessageType());
            switch (e.ReceivedMessage.GetMessageType())
            {
                case "status":
                    {
                        // StatusData is replaced before the scoreboard update, so handlers of the
                        // score, period, clock and possession events can already read the new row.
                        StatusData = new Status.DataRow(e.ReceivedMessage);
                        UpdateMelbeVioScoreBoard(StatusData);
                        break;
                    }
                case "teams":
                    {
                        TeamData = new Team.TeamData(e.ReceivedMessage);
                        break;
                    }
                case "boxscore":
                    {
                        // The action branches below read BoxScoreData and TeamData for player
                        // stats and person info, so they depend on boxscore and teams messages
                        // having arrived first.
                        BoxScoreData = new BoxScore.BoxScoreData(e.ReceivedMessage);
                        break;
                    }
                case "officials":
                    {
                        OfficialData = new Official.OfficialData(e.ReceivedMessage);
                        break;
                    }
                case "setup":
                    {
                        SetupData = new Setup.SetupData(e.ReceivedMessage);
                        break;
                    }
                case "playbyplay":
                    {
                        PlayByPlayData = new PlayByPlay.PlayByPlayData(e.ReceivedMessage);
                        break;
                    }
                case "action":
                    {
                        // ActionData is replaced before the checks, and the checked action types
                        // are all different, so one action raises at most one of the events below.
                        // Scoring and foul fire only when edited is set; every other branch fires
                        // only when edited is DateTime.MinValue, and all of them skip actions with
                        // deleted set.
                        ActionData = new Action.ActionData(e.ReceivedMessage);
                        // toto su eventy ktore mozu zastavit hru ak subscriber vynecha event

                        // UPOZORNENIE NA ACTIONS:
                        // pre istotu procesuj len edited a neprocesuj deleted
                        // kedze fibastats posiela istu akciu dvakrat, raz default a potom
                        // edited ... aj ked v oboch pripadoch je to ista akcia                        

                        #region Clock event
                        if (ActionData.DataRow.actionType == "clock" && ActionData.DataRow.subType == "adjustment"
                            && ActionData.DataRow.edited == DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            TimeAdjustmentEventArgs args = new TimeAdjustmentEventArgs();
                            args.GameTime = ActionData.DataRow.clock;
                            // The value's text has commas turned into dots and is parsed with the
                            // invariant culture, so 1,5 and 1.5 both give 1.5; text that is not a
                            // number throws and ends the connection through ReceiveCallback.
                            args.Value = double.Parse(ActionData.DataRow.value.ToString().Replace(",", "."), CultureInfo.InvariantCulture);
                            OnTimeAdjustment(args);
                        }
#endregion

#region Free Throw
                        // Any non-empty subType passes, so a subType outside the six mapped below
                        // still raises the event, with the -99999 markers.
                        if (ActionData.DataRow.actionType == "freethrow" && !string.IsNullOrEmpty(ActionData.DataRow.subType) &&
                            ActionData.DataRow.edited == DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // ! nemusi byt spravny
                            // pretoze ak sa updatuje playerName tak mi go neposle pokial sa nezmeni stat hraca
                            BoxScore.Player ps = BoxScoreData.GetPlayerRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            // Both lookups go through BoxScoreData and TeamData, which start null
                            // and are cleared by Disconnect.
                            Team.Person pi = TeamData.GetPersonRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);

                            // -99999 marks a subType not matched below; the matches exclude each
                            // other, so at most one assignment applies. Example: 1of2 gives number
                            // 1 and count 2.
                            int number = -99999;
                            int count = -99999;
                            if (ActionData.DataRow.subType == "1of1") { number = 1; count = 1; }
                            if (ActionData.DataRow.subType == "1of2") { number = 1; count = 2; }
                            if (ActionData.DataRow.subType == "2of2") { number = 2; count = 2; }
                            if (ActionData.DataRow.subType == "1of3") { number = 1; count = 3; }
                            if (ActionData.DataRow.subType == "2of3") { number = 2; count = 3; }
                            if (ActionData.DataRow.subType == "3of3") { number = 3; count = 3; }

                            // points is not set here and stays 0; success maps the flag value 1 to
                            // true and any other value to false.
                            OnPlayerFreeThrow(new PlayerFreeThrowEventArgs() { pno = ActionData.DataRow.pno, teamNumber = ActionData.DataRow.teamNumber, number = number, count = count, personInfo = pi, playerStats = ps, success = ActionData.DataRow.success == 1 });
                        }
#endregion

#region Player Scoring
                        // Only made shots tied to a player fire: success must be 1, subType
                        // non-empty and pno not 0.
                        if ((ActionData.DataRow.actionType == "2pt" 
                            || ActionData.DataRow.actionType == "3pt") 
                            && ActionData.DataRow.success == 1 && !string.IsNullOrEmpty(ActionData.DataRow.subType)
                            && ActionData.DataRow.pno != 0 &&
                            ActionData.DataRow.edited != DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // The -9999999 start value cannot reach the event, since the condition
                            // above admits only 2pt and 3pt.
                            int points = -9999999;
                            if (ActionData.DataRow.actionType == "2pt") { points = 2; }
                            if (ActionData.DataRow.actionType == "3pt") { points = 3; }
                            // ! nemusi byt spravny
                            // pretoze ak sa updatuje playerName tak mi go neposle pokial sa nezmeni stat hraca
                            BoxScore.Player ps = BoxScoreData.GetPlayerRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            Team.Person pi = TeamData.GetPersonRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);

                            OnPlayerScoring(new PlayerScoringEventArgs() { pno = ActionData.DataRow.pno, teamNumber = ActionData.DataRow.teamNumber, points = points, personInfo = pi, playerStats = ps });
                        }
#endregion

#region Player Foul
                        // No pno check is made here, unlike the scoring, turnover and steal
                        // branches, so the lookups run with whatever pno the action carries, 0
                        // included.
                        if (ActionData.DataRow.actionType == "foul"  && ActionData.DataRow.success == 1 && !string.IsNullOrEmpty(ActionData.DataRow.subType)
                            && ActionData.DataRow.edited != DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // ! nemusi byt spravny
                            // pretoze ak sa updatuje playerName tak mi go neposle pokial sa nezmeni stat hraca
                            BoxScore.Player ps = BoxScoreData.GetPlayerRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            Team.Person pi = TeamData.GetPersonRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);

                            OnPlayerFaul(new PlayerFoulEventArgs() { pno = ActionData.DataRow.pno, teamNumber = ActionData.DataRow.teamNumber, type = ActionData.DataRow.actionType, 
                                subtype = ActionData.DataRow.subType, playerStats = ps, personInfo = pi });
                        }
#endregion

#region Jump Ball
                        // Fires only for the jump ball starting the first regular period; later
                        // periods and overtimes raise nothing here.
                        if (ActionData.DataRow.actionType == "jumpball" && ActionData.DataRow.subType == "startperiod" && ActionData.DataRow.period == 1
                            && ActionData.DataRow.periodType == "REGULAR"
                            && ActionData.DataRow.edited == DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // Received uses the local clock at processing time, while
                            // TimeAltavelStats comes from the action itself.
                            OnJumpBallStartingGame(new JumpBallStartingGameEventArgs() { Received = DateTime.Now, TimeAltavelStats = ActionData.DataRow.timeActual });
                        }
#endregion

#region Turn over
                        // Needs success 1, a player number other than 0 and a non-empty subType.
                        if (ActionData.DataRow.actionType == "turnover" && ActionData.DataRow.success == 1 && ActionData.DataRow.pno != 0 &&
                            !string.IsNullOrEmpty(ActionData.DataRow.subType) 
                            && ActionData.DataRow.edited == DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // ! nemusi byt spravny
                            // pretoze ak sa updatuje playerName tak mi go neposle pokial sa nezmeni stat hraca
                            BoxScore.Player ps = BoxScoreData.GetPlayerRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            Team.Person pi = TeamData.GetPersonRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            OnPlayerTurnOver(new PlayerTurnOverEventArgs() { pno = ActionData.DataRow.pno, teamNumber = ActionData.DataRow.teamNumber, type = ActionData.DataRow.actionType,
                                subtype = ActionData.DataRow.subType, playerStats = ps, personInfo = pi });
                        }
#endregion

#region Steal
                        // No subType check here, so the event's subtype may be null or empty.
                        if (ActionData.DataRow.actionType == "steal" && ActionData.DataRow.success == 1 && ActionData.DataRow.pno != 0 &&
                            ActionData.DataRow.edited == DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // ! nemusi byt spravny
                            // pretoze ak sa updatuje playerName tak mi go neposle pokial sa nezmeni stat hraca
                            BoxScore.Player ps = BoxScoreData.GetPlayerRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            Team.Person pi = TeamData.GetPersonRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);

                            OnPlayerSteal(new PlayerStealEventArgs() { pno = ActionData.DataRow.pno, teamNumber = ActionData.DataRow.teamNumber, type = ActionData.DataRow.actionType,
                                subtype = ActionData.DataRow.subType, playerStats = ps, personInfo = pi });
                        }
#endregion

#region Rebound
                        // A rebound needs a non-empty subType but has no pno check.
                        if (ActionData.DataRow.actionType == "rebound" && ActionData.DataRow.success == 1 &&
                            !string.IsNullOrEmpty(ActionData.DataRow.subType) &&
                            ActionData.DataRow.edited == DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // ! nemusi byt spravny
                            // pretoze ak sa updatuje playerName tak mi go neposle pokial sa nezmeni stat hraca
                            BoxScore.Player ps = BoxScoreData.GetPlayerRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            Team.Person pi = TeamData.GetPersonRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);

                            OnPlayerRebound(new PlayerReboundEventArgs() { pno = ActionData.DataRow.pno, teamNumber = ActionData.DataRow.teamNumber, type = ActionData.DataRow.actionType,
                                subtype = ActionData.DataRow.subType, playerStats = ps, personInfo = pi });
                        }
#endregion

#region Block
                        // A block needs only success 1; neither subType nor pno is checked.
                        if (ActionData.DataRow.actionType == "block" && ActionData.DataRow.success == 1 &&
                            ActionData.DataRow.edited == DateTime.MinValue && ActionData.DataRow.deleted == DateTime.MinValue)
                        {
                            // ! nemusi byt spravny
                            // pretoze ak sa updatuje playerName tak mi go neposle pokial sa nezmeni stat hraca
                            BoxScore.Player ps = BoxScoreData.GetPlayerRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);
                            Team.Person pi = TeamData.GetPersonRow(ActionData.DataRow.teamNumber, ActionData.DataRow.pno);

                            OnPlayerBlock(new PlayerBlockEventArgs() { pno = ActionData.DataRow.pno, teamNumber = ActionData.DataRow.teamNumber, type = ActionData.DataRow.actionType,
                                subtype = ActionData.DataRow.subType, playerStats = ps, personInfo = pi });
                        }
#endregion

                        break;
                    }
                // ping, matchInformation and any other type change no state; they only reach the
                // ReceivedMessage event below.
                case "ping":
                    {
                        break;
                    }
                case "matchInformation":
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            /*
             * Tu sa zachytavaju connection eventy tj odchadzaju zo stromu
             */
            ReceivedMessage?.Invoke(null, e);
        }
        /// <summary>
        /// Raised by Connect right after BeginConnect starts, before the blocking wait.
        /// </summary>
        public static event EventHandler<EventArgs> Connecting;
        private static void OnConnecting(EventArgs e)
        {
            Connecting?.Invoke(null, e);
        }
        public static event EventHandler<EventArgs> Connected;
        private static void OnConnected(EventArgs e)
        {
            Connected?.Invoke(null, e);
        }
        public static event EventHandler<ConnectionErrorEventArgs> ConnectionError;
        private static void OnConnectionError(ConnectionErrorEventArgs e)
        {
            ConnectionError?.Invoke(null, e);
        }
        public static event EventHandler<ReceiveMessageErrorEventArgs> ReceivedMessageError;
        private static void OnReceivedMessageError(ReceiveMessageErrorEventArgs e)
        {
            ReceivedMessageError?.Invoke(null, e);
        }
        public static event EventHandler<EventArgs> Disconnected;
        private static void OnDisconnected(EventArgs e)
        {
            Disconnected?.Invoke(null, e);
        }

        /// <summary>
        /// Blocks the caller for up to three seconds. On success ConnectCallback runs on this same
        /// thread, so the first read is posted, Connected is raised and the parameters request is
        /// sent before Connect returns.
        /// </summary>
        public static void Connect(string host, int port)
        {
            // An earlier socket is closed first, which raises Disconnected and clears TeamData and
            // BoxScoreData.
            if (socket != null)
            {
                Disconnect();
            }

            // AddressFamily.InterNetwork limits the socket to IPv4, so the host must resolve to an
            // IPv4 address.
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // A fresh decoder and no pending fragment, so partial bytes or text from a previous
            // connection cannot join messages of this one.
            decoder = Encoding.UTF8.GetDecoder();
            unProcessedMessagePart = null;
            // No callback is passed to BeginConnect; ConnectCallback is called directly below once
            // the wait ends.
            IAsyncResult ar = socket.BeginConnect(host, port, null, null);
            OnConnecting(new EventArgs());
            // socket.Connected below decides the outcome, so a connect still pending after three
            // seconds counts as failed.
            bool success = ar.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(3));
            if (socket.Connected)
            {
                ConnectCallback(ar);
            }
            else
            {
                socket.Close();
                OnConnectionError(new ConnectionErrorEventArgs() { Exception = new Exception("Cannot connect") });
            }
        }
        /// <summary>
        /// Does nothing when socket is null, so repeated calls raise Disconnected only once per
        /// socket. StatusData, the other data properties and the stored scoreboard values are left
        /// unchanged.
        /// </summary>
        public static void Disconnect()
        {

            try
            {
                if (socket != null)
                {
                    System.Diagnostics.Debug.WriteLine("MelbeVio.Disconnect -  socket is null: " + (socket == null).ToString());
                    socket.Close();
                    socket.Dispose();
                    socket = null;
                    // Clearing these means a later action message finds no player data until new
                    // teams and boxscore messages arrive.
                    TeamData = null;
                    BoxScoreData = null;
                    OnDisconnected(new EventArgs());
                }
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("MelbeVio.Disconnect Exception: " + ex.Message);
                // If Close or Dispose throws, socket keeps its value and Disconnected is not
                // raised; only the two data properties are cleared.
                TeamData = null;
                BoxScoreData = null;
            }
        }

        private static void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // EndConnect finishes the connect started in Connect and rethrows its error; a
                // SocketException becomes a ConnectionError event.
                socket.EndConnect(ar);

                if (socket != null && socket.Connected)
                {
                    // The first read is posted before Connected is raised and before the
                    // parameters request goes out.
                    BeginReceive();
                }
            }
            catch (SocketException ex)
            {
                OnConnectionError(new ConnectionErrorEventArgs() { Exception = ex });
            }

            if (socket != null && socket.Connected)
            {
                System.Diagnostics.Debug.WriteLine("MelbeVio.Connected");
                OnConnected(new EventArgs());

            }
            if (socket != null && socket.Connected)
            {
                // Sends the parameters request with its list of types; Send appends the CRLF
                // terminator.
                Send("{\"type\": \"parameters\",\"types\": \"ac, st, se, mi, te, of, su, box, pbp\"}");
            }
        }
        /// <summary>
        /// BeginSend returns at once, so errors surface only later in SendCallback. With no
        /// connected socket it calls Disconnect instead of sending.
        /// </summary>
        private static void Send(string json)
        {
            if (socket == null || !socket.Connected)
            {
                Disconnect();
                return;
            }

            // CRLF ends each outgoing message, the same terminator the receive side splits on.
            json += "\r\n";

            byte[] data = Encoding.UTF8.GetBytes(json);
            socket.BeginSend(data, 0, data.Length, SocketFlags.None, SendCallback, json);
        }

        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                // EndSend rethrows any send error; the error is then reported and the connection
                // closed.
                socket.EndSend(ar);
            }
            catch (Exception ex)
            {
                OnCommunicationError(new CommunicationErrorEventArgs() { Exception = ex });
                Disconnect();
            }
        }

        /// <summary>
        /// A new 65535-byte buffer per read, passed as the async state so ReceiveCallback gets the
        /// bytes of this very read.
        /// </summary>
        private static void BeginReceive()
        {
            byte[] buffer = new byte[65535];
            socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, ReceiveCallback, buffer);
        }
        /// <summary>
        /// Decodes one read, raises ReceivedPacket, dispatches every piece synchronously and only
        /// then posts the next read, so pieces are handled in order, one read at a time. Any
        /// exception on the way, a subscriber's included, raises ReceivedMessageError and
        /// disconnects.
        /// </summary>
        private static void ReceiveCallback(IAsyncResult ar)
        {
            // After Disconnect the socket is null, so a read completing afterwards lands here and
            // the loop stops without posting another read.
            if (socket == null || !socket.Connected)
            {
                Disconnect();
                return;
            }

            ReceivedMessage receivedMessage = null;
            try
            {
                var bytesRead = socket.EndReceive(ar);
                System.Diagnostics.Debug.WriteLine("MelbeVio.ReceiveCallback.EndReceive - prijato bytes: " + bytesRead.ToString());
                // Zero bytes means the remote side closed the stream.
                if (bytesRead == 0)
                {
                    System.Diagnostics.Debug.WriteLine("MelbeVio.ReceiveCallback.EndReceive: 0 - ending???");
                    Disconnect();
                    return;
                }
                var buffer = (byte[])ar.AsyncState;
                // the decoder keeps a character whose bytes the next read completes
                var chars = new char[decoder.GetCharCount(buffer, 0, bytesRead)];
                var packetData = new string(chars, 0, decoder.GetChars(buffer, 0, bytesRead, chars, 0));
                OnReceivedPacket(new ReceivedPacketEventArgs() { Data = packetData, Received = DateTime.Now });
                // The lookbehind keeps each closing brace in its piece and drops only the
                // whitespace and CRLF after it. Example: {a}\r\n{b}\r\n{c gives {a}, {b} and {c},
                // where the last piece lacks its end and waits as a fragment if its type is
                // Unknown.
                string[] packetParts = Regex.Split(packetData, @"(?<=})\s*?\r\n");
                System.Diagnostics.Debug.WriteLine("MelbeVio.ReceiveCallback Message Count: " + packetParts.Length.ToString());
                foreach (var packetPart in packetParts)
                {
                    // A chunk ending in CRLF leaves an empty last piece, which is skipped here.
                    if (string.IsNullOrWhiteSpace(packetPart))
                        continue;
                    // Every piece is stamped with the time it is dispatched, not the time the read
                    // completed.
                    receivedMessage = new ReceivedMessage()
                    {
                        Text = packetPart,
                        Received = DateTime.Now
                    };
                    OnReceivedMessage(new ReceivedMessageEventArgs() { ReceivedMessage = receivedMessage });  
                }
                // The next read is posted only after all pieces of this one have been handled.
                BeginReceive();
            }
            catch (Exception ex)
            {
                OnReceivedMessageError(new ReceiveMessageErrorEventArgs() { Exception = ex });
                Disconnect();
                return;
            }
        }


        /// <summary>
        /// Timeouts allowed in a period, as used by UpdateMelbeVioScoreBoard: 2 in periods 1 and 2,
        /// 3 in periods 3 and 4, 1 in period 5.
        /// </summary>
        private static int GetTimeoutCountForPeriod(int Period)
        {
            switch (Period)
            {
                case 1:
                case 2:
                    return 2;
                case 3:
                case 4:
                    return 3;
                case 5:
                    return 1;
                default:
                    // Reached only for periods outside 1 to 5: anything above 5 gives 1, and 0 or
                    // a negative period gives 0.
                    return Period > 5 ? 1 : 0;
            }
        }
        /// <summary>
        /// Compares the status row with the values in ScoreBoardMelbeVio and, for each field that
        /// differs, stores the new value and raises its event; ClockChange is raised every time.
        /// Stored values start at zero and are never reset, not even on reconnect, so a first
        /// status with zero scores raises no ScoreChange.
        /// </summary>
        private static void UpdateMelbeVioScoreBoard(Status.DataRow dataRow)
        {
            // kalkulacia scorboad value a event vyvolanie

            List<Status.Score> scores = dataRow.Scores;
            // Single throws unless the scores list has exactly one entry for team 1 and one for
            // team 2; that exception ends the connection through ReceiveCallback.
            Status.Score scoreHome = scores.Where(p => p.teamNumber == 1).Single();
            Status.Score scoreAway = scores.Where(p => p.teamNumber == 2).Single();

            if (ScoreBoardMelbeVio.ScoreHome != scoreHome.score)
            {
                ScoreBoardMelbeVio.ScoreHome = scoreHome.score;
                OnScoreChange(new ScoreChangeEventArgs() { HomeTeam = true, Score = ScoreBoardMelbeVio.ScoreHome });
            }
            if (ScoreBoardMelbeVio.ScoreAway != scoreAway.score)
            {
                ScoreBoardMelbeVio.ScoreAway = scoreAway.score;
                OnScoreChange(new ScoreChangeEventArgs() { HomeTeam = false, Score = ScoreBoardMelbeVio.ScoreAway });
            }

            // Overtime periods are numbered after the four regular ones: periodType OVERTIME with
            // periodCurrent 2 gives 6.
            int iPeriodNumber = dataRow.periodCurrent + (dataRow.periodType == "OVERTIME" ? 4 : 0);
            if (ScoreBoardMelbeVio.Period != iPeriodNumber)
            {
                ScoreBoardMelbeVio.Period = iPeriodNumber;
                OnPeriodChange(new PeriodChangeEventArgs() { Period = iPeriodNumber });
            }

            // A negative remaining count is treated as zero.
            int timeoutHome = scoreHome.timeoutsRemaining;
            if (timeoutHome < 0) { timeoutHome = 0; }
            // The stored and reported value is timeouts taken, the allowance minus remaining.
            // Example: period 3 allows 3 and remaining is 1, so 2 are taken; remaining above the
            // allowance gives a negative number.
            if (ScoreBoardMelbeVio.TimeoutHome != (GetTimeoutCountForPeriod(iPeriodNumber) - timeoutHome))
            {
                ScoreBoardMelbeVio.TimeoutHome = GetTimeoutCountForPeriod(iPeriodNumber) - timeoutHome;
                OnTimeoutChange(new TimeoutChangeEventArgs() { HomeTeam = true, Timeout = ScoreBoardMelbeVio.TimeoutHome });
            }
            int timeoutAway = scoreAway.timeoutsRemaining;
            if (timeoutAway < 0) { timeoutAway = 0; }
            // Same calculation for team 2, kept in a local first.
            int timeoutsTakenAway = GetTimeoutCountForPeriod(iPeriodNumber) - timeoutAway;
            if (ScoreBoardMelbeVio.TimeoutAway != timeoutsTakenAway)
            {
                ScoreBoardMelbeVio.TimeoutAway = timeoutsTakenAway;
                OnTimeoutChange(new TimeoutChangeEventArgs() { HomeTeam = false, Timeout = ScoreBoardMelbeVio.TimeoutAway });
            }

            if (ScoreBoardMelbeVio.GameTime != dataRow.clock)
            {
                ScoreBoardMelbeVio.GameTime = dataRow.clock;
                OnGameTimeChange(new GameTimeChangeEventArgs() { GameTime = ScoreBoardMelbeVio.GameTime });
            }

            if (ScoreBoardMelbeVio.FoulHome != scoreHome.fouls)
            {
                ScoreBoardMelbeVio.FoulHome = scoreHome.fouls;
                OnFaulChange(new FaulChangeEventArgs() { HomeTeam = true, Foul = ScoreBoardMelbeVio.FoulHome });

            }
            if (ScoreBoardMelbeVio.FoulAway != scoreAway.fouls)
            {
                ScoreBoardMelbeVio.FoulAway = scoreAway.fouls;
                OnFaulChange(new FaulChangeEventArgs() { HomeTeam = false, Foul = ScoreBoardMelbeVio.FoulAway });
            }

            // ClockRunning is overwritten on every call, and ClockChange fires whether or not the
            // running state or the clock changed.
            ScoreBoardMelbeVio.ClockRunning = (dataRow.clockRunning == 1);
            if (ScoreBoardMelbeVio.ClockRunning == true) OnClockChange(new ClockChangeEventArgs() { IsRunning = true, GameTime = dataRow.clock });
            else OnClockChange(new ClockChangeEventArgs() { IsRunning = false, GameTime = dataRow.clock });

            // PossessionChange carries the status clock; the arrow event below does not.
            if (ScoreBoardMelbeVio.Possession != dataRow.possession)
            {
                ScoreBoardMelbeVio.Possession = dataRow.possession;
                OnPossessionChange(new PossessionEventArgs() { Team = ScoreBoardMelbeVio.Possession, Clock = dataRow.clock});
            }
            if (ScoreBoardMelbeVio.PossessionArrow != dataRow.possessionArrow)
            {
                ScoreBoardMelbeVio.PossessionArrow = dataRow.possessionArrow;
                OnPossessionArrowChange(new PossessionEventArgs() { Team = ScoreBoardMelbeVio.PossessionArrow });
            }
        }


        /// <summary>
        /// Single instance holding the last values seen by UpdateMelbeVioScoreBoard, shared by
        /// every status message for the program's lifetime.
        /// </summary>
        static ScoreBoardMelbeVio ScoreBoardMelbeVio = new ScoreBoardMelbeVio();
    }


    /// <summary>
    /// Holder of the last scoreboard values: TimeoutHome and TimeoutAway hold timeouts taken, not
    /// remaining, and Period numbers overtime from 5.
    /// </summary>
    public class ScoreBoardMelbeVio
    {
        public Int32 ScoreHome { get; set; }
        public Int32 ScoreAway { get; set; }
        public Int32 FoulHome { get; set; }
        public Int32 FoulAway { get; set; }
        public bool ClockRunning { get; set; }
        public TimeSpan GameTime { get; set; }
        public Int32 Period { get; set; }
        public Int32 Possession { get; set; }
        public Int32 PossessionArrow { get; set; }
        public Int32 TimeoutHome { get; set; }
        public Int32 TimeoutAway { get; set; }
    }
}
