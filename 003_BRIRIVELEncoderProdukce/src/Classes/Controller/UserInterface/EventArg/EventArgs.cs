/*
 * Holds the data carried by the controller's user-interface events: which side acted, the penalty
 * and card types, the new phase or the substitution concerned. Each type is a plain holder with
 * public settable properties and no checks. Any member left unset keeps its default, which is
 * false for the team flags and null for the phase and substitution.
 */
using System;
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;

namespace BRIRIVEL.Encoder.Produkce.Classes.Controller.UserInterface.EventArg
{
    public class NewTimeoutEventArgs : System.EventArgs
    {
        public bool IsHomeTeam { get; set; }
    }

    public class NewGoalEventArgs : System.EventArgs
    {
        public bool IsHomeTeam { get; set; }
    }

    public class NewAlternationEventArgs : System.EventArgs
    {
        public bool IsHomeTeam { get; set; }
    }

    public class NewPenaltyEventArgs : System.EventArgs
    {
        public bool IsHomeTeam { get; set; }
        public PenaltyType ActionType { get; set; }
        public CardType CardType { get; set; }
    }

    public class NewPeriodEventArgs : System.EventArgs
    {
        public BRIRIVEL.Encoder.Produkce.Classes.Configuration.Phase Phase { get; set; }        
    }

    public class AlternationChangeEventArgs : System.EventArgs
    {
        public BRIRIVEL.Encoder.Produkce.Classes.Action.Alternation Alternation { get; set; }
    }
}
