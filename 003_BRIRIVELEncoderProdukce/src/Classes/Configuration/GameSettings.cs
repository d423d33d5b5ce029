/*
 * Derives per-sport match configuration from the global transmission settings: feature flags, the
 * allowed penalty, card and player types, display labels for player posts, and the ordered list of
 * match phases with their durations. GameSettings.Configure reads
 * Program.TransmisionSettings.SportTypeId, and in places SportLeagueId or IsBasketbal3x3, then
 * fills its flags and lists. GetAllowedPlayerTypes pairs the configured player types with labels
 * from GetPostName, which switches on the same sport id. PhaseList.GetPhases uses the sport and
 * league ids to build a phase list once and caches it in a static field. The transmission settings
 * must be set before either class is used, and Configure must run before GetAllowedPlayerTypes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BRIRIVEL.Encoder.Produkce.Classes.Action.Type;

namespace BRIRIVEL.Encoder.Produkce.Classes.Configuration
{
    /// <summary>
    /// Holds the flags and allowed-type lists chosen for the current sport id. Flags default to
    /// false and the lists to null; within this class only Configure assigns them, though the
    /// public setters let other code change them too.
    /// </summary>
    public class GameSettings
    {
        public bool HasAssitentForGoal { get; set; }
        public bool HasPowerPlay { get; set; }
        //SETTINGS FOR BASKETBALL
        public int MaxPlayerFauls = 0;
        public bool HasTeamFouls { get; set; }
        //SPORT COMMON SETTINGS
        public bool HasGoalList { get; set; }
        public bool HasPenaltyList { get; set; }
        public bool HasAlternationList { get; set; }
        public bool HasCapitanInBoardList { get; set; }
        public bool HasStartingGrid { get; set; }
        public bool EditPlayersInBench { get; set; }
        /// <summary>
        /// Two distinct flags. Configure sets this plural one for sport ids 1 and 6.
        /// TeamCouldChooseColor on the next line is set for sport id 4, and for sport id 3 only
        /// when IsBasketbal3x3 returns true, so readers must check the flag they mean.
        /// </summary>
        public bool TeamCouldChooseColors { get; set; }
        public bool TeamCouldChooseColor { get; set; }
        public bool HasShootOuts { get; set; }
        public bool DontStopTimeAtPhaseEnd { get; set; }
        public bool GoalCancelPowerPlay { get; set; }
        public bool HasAttackTime { get; set; }

        /// <summary>
        /// Null until Configure runs. After that it holds entries only for sport ids 2, 4 and 6 and
        /// stays empty for every other id.
        /// </summary>
        public List<PenaltyType> AllowedPenaltyTypes { get; set; }
        /// <summary>
        /// Filled only for sport ids 1, 2 and 10. Under sport id 1, leagues 1353 and 1364 do not
        /// get CardType.YellowRedCard.
        /// </summary>
        public List<CardType> AllowedCardTypes { get; set; }
        /// <summary>
        /// Private, so callers reach the configured post types only through GetAllowedPlayerTypes,
        /// which also attaches their labels.
        /// </summary>
        List<PlayerType> AllowedPlayerTypes { get; set; }

        /// <summary>
        /// Builds a type-to-label map whose entries are added in the order Configure put the types
        /// in the list. Configure must have run first; otherwise the list is null and the foreach
        /// throws NullReferenceException. Dictionary.Add throws on a repeated key, but no Configure
        /// branch adds the same type twice. For sport id 59, or any id that adds no player types,
        /// the map is empty.
        /// </summary>
        public Dictionary<PlayerType, string> GetAllowedPlayerTypes()
        {
            var dictionary = new Dictionary<PlayerType, string>();
            foreach (var pt in AllowedPlayerTypes)
            {
                // GetPostName reads SportTypeId again on each call, so labels follow the current
                // sport id even if it changed after Configure ran.
                dictionary.Add(pt, GetPostName(pt));
            }
            return dictionary;
        }

        /// <summary>
        /// Looks up the label by sport id first, then by post. Sport ids 4, 6 and 49 share one
        /// table. Any pair without an entry reaches the final return, which yields "N/K " plus the
        /// enum name. For example, sport id 3 with PlayerType.Goaler gives "N/K Goaler".
        /// </summary>
        public string GetPostName(PlayerType playerType)
        {
            switch (Program.TransmisionSettings.SportTypeId)
            {
                case 1:
                    switch (playerType)
                    {
                        case PlayerType.Goaler:
                            return "Brankář";
                        case PlayerType.Attacker:
                            return "Hráč";
                        case PlayerType.Trainer:
                            return "Trenér";
                        case PlayerType.Assistent:
                            return "Asssitent trenéra";
                    }
                    // Posts with no entry for this sport leave the outer switch and reach the
                    // fallback return at the end of the method.
                    break;
                case 2:
                    switch (playerType)
                    {
                        case PlayerType.Goaler:
                            return "Brankář";
                        case PlayerType.Defender:
                            return "Obránce";
                        case PlayerType.Attacker:
                            return "Hráč";
                        case PlayerType.Trainer:
                            return "Trenér";
                        case PlayerType.Assistent:
                            return "Asssitent trenéra";
                    }
                    break;
                case 3:
                    switch (playerType)
                    {
                        case PlayerType.Attacker:
                            return "Hráč";
                        case PlayerType.Trainer:
                            return "Trenér";
                        case PlayerType.Assistent:
                            return "Asssitent trenéra";
                    }
                    break;
                case 4:
                case 6:
                case 49:
                    switch (playerType)
                    {
                        case PlayerType.Goaler:
                            return "Brankář";
                        case PlayerType.Defender:
                            return "Obránce";
                        case PlayerType.Attacker:
                            return "Útočník";
                        case PlayerType.Trainer:
                            return "Trenér";
                        case PlayerType.Assistent:
                            return "Asssitent trenéra";
                    }
                    break;
                case 5:
                    switch (playerType)
                    {
                        case PlayerType.Attacker:
                            return "Hráč";
                        case PlayerType.Trainer:
                            return "Trenér";
                        case PlayerType.Assistent:
                            return "Asssitent trenéra";
                    }
                    break;
                // This table has no Assistent label. Configure does not add that type for sport id
                // 10 either, so GetAllowedPlayerTypes never asks for it.
                case 10:
                    switch (playerType)
                    {
                        case PlayerType.Goaler:
                            return "Brankář";
                        case PlayerType.Attacker:
                            return "Hráč";
                        case PlayerType.Trainer:
                            return "Trenér";
                    }
                    break;
            }

            // Unknown sport ids also end here, so every call returns a non-null string.
            return "N/K " + playerType.ToString();
        }


        /// <summary>
        /// Recreates the three lists empty, then sets flags and fills the lists for the current
        /// sport id. Only the lists are reset. The flags and MaxPlayerFauls are only ever assigned,
        /// so on a repeat call a value set by an earlier call remains unless the new branch assigns
        /// it again. Ids 7, 8 and 9, and any id without a case, leave every list empty and change
        /// no flag.
        /// </summary>
        public void Configure()
        {
            AllowedPenaltyTypes = new List<PenaltyType>();
            AllowedCardTypes = new List<CardType>();
            AllowedPlayerTypes = new List<PlayerType>();

            switch (Program.TransmisionSettings.SportTypeId)
            {
                case 1:
                    HasGoalList = true;
                    HasPenaltyList = true;
                    HasAlternationList = true;
                    HasShootOuts = true;
                    EditPlayersInBench = true;
                    HasCapitanInBoardList = true;
                    TeamCouldChooseColors = true;
                    AllowedCardTypes.Add(CardType.YellowCard);
                    AllowedCardTypes.Add(CardType.RedCard);
                    // Every league under sport id 1 except 1353 and 1364 also gets
                    // CardType.YellowRedCard, so those two leagues get two card types instead of
                    // three.
                    if (Program.TransmisionSettings.SportLeagueId != 1353 && Program.TransmisionSettings.SportLeagueId != 1364)
                    {
                        AllowedCardTypes.Add(CardType.YellowRedCard);
                    }
                    AllowedPlayerTypes.Add(PlayerType.Goaler);
                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    AllowedPlayerTypes.Add(PlayerType.Assistent);
                    // Sport id 1 is the only id for which DontStopTimeAtPhaseEnd is set.
                    DontStopTimeAtPhaseEnd = true;
                    break;
                case 2:
                    HasPowerPlay = true;
                    HasGoalList = true;
                    HasPenaltyList = true;
                    HasCapitanInBoardList = true;
                    // PenaltyType.PenaltyNone and CardType.None appear only in this branch, so
                    // only this sport offers those entries in its allowed lists.
                    AllowedPenaltyTypes.Add(PenaltyType.PenaltyNone);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty2);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty22);
                    AllowedCardTypes.Add(CardType.None);
                    AllowedCardTypes.Add(CardType.YellowCard);
                    AllowedCardTypes.Add(CardType.RedCard);
                    AllowedCardTypes.Add(CardType.BlueCard);

                    AllowedPlayerTypes.Add(PlayerType.Goaler);
                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    AllowedPlayerTypes.Add(PlayerType.Assistent);
                    break;
                case 3:
                    HasTeamFouls = true;
                    HasCapitanInBoardList = true;
                    HasStartingGrid = true;

                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    AllowedPlayerTypes.Add(PlayerType.Assistent);
                    // IsBasketbal3x3 is called twice, once per decision. A true result gives
                    // MaxPlayerFauls 10 and sets TeamCouldChooseColor. A false result gives 5 and
                    // leaves the color flag untouched.
                    if (Program.TransmisionSettings.IsBasketbal3x3())
                    {
                        MaxPlayerFauls = 10; //ALTAVEL 3x3
                    }
                    else MaxPlayerFauls = 5;
                    if (Program.TransmisionSettings.IsBasketbal3x3()) TeamCouldChooseColor = true;

                    break;
                // Sport ids 4 and 6 fill identical player and penalty lists but differ in flags.
                // Id 4 sets HasAssitentForGoal, HasStartingGrid and TeamCouldChooseColor. Id 6
                // sets TeamCouldChooseColors and assigns false to the first two.
                case 4:
                    HasPowerPlay = true;
                    HasGoalList = true;
                    HasAssitentForGoal = true;
                    GoalCancelPowerPlay = true;
                    HasPenaltyList = true;
                    HasCapitanInBoardList = true;
                    HasStartingGrid = true;
                    TeamCouldChooseColor = true;

                    AllowedPlayerTypes.Add(PlayerType.Goaler);
                    AllowedPlayerTypes.Add(PlayerType.Defender);
                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    AllowedPlayerTypes.Add(PlayerType.Assistent);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty2);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty22);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty5);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty10);
                    break;
                case 5:
                    HasCapitanInBoardList = true;
                    HasStartingGrid = true;

                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    AllowedPlayerTypes.Add(PlayerType.Assistent);

                    break;
                case 6:
                    HasPowerPlay = true;
                    HasGoalList = true;
                    // The explicit false assignments here and for id 49 change anything only on a
                    // repeat Configure call, because the properties already default to false.
                    HasAssitentForGoal = false;
                    GoalCancelPowerPlay = true;
                    HasPenaltyList = true;
                    HasCapitanInBoardList = true;
                    HasStartingGrid = false;
                    TeamCouldChooseColors = true;

                    AllowedPlayerTypes.Add(PlayerType.Goaler);
                    AllowedPlayerTypes.Add(PlayerType.Defender);
                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    AllowedPlayerTypes.Add(PlayerType.Assistent);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty2);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty22);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty5);
                    AllowedPenaltyTypes.Add(PenaltyType.Penalty10);
                    break;
                // Combines team fouls with a goal list and a foul limit of 5. The player list has
                // no Assistent, matching the label table in GetPostName.
                case 10:
                    HasTeamFouls = true;
                    HasGoalList = true;
                    MaxPlayerFauls = 5;
                    HasCapitanInBoardList = true;
                    AllowedCardTypes.Add(CardType.YellowCard);
                    AllowedCardTypes.Add(CardType.RedCard);
                    AllowedPlayerTypes.Add(PlayerType.Goaler);
                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    break;

                // Only HasCapitanInBoardList ends up true for this id. Defender is added after
                // Attacker, so GetAllowedPlayerTypes lists it third, whereas for ids 4 and 6 it
                // comes second.
                case 49:
                    HasPowerPlay = false;
                    HasGoalList = false;
                    HasPenaltyList = false;
                    HasCapitanInBoardList = true;
                    AllowedPlayerTypes.Add(PlayerType.Goaler);
                    AllowedPlayerTypes.Add(PlayerType.Attacker);
                    AllowedPlayerTypes.Add(PlayerType.Defender);
                    AllowedPlayerTypes.Add(PlayerType.Trainer);
                    AllowedPlayerTypes.Add(PlayerType.Assistent);

                    break;
                // Sets only the shootout flag and adds no player types, so GetAllowedPlayerTypes
                // returns an empty map for this id.
                case 59:
                    HasShootOuts = true;
                    break;
                // These ids match a case but configure nothing, which has the same effect as an id
                // with no case.
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
            }
        }
    }

    /// <summary>
    /// One period of a match. In every list PhaseList builds, Id equals the 1-based position of the
    /// phase. Duration stays TimeSpan.Zero wherever a builder does not set it, as in the untimed
    /// shootout phases.
    /// </summary>
    public class Phase
    {
        public int Id { get; set; }
        public bool IsExtraTime { get; set; }
        public TimeSpan Duration { get; set; }
        public string Name { get; set; }
        public string Shortcut { get; set; }
        public bool HasNoTime { get; set; }
        public bool IsPenaltyShootOut { get; set; }
    }

    /// <summary>
    /// Caches the phase list for the sport and league that are current on first use.
    /// </summary>
    public static class PhaseList
    {
        /// <summary>
        /// Shared by all callers for the life of the process. It is assigned only when the sport id
        /// has a case below.
        /// </summary>
        static List<Phase> Phases;

        /// <summary>
        /// Builds the list on the first call and returns the same instance afterwards, so a caller
        /// that edits the list or a Phase changes it for every caller. Once Phases is set, later
        /// changes to SportTypeId or SportLeagueId have no effect. For ids without a case, such as
        /// 7, null is returned and the switch runs again on the next call. Ids 18, 20 and 37 have
        /// phase lists here, although Configure sets nothing for them.
        /// </summary>
        public static List<Phase> GetPhases()
        {
            if (Phases == null)
            {
                switch (Program.TransmisionSettings.SportTypeId)
                {
                    case 1:
                        Phases = GetPhases1();
                        break;
                    case 2:
                        // League 1383 gets 15-minute halves instead of 30-minute ones. The
                        // extra-time phase is 15 minutes in both lists.
                        if (Program.TransmisionSettings.SportLeagueId == 1383) Phases = GetPhases2_1383();
                        else Phases = GetPhases2();
                        break;
                    case 3:
                        // When IsBasketbal3x3 returns true, a single 10-minute phase replaces four
                        // 10-minute quarters plus a 5-minute overtime.
                        if (Program.TransmisionSettings.IsBasketbal3x3()) Phases = GetPhases3_Basket3x3(); else Phases = GetPhases3();
                        break;
                    case 4:
                        // League 1385 keeps three 20-minute periods and 10 minutes of extra time.
                        // It uses the shortcuts "1." to "3." and has no fifth phase.
                        if (Program.TransmisionSettings.SportLeagueId == 1385) Phases = GetPhases4_1385();
                        else Phases = GetPhases4();
                        break;
                    case 5:
                        Phases = GetPhases5();
                        break;
                    case 6:
                        Phases = GetPhases6();
                        break;
                    case 10:
                        Phases = GetPhases10();
                        break;
                    case 49:
                        Phases = GetPhases49();
                        break;
                    case 37:
                        Phases = GetPhases37();
                        break;
                    case 59:
                        Phases = GetPhases59();
                        break;
                    // League 1338 gets four 8-minute phases plus 3 minutes of extra time. Every
                    // other league of this sport gets two 7-minute phases.
                    case 20:
                        if (Program.TransmisionSettings.SportLeagueId == 1338)
                        {
                            Phases = GetPhases20_1338();
                        }
                        else
                        {
                            Phases = GetPhases20();
                        }
                        break;
                    case 18:
                        Phases = GetPhases18();
                        break;
                    
                }
            }

            return Phases;
        }

        /// <summary>
        /// Two 7-minute phases, 14 minutes in all, with no extra time or shootout phase.
        /// </summary>
        static List<Phase> GetPhases20()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1st HALF", Shortcut = "1st HALF", Duration = TimeSpan.FromMinutes(7), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2nd HALF", Shortcut = "2nd HALF", Duration = TimeSpan.FromMinutes(7), IsExtraTime = false });
            return phases;
        }

        /// <summary>
        /// Regular time totals 4 × 8 = 32 minutes. Phase 5 is the only one flagged IsExtraTime.
        /// </summary>
        static List<Phase> GetPhases20_1338()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. čtvrtina", Shortcut = "1st", Duration = TimeSpan.FromMinutes(8), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. čtvrtina", Shortcut = "2nd", Duration = TimeSpan.FromMinutes(8), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "3. čtvrtina", Shortcut = "3rd", Duration = TimeSpan.FromMinutes(8), IsExtraTime = false });
            phases.Add(new Phase { Id = 4, Name = "4. čtvrtina", Shortcut = "4th", Duration = TimeSpan.FromMinutes(8), IsExtraTime = false });
            phases.Add(new Phase { Id = 5, Name = "Prodl", Shortcut = "ET", Duration = TimeSpan.FromMinutes(3), IsExtraTime = true });
            return phases;
        }
        /// <summary>
        /// The third phase is flagged IsPenaltyShootOut but not HasNoTime, and its zero duration is
        /// set explicitly.
        /// </summary>
        static List<Phase> GetPhases59()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. set", Shortcut = "1.", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. set", Shortcut = "2.", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "Shootout", Shortcut = "S1", Duration = TimeSpan.FromMinutes(0), IsExtraTime = false, IsPenaltyShootOut = true });
            return phases;
        }

        /// <summary>
        /// Public, unlike most builders, yet GetPhases reaches it only when IsBasketbal3x3 returns
        /// true. A direct call bypasses the cache and returns a new list each time.
        /// </summary>
        public static List<Phase> GetPhases3_Basket3x3()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "cele utkani", Shortcut = "", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false });
            return phases;
        }

        /// <summary>
        /// Builds the same list as GetPhases18: one phase flagged HasNoTime that still stores a
        /// 10-minute Duration. Because it is public, a direct call returns a new list and bypasses
        /// the cache.
        /// </summary>
        public static List<Phase> GetPhases5()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "cele utkani", Shortcut = "", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false, HasNoTime = true });
            return phases;
        }

        /// <summary>
        /// Identical content to GetPhases5, reached from GetPhases for sport id 18.
        /// </summary>
        public static List<Phase> GetPhases18()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "cele utkani", Shortcut = "", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false, HasNoTime = true });
            return phases;
        }

        /// <summary>
        /// Four timed phases: 45 + 45 regular minutes, then 15 + 15 flagged IsExtraTime, 120
        /// minutes in all.
        /// </summary>
        static List<Phase> GetPhases1()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. polovina", Shortcut = "1.", Duration = TimeSpan.FromMinutes(45) });
            phases.Add(new Phase { Id = 2, Name = "2. polovina", Shortcut = "2.", Duration = TimeSpan.FromMinutes(45) });
            phases.Add(new Phase { Id = 3, Name = "1. Prodl", Shortcut = "E1", Duration = TimeSpan.FromMinutes(15), IsExtraTime = true });
            phases.Add(new Phase { Id = 4, Name = "2. Prodl", Shortcut = "E2", Duration = TimeSpan.FromMinutes(15), IsExtraTime = true });
            // Leagues 1352 and 1357 end after the second extra period. Every other league also
            // gets phase 5, which is untimed, flagged as a penalty shootout and keeps a zero
            // Duration.
            if (Program.TransmisionSettings.SportLeagueId == 1352 || Program.TransmisionSettings.SportLeagueId == 1357)
            {
                return phases;
            }
            else
            {
                phases.Add(new Phase { Id = 5, Name = "Penalty", Shortcut = "P", HasNoTime = true, IsPenaltyShootOut = true });
                return phases;
            }
        }

        /// <summary>
        /// Two 30-minute halves and a 15-minute extra period. GetPhases2_1383 differs only in
        /// having 15-minute halves.
        /// </summary>
        static List<Phase> GetPhases2()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. polovina", Shortcut = "1.", Duration = TimeSpan.FromMinutes(30), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. polovina", Shortcut = "2.", Duration = TimeSpan.FromMinutes(30), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "Prodloužení", Shortcut = "ET", Duration = TimeSpan.FromMinutes(15), IsExtraTime = true });
            return phases;
        }

        static List<Phase> GetPhases2_1383()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. polovina", Shortcut = "1.", Duration = TimeSpan.FromMinutes(15), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. polovina", Shortcut = "2.", Duration = TimeSpan.FromMinutes(15), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "Prodloužení", Shortcut = "ET", Duration = TimeSpan.FromMinutes(15), IsExtraTime = true });
            return phases;
        }

        /// <summary>
        /// Two 20-minute halves and two 5-minute extra periods give 50 timed minutes. They are
        /// followed by an untimed shootout phase whose Shortcut is empty.
        /// </summary>
        static List<Phase> GetPhases10()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. polovina", Shortcut = "1.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. polovina", Shortcut = "2.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "1. Prodl", Shortcut = "ET1", Duration = TimeSpan.FromMinutes(5), IsExtraTime = true });
            phases.Add(new Phase { Id = 4, Name = "2. Prodl", Shortcut = "ET2", Duration = TimeSpan.FromMinutes(5), IsExtraTime = true });
            phases.Add(new Phase { Id = 5, Name = "Penalty", Shortcut = "", HasNoTime = true, IsPenaltyShootOut = true });
            return phases;
        }

        /// <summary>
        /// Four 30-minute phases plus a 30-minute extra phase, 150 minutes if all are played.
        /// </summary>
        static List<Phase> GetPhases37()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. čtvrtina", Shortcut = "1", Duration = TimeSpan.FromMinutes(30), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. čtvrtina", Shortcut = "2", Duration = TimeSpan.FromMinutes(30), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "3. čtvrtina", Shortcut = "3", Duration = TimeSpan.FromMinutes(30), IsExtraTime = false });
            phases.Add(new Phase { Id = 4, Name = "4. čtvrtina", Shortcut = "4", Duration = TimeSpan.FromMinutes(30), IsExtraTime = false });
            phases.Add(new Phase { Id = 5, Name = "Prodloužení", Shortcut = "P", Duration = TimeSpan.FromMinutes(30), IsExtraTime = true });
            return phases;
        }

        /// <summary>
        /// Three 20-minute periods and 10 minutes of extra time come first. Phase 5 has HasNoTime
        /// set and IsPenaltyShootOut false.
        /// </summary>
        static List<Phase> GetPhases4()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. třetina", Shortcut = "1st", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. třetina", Shortcut = "2nd", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "3. třetina", Shortcut = "3rd", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 4, Name = "Prodloužení", Shortcut = "ET", Duration = TimeSpan.FromMinutes(10), IsExtraTime = true });
            phases.Add(new Phase { Id = 5, Name = "Nájezdy", Shortcut = "N", HasNoTime = true, IsPenaltyShootOut = false });
            return phases;
        }

        /// <summary>
        /// Same first four phases as GetPhases4 apart from the shortcuts "1." to "3.", and no fifth
        /// phase.
        /// </summary>
        static List<Phase> GetPhases4_1385()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. třetina", Shortcut = "1.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. třetina", Shortcut = "2.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "3. třetina", Shortcut = "3.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 4, Name = "Prodloužení", Shortcut = "ET", Duration = TimeSpan.FromMinutes(10), IsExtraTime = true });
            return phases;
        }

        /// <summary>
        /// Same phases and flags as GetPhases4; only the first three shortcuts differ, "1." to "3."
        /// instead of "1st" to "3rd".
        /// </summary>
        static List<Phase> GetPhases6()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. třetina", Shortcut = "1.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. třetina", Shortcut = "2.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "3. třetina", Shortcut = "3.", Duration = TimeSpan.FromMinutes(20), IsExtraTime = false });
            phases.Add(new Phase { Id = 4, Name = "Prodloužení", Shortcut = "ET", Duration = TimeSpan.FromMinutes(10), IsExtraTime = true });
            phases.Add(new Phase { Id = 5, Name = "Nájezdy", Shortcut = "N", HasNoTime = true, IsPenaltyShootOut = false });
            return phases;
        }

        /// <summary>
        /// Four 10-minute quarters, 40 regular minutes, followed by a 5-minute extra phase with the
        /// shortcut "OT".
        /// </summary>
        static List<Phase> GetPhases3()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. čtvrtina", Shortcut = "1st", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. čtvrtina", Shortcut = "2nd", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "3. čtvrtina", Shortcut = "3rd", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false });
            phases.Add(new Phase { Id = 4, Name = "4. čtvrtina", Shortcut = "4th", Duration = TimeSpan.FromMinutes(10), IsExtraTime = false });
            phases.Add(new Phase { Id = 5, Name = "Prodloužení", Shortcut = "OT", Duration = TimeSpan.FromMinutes(5), IsExtraTime = true });
            return phases;
        }

        /// <summary>
        /// Four 12-minute phases, 48 regular minutes. The extra phase is as long as each regular
        /// one, unlike most other builders here.
        /// </summary>
        static List<Phase> GetPhases49()
        {
            var phases = new List<Phase>();
            phases.Add(new Phase { Id = 1, Name = "1. čtvrtina", Shortcut = "1st", Duration = TimeSpan.FromMinutes(12), IsExtraTime = false });
            phases.Add(new Phase { Id = 2, Name = "2. čtvrtina", Shortcut = "2nd", Duration = TimeSpan.FromMinutes(12), IsExtraTime = false });
            phases.Add(new Phase { Id = 3, Name = "3. čtvrtina", Shortcut = "3rd", Duration = TimeSpan.FromMinutes(12), IsExtraTime = false });
            phases.Add(new Phase { Id = 4, Name = "4. čtvrtina", Shortcut = "4th", Duration = TimeSpan.FromMinutes(12), IsExtraTime = false });
            phases.Add(new Phase { Id = 5, Name = "Prodloužení", Shortcut = "ET", Duration = TimeSpan.FromMinutes(12), IsExtraTime = true });
            return phases;
        }
    }
}
