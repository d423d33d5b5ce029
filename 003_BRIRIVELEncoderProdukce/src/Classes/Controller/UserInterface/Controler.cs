/*
 * Turns user-interface actions during a match broadcast into events, and for substitutions also
 * updates which players are on the board. ChangeAlternation and EnableDisabledAlternation pick the
 * home or away team from Program.TransmisionSettings, flip the IsOnBoard flags of the two players
 * in the substitution, then raise AlternationChange. SetNewPeriodEvent writes the new phase into
 * Program.ManualScore, raises NewPeriod and then resets Program.GameTime. The other Set methods
 * only raise their event with the given arguments. Every event is raised with a null sender, so
 * handlers must take what they need from the event arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Action;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;
using BRIRIVEL.Encoder.Produkce.Classes.Controller.UserInterface.EventArg;

namespace BRIRIVEL.Encoder.Produkce.Classes.Controller.UserInterface
{
    public class Controler
    {
        /// <summary>
        /// A deleted substitution is undone: the outgoing player goes back on board and the
        /// incoming one leaves it. Otherwise the substitution is applied. Both players must be in
        /// the chosen team's list, because Find returns null when nothing matches and setting
        /// IsOnBoard on that null then throws.
        /// </summary>
        public void ChangeAlternation(Alternation alternation)
        {
            Team team = alternation.IsHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;

            List<BRIRIVEL.Encoder.Produkce.Classes.Configuration.Player> players = team.Players;

            // Find matches with ==, so these must be the same objects held in the team list unless
            // Player overloads that operator.
            BRIRIVEL.Encoder.Produkce.Classes.Configuration.Player outgoingPlayer = players.Find(p => p == alternation.Outgoing);
            BRIRIVEL.Encoder.Produkce.Classes.Configuration.Player incomingPlayer = players.Find(p => p == alternation.Incoming);

            if(alternation.Deleted)
            {
                outgoingPlayer.IsOnBoard = true;
                incomingPlayer.IsOnBoard = false;
            }
            else
            {
                outgoingPlayer.IsOnBoard = false;
                incomingPlayer.IsOnBoard = true;
            }

            OnAlternationChange(new AlternationChangeEventArgs { Alternation = alternation });
        }

        /// <summary>
        /// Does the same flag update as ChangeAlternation, but it is driven by the isDisabled
        /// argument instead of alternation.Deleted. With true the outgoing player goes back on
        /// board, and with false the substitution is applied.
        /// </summary>
        public void EnableDisabledAlternation(Alternation alternation, bool isDisabled)
        {
            Team team = alternation.IsHomeTeam ? Program.TransmisionSettings.HomeTeam : Program.TransmisionSettings.AwayTeam;

            List<BRIRIVEL.Encoder.Produkce.Classes.Configuration.Player> players = team.Players;

            BRIRIVEL.Encoder.Produkce.Classes.Configuration.Player outgoingPlayer = players.Find(p => p == alternation.Outgoing);
            BRIRIVEL.Encoder.Produkce.Classes.Configuration.Player incomingPlayer = players.Find(p => p == alternation.Incoming);

            if (isDisabled)
            {
                outgoingPlayer.IsOnBoard = true;
                incomingPlayer.IsOnBoard = false;
            }
            else
            {
                outgoingPlayer.IsOnBoard = false;
                incomingPlayer.IsOnBoard = true;
            }

            OnAlternationChange(new AlternationChangeEventArgs { Alternation = alternation });
        }

        public void OnAlternationChange(AlternationChangeEventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed by another thread
            // between the null check and the call cannot leave a null to invoke.
            var handler = AlternationChange;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<AlternationChangeEventArgs> AlternationChange;
        

        /// <summary>
        /// The phase is stored before NewPeriod fires, so handlers already see it in ManualScore.
        /// The game clock is reset only after all handlers return, so during the event it still
        /// shows the old time.
        /// </summary>
        public void SetNewPeriodEvent(Phase gamePhase)
        {
            Program.ManualScore.GamePhase = gamePhase;
            OnNewPeriod(new NewPeriodEventArgs { Phase = gamePhase});

            Program.GameTime.SetInitialTime(Program.GameTime.GetPhaseStartingTime());
        }

        public void OnNewPeriod(NewPeriodEventArgs e)
        {
            var handler = NewPeriod;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<NewPeriodEventArgs> NewPeriod; 

        /// <summary>
        /// Raises NewGoal for the given side and changes no state itself. The penalty, substitution
        /// and timeout methods below work the same way.
        /// </summary>
        public void SetNewGoalEvent(bool isHomeTeam)
        {
            OnNewGoal(new NewGoalEventArgs { IsHomeTeam = isHomeTeam});
        }

        public void SetNewPenaltyEvent(bool isHomeTeam, BRIRIVEL.Encoder.Produkce.Classes.Action.Type.PenaltyType actionType,BRIRIVEL.Encoder.Produkce.Classes.Action.Type.CardType cardType)
        {
            OnNewPenalty(new NewPenaltyEventArgs { IsHomeTeam = isHomeTeam, ActionType = actionType, CardType = cardType });
        }

        public void SetNewAlternationEvent(bool isHomeTeam)
        {
            OnNewAlternation(new NewAlternationEventArgs { IsHomeTeam = isHomeTeam });
        }

        public void SetNewTimeout(bool isHomeTeam)
        {
            OnNewTimeout(new NewTimeoutEventArgs { IsHomeTeam = isHomeTeam });
        }

        private void OnNewTimeout(NewTimeoutEventArgs e)
        {
            var handler = NewTimeout;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<NewTimeoutEventArgs> NewTimeout;

        private void OnNewGoal(NewGoalEventArgs e)
        {
            var handler = NewGoal;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<NewGoalEventArgs> NewGoal;
        

        private void OnNewPenalty(NewPenaltyEventArgs e)
        {
            var handler = NewPenalty;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<NewPenaltyEventArgs> NewPenalty;

        private void OnNewAlternation(NewAlternationEventArgs e)
        {
            var handler = NewAlternation;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<NewAlternationEventArgs> NewAlternation;
    }
}
