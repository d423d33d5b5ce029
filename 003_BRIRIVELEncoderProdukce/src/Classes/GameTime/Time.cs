/*
 * Keeps the match clock, the attack clock and the added time for the current game phase, and
 * announces each change through events. A one-second WinForms timer calls AddGameTime with +1 or
 * -1 depending on ReverseTime, which Setup chooses from the sport type. AddGameTime clamps the
 * clock to the phase bounds, moves the attack clock by the same step and raises both change
 * events. Phase length and order come from Program.ManualScore.GamePhase and PhaseList, and most
 * methods read them directly.
 */
using System;
using System.Windows.Forms;
using BRIRIVEL.Encoder.Produkce.Classes.Configuration;

namespace BRIRIVEL.Encoder.Produkce.Classes.GameTime
{
    public class GameTimeChangeEventArgs : System.EventArgs
    {
        public TimeSpan GameTime { get; set; }
        public int TimeChange { get; set; }
    }

    public class AttackTimeChangeEventArgs : System.EventArgs
    {
        public TimeSpan AttackTime { get; set; }
    }

    public class AddedTimeChangeEventArgs : System.EventArgs
    {
        public int AddedTime { get; set; }
    }

    public class Time
    {
        /// <summary>
        /// Events are raised with a null sender. The delegate is copied to a local first, so a
        /// subscriber leaving between the check and the call cannot cause a null invocation.
        /// </summary>
        public void OnGameTimeChange(GameTimeChangeEventArgs e)
        {
            var handler = GameTimeChange;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<GameTimeChangeEventArgs> GameTimeChange;

        public void OnAttackTimeChange(AttackTimeChangeEventArgs e)
        {
            var handler = AttackTimeChange;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<AttackTimeChangeEventArgs> AttackTimeChange;

        /// <summary>
        /// Unlike the other raisers this one is private, so added-time changes are announced only
        /// through SetAddedTime.
        /// </summary>
        private void OnAddedTimeChange(AddedTimeChangeEventArgs e)
        {
            var handler = AddedTimeChange;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<AddedTimeChangeEventArgs> AddedTimeChange;

        public bool ReverseTime { get; set; }
        
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the thread that runs the message loop, so
        /// the clock advances on the UI thread and only while messages are pumped.
        /// </summary>
        private readonly Timer Timer = new Timer { Interval = 1000, Enabled = false };
        private TimeSpan gameTime = new TimeSpan();

        private TimeSpan attackTime = new TimeSpan();
        private int PhaseAddedTime = 0;

        public Time()
        {
            Timer.Tick += Timer_Tick;
        }


        /// <summary>
        /// Listed sport type ids choose counting down (true) or up (false); any id not listed
        /// leaves ReverseTime at its current value.
        /// </summary>
        public void Setup()
        {
            switch (Program.TransmisionSettings.SportTypeId)
            {
                case 1: ReverseTime = false; break;
                case 2: ReverseTime = false; break;
                case 3: ReverseTime = true; break;
                case 4: ReverseTime = false; break;
                case 5: ReverseTime = false; break;
                case 6: ReverseTime = true; break;
                case 10: ReverseTime = true; break;
                case 49: ReverseTime = true; break;
                case 37: ReverseTime = true; break;
                case 59: ReverseTime = true; break;
                case 20: ReverseTime = true; break;
            }
        }

        public TimeSpan GetPhaseStartingTime()
        {
            // A clock that counts down starts each phase at the phase's full duration, and one
            // that counts up starts at zero. The flag is read from Program.GameTime, not from this
            // instance.
            return Program.GameTime.ReverseTime ? Program.ManualScore.GamePhase.Duration : new TimeSpan();
        }

        private void Timer_Tick(object sender, System.EventArgs e)
        {
            if (ReverseTime) AddGameTime(-1);
            else AddGameTime(1);
        }

        public int GetAttackTime()
        {
            // Fractional seconds are dropped, so 23.9 s reads as 23.
            return Math.Floor(attackTime.TotalSeconds).ToInteger();
        }

        public void SetAttackTime(int seconds)
        {
            attackTime = TimeSpan.FromSeconds(seconds);
            OnAttackTimeChange(new AttackTimeChangeEventArgs { AttackTime = attackTime });
        }
        public bool IsRunning()
        {
            return Timer.Enabled;
        }

        public void StartTime()
        {
            Timer.Start();
        }

        public void StopTime()
        {
            Timer.Stop();
        }

        public void SetInitialTime(TimeSpan newTime)
        {
            gameTime = newTime;

            OnGameTimeChange(new GameTimeChangeEventArgs { GameTime = gameTime, TimeChange = 0 });
        }

        private TimeSpan GetPeriodDuration()
        {
            // MaxValue makes the end-of-phase clamp in AddGameTime never trigger when no phase is
            // set.
            return Program.ManualScore.GamePhase?.Duration ?? TimeSpan.MaxValue; // bez fáze čas nekončí
        }

        public bool PeriodTimeIsOver(TimeSpan gameTime)
        {
            // The comparison is strictly greater, so a clock standing exactly at the phase
            // duration is not yet over.
            return Program.ManualScore.GamePhase != null && Program.ManualScore.GamePhase.Duration < gameTime;
        }

        public void SetAddedTime(int newTime)
        {
            PhaseAddedTime = newTime;
            OnAddedTimeChange(new AddedTimeChangeEventArgs { AddedTime = PhaseAddedTime });
        }

        public int GetAddedTime()
        {
            return PhaseAddedTime;
        }

        public void AddGameTime(int seconds)
        {
            // When the step would pass the phase end and the setting allows stopping there, the
            // step is shortened to land exactly on the end. With a duration of 20:00 and the clock
            // at 19:58, a step of +5 becomes +2.
            if (gameTime.Add(TimeSpan.FromSeconds(seconds)) > GetPeriodDuration()
                && !Program.GameSettings.DontStopTimeAtPhaseEnd)
            {
                var fixedseconds = GetPeriodDuration();
                fixedseconds = fixedseconds.Subtract(gameTime);
                seconds = Math.Round(fixedseconds.TotalSeconds).ToInteger();
            }

            var check = gameTime.Add(TimeSpan.FromSeconds(seconds));
            // A step that would go below zero is cut to reach exactly zero, so counting down from
            // 0:03 with -5 moves by -3.
            if (check < new TimeSpan())
            {
                seconds = Math.Round(gameTime.TotalSeconds).ToInteger() * -1;
            }

            gameTime = gameTime.Add(TimeSpan.FromSeconds(seconds));
            // TimeChange carries the step actually applied after clamping, not the one requested.
            OnGameTimeChange(new GameTimeChangeEventArgs { GameTime = gameTime, TimeChange = seconds });

            // The attack clock moves by the same clamped step as the game clock, then is held
            // between zero and a cap. The cap is 40 s for league 1338, and for other leagues 40 s
            // for sport type 49 and 24 s otherwise.
            attackTime = attackTime.Add(TimeSpan.FromSeconds(seconds));
            if (Program.TransmisionSettings.SportLeagueId == 1338)
            {
                if (attackTime > TimeSpan.FromSeconds(40)) attackTime = TimeSpan.FromSeconds(40);
            }
            else
            {
                if (attackTime > TimeSpan.FromSeconds(24) && Program.TransmisionSettings.SportTypeId != 49)
                    attackTime = TimeSpan.FromSeconds(24);
                if (attackTime > TimeSpan.FromSeconds(40) && Program.TransmisionSettings.SportTypeId == 49)
                    attackTime = TimeSpan.FromSeconds(40);
            }
            if (attackTime < TimeSpan.FromSeconds(0)) attackTime = TimeSpan.FromSeconds(0);
           
            OnAttackTimeChange(new AttackTimeChangeEventArgs { AttackTime = attackTime });
        }

        public TimeSpan GetTime()
        {
            return gameTime;
        }

        public TimeSpan GetTimeTotal()
        {
            if (Program.ManualScore.GamePhase == null)
                return new TimeSpan();

            TimeSpan gameTimeTotal;
            // For a clock counting down, the elapsed part of the phase is the duration minus the
            // remaining time.
            if (ReverseTime)
            {
                gameTimeTotal = GetPeriodDuration();
                gameTimeTotal = gameTimeTotal.Subtract(gameTime);
            }
            else
                gameTimeTotal = gameTime;

            // The durations of all phases listed before the current one are added, in PhaseList
            // order. With three 20:00 phases, the third one current and 5:00 elapsed, the result
            // is 45:00.
            foreach (var phase in PhaseList.GetPhases())
            {
                if (phase.Id == Program.ManualScore.GamePhase.Id) return gameTimeTotal;
                gameTimeTotal = gameTimeTotal.Add(phase.Duration);
            }

            // Reached only when the current phase id is not in the phase list.
            throw new NotImplementedException();
        }
    }
}
