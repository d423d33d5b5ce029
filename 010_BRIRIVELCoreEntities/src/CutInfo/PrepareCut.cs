/*
 * Collects timestamped stream events (start and stop signals, breaks, game actions, goals) and
 * turns them into one TimeLines list with each entry's position in the cut video. Every Add method
 * first drops the millisecond part of the time. MakeTimeLine copies the source lists into
 * TimeLines and sets Valid from a video date. CountTimeLineOfset must run after it, because it
 * reads Valid. MakeTimeLine appends without clearing, so entries added earlier by AddStartSignal
 * or AddStopSignal stay in the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIRIVEL.Core.Entities.CutInfo
{
    /// <summary>
    /// Raw broadcast signal; Started picks whether MakeTimeLine makes a StreamingStarted or
    /// StreamingStoped entry from it.
    /// </summary>
    public class Streaming
    {
        public int ID { get; set; }

        public bool Started { get; set; }

        public DateTime Reported { get; set; }
    }

    public class GameAction
    {
        public int ID { get; set; }

        /// <summary>
        /// v zaokrouglenich sekundach
        /// </summary>
        public DateTime Reported { get; set; }

    }

    public class Goal
    {
        public int ID { get; set; }

        public DateTime Reported { get; set; }

        public string Text { get; set; }

    }

    public class Break
    {
        public int ID { get; set; }

        public DateTime Reported { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// Merged schedule entry; Offset is set only by CountTimeLineOfset and only on entries whose
    /// Valid is true.
    /// </summary>
    public class TimeLine
    { 
        public DateTime Reported { get; set; }
        
        public TimeLineType Type { get; set; }
        
        public String Description { get; set; }
        
        public TimeSpan Offset { get; set; }

        /// <summary>
        /// Zda je platne, pri prvnim startu se nastavi na true, Pri stop nastavi na true, pokud mezi tim byl start a na prvni start se vsechno do start co bylo se nastavi jako neplatne. Pred startem od prvniho vysilani se vse nastavi taky jako neplatne.
        /// </summary>    
        public bool Valid { get; set; }
    }

    public class PrepareCut
    {
        public int VideoID { get; set; }

        public List<Streaming> Streamings { get; set; } 

        public List<GameAction> GameActions { get; set; } 
        
        public List<Break> Breaks { get; set; } 

        public List<Goal> Goals { get; set; }

        public List<TimeLine> TimeLines { get; set; }

        /// <summary>
        /// Walks valid entries in time order, measuring each from a running beginning time that
        /// moves forward by every stopped gap. Example: start 10:00:00, goal 10:00:30 gives 30s,
        /// stop 10:01:00 gives 60s, start 10:05:00 gives 60s and moves the beginning to 10:04:00,
        /// goal 10:05:20 gives 80s.
        /// </summary>
        public void CountTimeLineOfset()
        {
            if (TimeLines.Count == 0) return;
            // Entries are appended group by group, so sorting is needed before the walk; the list
            // is replaced by the sorted copy.
            TimeLines = TimeLines.OrderBy(p => p.Reported).ToList();

            TimeLine rozbehTime = TimeLines.Where(p => p.Valid && p.Type == TimeLineType.StreamingStarted).FirstOrDefault();

            if (rozbehTime == null) return;

            DateTime beginningTime = rozbehTime.Reported;
            DateTime? stopTime = null;
            TimeSpan lastOffSet = new TimeSpan();

            foreach (TimeLine item in TimeLines.Where(p => p.Valid))
	        { 
                if (item.Type == TimeLineType.StreamingStoped)
                {
                    stopTime = item.Reported;
                }

                if(item.Type == TimeLineType.StreamingStarted)
                {
                    // A start takes the previous entry's offset, so the stopped period adds no
                    // length; the first start gets zero.
                    item.Offset = lastOffSet;

                    if(lastOffSet.TotalSeconds != 0 && stopTime != null)
                    {
                        TimeSpan dif = item.Reported.Subtract(stopTime.Value);
                        beginningTime = beginningTime.Add(dif);
                    }
                }
                else
                {
                    // Stop entries also fall here and get their own offset, which the next start
                    // then reuses.
                    item.Offset = item.Reported.Subtract(beginningTime);
                }
                lastOffSet = item.Offset;
            }
        }



        /// <summary>
        /// Vytvori kolekci kde jsou vsechny body casoveho rozvrhu a dopocita cas vsech bodu
        /// </summary>
        /// <param name="videoDate"></param>
        public void MakeTimeLine(DateTime videoDate)
        {
            // vytvorime hlavni body k odstrinu vlevo a pryc
            bool startted = false;
            DateTime startTime = DateTime.MinValue;
            // Goes in list order. Any signal within 2 seconds after the last stop seen is skipped.
            // Example: stop 12:00:00, start 12:00:02 is dropped, start 12:00:03 is kept.
            foreach(Streaming item in Streamings)
            {
                if(startted == false || (item.Reported.Subtract(startTime).TotalSeconds > 2))
                {
                    AddTimeLine(item.Reported, item.Started ? "Spusteno vysilani" : "Ukonceno vysilani", item.Started ? TimeLineType.StreamingStarted : TimeLineType.StreamingStoped);
                }
                if(item.Started == false)
                {
                    startted = true;
                    startTime = item.Reported;
                }
            }

            foreach (Break item in Breaks)
            {
                AddTimeLine(item.Reported, item.Title, TimeLineType.GraficGameStart);
            }
            
            foreach (GameAction item in GameActions)
            {
                AddTimeLine(item.Reported, "Zajimava akce z encoderu", TimeLineType.GameAction);
            }

            foreach (Goal item in Goals)
            {
                AddTimeLine(item.Reported, item.Text, TimeLineType.Goal);
            }

            // od posledniho zaznamu rozbehu pred videDateTime
            TimeLine lastTime = TimeLines.Where(p => p.Type == TimeLineType.StreamingStarted && p.Reported < videoDate).OrderBy(p => p.Reported).LastOrDefault();
            // ostatni neplatny
            if(lastTime == null)
            {
                // With no start before videoDate, the earliest start is used instead.
                lastTime = TimeLines.Where(p => p.Type == TimeLineType.StreamingStarted).OrderBy(p => p.Reported).FirstOrDefault();
            }

            // With no start at all, Valid is left as it was: false for entries made here, true for
            // those from the signal methods.
            if(lastTime == null) return;
            

            bool validFound = false;

            foreach (TimeLine item in TimeLines.OrderBy(p => p.Reported))
            {
                if(item.Type == TimeLineType.StreamingStarted)
                {
                    // Starts at or after the chosen one are valid and open a window for the
                    // entries that follow.
                    item.Valid = item.Reported >= lastTime.Reported;
                    validFound = item.Valid;
                }

                if(item.Type == TimeLineType.StreamingStoped)
                {
                    // A stop closes the window, so later events stay invalid until the next valid
                    // start.
                    validFound = false;
                    item.Valid = item.Reported >= lastTime.Reported;
                }

                if(!(item.Type == TimeLineType.StreamingStarted || item.Type == TimeLineType.StreamingStoped))
                {
                    // Events before any start, or after a stop, get false.
                    item.Valid = validFound;
                }
            }

        }

        /// <summary>
        /// Prida start
        /// </summary>
        /// <param name="reported"></param>
        public void AddStartSignal(DateTime reported)
        {
            // Drops the millisecond component, e.g. 12:00:00.750 becomes 12:00:00, so the dedup
            // checks compare whole seconds.
            reported = reported.AddMilliseconds(reported.Millisecond * -1);
            AddTimeLine(reported, "Spusteno vysilani", TimeLineType.StreamingStarted, true);
        }

        public void AddStopSignal(DateTime reported)
        {
            reported = reported.AddMilliseconds(reported.Millisecond * -1);

            // uz je tam v je prekryv
            TimeLine same = TimeLines.Find(p => p.Type == TimeLineType.StreamingStoped && p.Reported == reported);
            // A stop in the same whole second is already stored.
            if(same != null) return;

            // chcome zaznamen jen kdyz je v rozmezi +-1 vteriny cas jeste s tim je potizi, pro jedno kliknuti tam v nekterich pripadech jsou dva s tim rozdilem
            TimeLine lastTime = TimeLines.Find(p => p.Type == TimeLineType.StreamingStoped && p.Reported == reported.AddSeconds(-1));
            // Only the second before is checked. Example: clicks at 12:00:00.900 and 12:00:01.100
            // store only 12:00:00.
            if(lastTime != null) return;

            AddTimeLine(reported, "Ukonceno vysilani", TimeLineType.StreamingStoped, true);
        }

        public void AddGameAction(DateTime reported, int itemID)
        {
            reported = reported.AddMilliseconds(reported.Millisecond * -1);
            // Fills the source list only; it reaches TimeLines on the next MakeTimeLine.
            GameActions.Add(new GameAction() { Reported = reported, ID = itemID });
        }

        public void AddGoal(DateTime reported, int itemID, string text)
        {
            reported = reported.AddMilliseconds(reported.Millisecond * -1);
            Goals.Add(new Goal() { Reported = reported, ID = itemID, Text = text });
        }

        public void AddBreak(DateTime reported, string description, int itemID)
        {
            reported = reported.AddMilliseconds(reported.Millisecond * -1);
            Breaks.Add(new Break() { Reported = reported, Title = description, ID = itemID });
        }

        [Obsolete]
        public void AddStreaming(bool started, DateTime reported)
        {
            reported = reported.AddMilliseconds(reported.Millisecond * -1);
            Streaming exist = Streamings.Find(p => p.Started == started && p.Reported == reported);

            // IDs count up from 1 by list size; exact duplicates of the same kind and time are
            // ignored.
            if (exist == null) Streamings.Add(new Streaming() { Reported = reported, Started = started, ID = Streamings.Count + 1});

        }

        public void AddTimeLine(DateTime reported, string desctiption, TimeLineType type)
        {
            // Valid stays false until MakeTimeLine sets it.
            TimeLines.Add(new TimeLine() { Reported = reported, Description = desctiption, Type = type });
        }

        public void AddTimeLine(DateTime reported, string desctiption, TimeLineType type, bool valid)
        {
            TimeLines.Add(new TimeLine() { Reported = reported, Description = desctiption, Type = type, Valid = valid });
        }

        public PrepareCut()
        {
            // Every list starts empty so the Add methods and MakeTimeLine can append without null
            // checks.
            Streamings = new List<Streaming>();
            GameActions = new List<GameAction>();
            Breaks = new List<Break>();
            Goals = new List<Goal>();
            TimeLines = new List<TimeLine>();
        }


    }
}
