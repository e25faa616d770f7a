/*
 * Holds one match: its id, links to a next match and an alternative match with the slot it takes
 * in each, two player ids with up to two pretenders per side, three sets of scores, the winner and
 * loser, and drawing data. Every constructor runs MemAllocation first, and the numbered ones then
 * run Init, so links default to -1 and the alternative slot defaults to the opposite of the
 * next-match slot. Player ids use an empty string for an open place and "X" as a marker that fills
 * a place, sets the time-table flag and sets the team text to X. SetWinner() settles matches that
 * involve X, and SetWinner(int) records other results once both places are filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.ComponentModel;

namespace pt
{
    [Serializable]
    public class Match
    {
        private int matchId;
        /// <summary>
        /// MemAllocation fills this with three Set entries; GetSets hands out this same list and
        /// ResultString reads it.
        /// </summary>
        private List<Set> sets;
        private int nextMatchId;
        private int altMatchId;
        private bool isFirstInNextMatch;
        private bool isFirstInAltMatch;
        /// <summary>
        /// Only Init sets this to true; while it is false, IsFirstInAltMatch derives the slot
        /// instead of reading isFirstInAltMatch.
        /// </summary>
        private bool isAltPosInitiated;
        public string matchStatus { get; set; }
        // PrintData
        public Rectangle rectangle;
        public Point topPoint;
        public Point bottomPoint;

        //user data
        public bool isSelected;
        internal bool isInTimeTable;
        public Color matchColor;
        public string heading;

        #region memory alocation
        /// <summary>
        /// The null check on sets means a second call changes nothing. Every constructor calls this
        /// before copying or Init, so fields that Init leaves alone still get their defaults.
        /// </summary>
        private void MemAllocation()
        {
            if (this.sets == null)
            {
                sets = new List<Set>();
                for (int i = 0; i < 3; i++)
                {
                    sets.Add(new Set());
                }

                rectangle = new Rectangle();
                topPoint = new Point();
                bottomPoint = new Point();
                matchStatus = "";
                this.nextMatchId = -1;
                this.altMatchId = -1;
                this.matchColor = pt.Settings.Instance.defaultColor;
            }
        }
        #endregion
        #region initialization functions
        /// <summary>
        /// Leaves matchId at 0 and isAltPosInitiated false, so IsFirstInAltMatch derives its value
        /// from the next-match slot.
        /// </summary>
        public Match()
        {
            MemAllocation();
        }

        /// <summary>
        /// Copies the ids, the links and the layout, and always clears the selection and time-table
        /// flags on the copy. The copy starts with empty sets; results, pretenders, team names and
        /// the colour are not taken over.
        /// </summary>
        public Match(Match m)
        {
            MemAllocation();
            this.topPoint = m.topPoint;
            this.bottomPoint = m.bottomPoint;
            this.isFirstInNextMatch = m.isFirstInNextMatch;
            this.isFirstInAltMatch = m.isFirstInAltMatch;
            this.isAltPosInitiated = m.isAltPosInitiated;
            this.isInTimeTable = false;
            this.isSelected = false;
            this.matchId = m.matchId;
            this.nextMatchId = m.nextMatchId;
            this.altMatchId = m.altMatchId;
            this.player1Id = m.player1Id;
            this.player2Id = m.player2Id;
            this.rectangle = m.rectangle;
        }

        private void Init(int matchId)
        {
            // Init(5) gives next and alt links of -1, isFirstInNextMatch false and, through the
            // chain, isFirstInAltMatch true.
            Init(matchId, -1, false);
        }
        private void Init(int matchId, int nextMatchId, bool isFirstInNextMatch)
        {
            Init(matchId, nextMatchId, isFirstInNextMatch, -1);
        }
        private void Init(int matchId, int nextMatchId, bool isFirstInNextMatch, int altMatchId)
        {
            // Defaults the alternative slot to the opposite of the next slot: Init(7, 12, true,
            // 15) yields isFirstInAltMatch false.
            Init(matchId, nextMatchId, isFirstInNextMatch, altMatchId, !isFirstInNextMatch);
        }
        private void Init(int matchId, int nextMatchId, bool isFirstInNextMatch, int altMatchId, bool isFirstInAltMatch)
        {
            this.matchId = matchId;
            this.nextMatchId = nextMatchId;
            this.isFirstInNextMatch = isFirstInNextMatch;
            this.altMatchId = altMatchId;
            this.isFirstInAltMatch = isFirstInAltMatch;
            this.isAltPosInitiated = true;
        }
        #endregion

        #region first and second player, pretenders functions


        /// <summary>
        /// An empty string means the place is open; "X" is the marker that SetX and the string
        /// setters write.
        /// </summary>
        private string player1Id = "";
        private string player2Id = "";
        private string pretender1stPlayer1 = "";
        private string pretender1stPlayer2 = "";
        private string pretender2ndPlayer1 = "";
        private string pretender2ndPlayer2 = "";
        private string winnerId = "";
        private string looserId = "";
        public int RefereeId = -1;

        /// <summary>
        /// Uses BasePass as the id and builds the team text as last name, a space, then first name.
        /// </summary>
        internal void Set1stPlayer(PlayerExt player)
        {
            this.player1Id = player.BasePass;
            this.team1 = player.LastName + " " + player.FirstName;
        }
        internal void Set2ndPlayer(PlayerExt player)
        {
            this.player2Id = player.BasePass;
            this.team2 = player.LastName + " " + player.FirstName;
        }
        /// <summary>
        /// Only the "X" id changes the team text and the time-table flag. Any other id leaves team1
        /// as it was, so the text may still read "??" or show an earlier name.
        /// </summary>
        internal void Set1stPlayer(string basePass)
        {
            player1Id = basePass;
            if ("X" == basePass)
            {
                isInTimeTable = true;
                team1 = "X";
            }
        }
        internal void Set2ndPlayer(string basePass)
        {
            player2Id = basePass;
            if ("X" == basePass)
            {
                isInTimeTable = true;
                team2 = "X";
            }
        }
        internal void Set1stPretenders(string basePass1, string basePass2)
        {
            pretender1stPlayer1 = basePass1;
            pretender1stPlayer2 = basePass2;
        }
        internal void Set2ndPretenders(string basePass1, string basePass2)
        {
            pretender2ndPlayer1 = basePass1;
            pretender2ndPlayer2 = basePass2;
        }
        /// <summary>
        /// Accepts only places 1 and 2; any other value throws.
        /// </summary>
        internal void SetX(int player)
        {
            switch (player)
            {
                case 1: this.player1Id = "X"; isInTimeTable = true; team1 = "X"; break;
                case 2: this.player2Id = "X"; isInTimeTable = true; team2 = "X"; break;
                default:
                    throw new Exception("Не правильно заданий параметр");
            }
        }
        /// <summary>
        /// Lists each set with a non-zero score as "a-b", with the tie-break in brackets when it is
        /// non-zero and a space after each set. Scores are flipped when player 2 is the winner so
        /// that the winner's games come first: sets 4-6, 6-3 and 0-0 with player 2 winning give
        /// "6-4 3-6 ".
        /// </summary>
        public string ResultString()
        {
            string result = "";
            bool reverseOutput = winnerId == player2Id;
            foreach (Set oSet in this.sets)
            {
                if (oSet.score1 != 0 || oSet.score2 != 0)
                    if (reverseOutput)
                        result = result + oSet.score2.ToString() + "-" + oSet.score1.ToString() + (oSet.tieBreak != 0 ? "(" + oSet.tieBreak.ToString() + ")" : "") + " ";
                    else
                        result = result + oSet.score1.ToString() + "-" + oSet.score2.ToString() + (oSet.tieBreak != 0 ? "(" + oSet.tieBreak.ToString() + ")" : "") + " ";
            }
            return result;
        }
        [Browsable(false)]
        public string Player1 { get { return player1Id; } }
        [Browsable(false)]
        public string Player2 { get { return player2Id; } }
        [Browsable(false)]
        public string Pretender1stPlayer1 { get { return pretender1stPlayer1; } }
        [Browsable(false)]
        public string Pretender1stPlayer2 { get { return pretender1stPlayer2; } }
        [Browsable(false)]
        public string Pretender2ndPlayer1 { get { return pretender2ndPlayer1; } }
        [Browsable(false)]
        public string Pretender2ndPlayer2 { get { return pretender2ndPlayer2; } }
        [Browsable(false)]
        public string Winner { get { return winnerId; } }
        [Browsable(false)]
        public string Looser { get { return looserId; } }
        /// <summary>
        /// For each side, returns the placed player or, if the place is open, the non-empty
        /// pretenders. Side 1 entries come first, and the list holds from 0 to 4 ids.
        /// </summary>
        public List<string> GetProbableParties()
        {
            List<String> ret = new List<string>();

            if (player1Id == "")
            {
                if (pretender1stPlayer1 != "")
                    ret.Add(pretender1stPlayer1);
                if (pretender1stPlayer2 != "")
                    ret.Add(pretender1stPlayer2);
            }
            else
                ret.Add(player1Id);

            if (player2Id == "")
            {
                if (pretender2ndPlayer1 != "")
                    ret.Add(pretender2ndPlayer1);
                if (pretender2ndPlayer2 != "")
                    ret.Add(pretender2ndPlayer2);
            }
            else
                ret.Add(player2Id);

            return ret;
        }
        #endregion

        #region team id
        internal string team1 = "??";
        internal string team2 = "??";
        public string Team1
        {
            get
            {
                return team1;
            }
        }
        public string Team2
        {
            get
            {
                return team2;
            }
        }
        #endregion

        #region initialization functions
        public Match(int matchId)
        {
            MemAllocation();
            Init(matchId);
        }
        public Match(int matchId, int nextMatchId, bool isFirstInNextMatch)
        {
            MemAllocation();
            Init(matchId, nextMatchId, isFirstInNextMatch);
        }
        public Match(int matchId, int nextMatchId, bool isFirstInNextMatch, int altMatchId)
        {
            MemAllocation();
            Init(matchId, nextMatchId, isFirstInNextMatch, altMatchId);
        }
        public Match(int matchId, int nextMatchId, bool isFirstInNextMatch, int altMatchId, bool isFirstInAltMatch)
        {
            MemAllocation();
            Init(matchId, nextMatchId, isFirstInNextMatch, altMatchId, isFirstInAltMatch);
        }
        #endregion

        #region state functions
        [Browsable(false)]
        public bool IsEmpty()
        {
            return ((player1Id == "") && (player2Id == ""));
        }
        public bool IsHasX()
        {
            return ((player1Id == "X") || (player2Id == "X"));
        }
        /// <summary>
        /// Unlike IsHasPlayer, an unknown place returns false instead of throwing, which lets
        /// SetWinner(int) pass place 0 through to its clearing branch.
        /// </summary>
        private bool IsX(int place)
        {
            switch (place)
            {
                case 1: return player1Id == "X";
                case 2: return player2Id == "X";
                default:
                    return false;
            }
        }
        public bool IsFull()
        {
            return ((player1Id != "") && (player2Id != ""));
        }
        public bool IsHasPlayer(int place)
        {
            switch (place)
            {
                case 1:
                    return player1Id != "";
                case 2:
                    return player2Id != "";
                default:
                    throw new Exception("Не правильно заданий параметр");
            }
        }
        /// <summary>
        /// Returns the live list, so score edits made through it are what ResultString later reads.
        /// </summary>
        public List<Set> GetSets()
        {
            return sets;
        }
        /// <summary>
        /// Both places must be filled and the chosen place must not hold X, or it throws. Place 0
        /// clears winner and loser but still needs a full match; any other place throws after that
        /// check.
        /// </summary>
        public void SetWinner(int place)
        {
            if (!IsFull() || IsX(place))
                throw new Exception("Неможливо задати переможця");

            switch (place)
            {
                case 1:
                    winnerId = player1Id; looserId = player2Id;
                    break;
                case 2:
                    winnerId = player2Id; looserId = player1Id;
                    break;
                case 0:
                    winnerId = ""; looserId = "";
                    break;
                default:
                    throw new Exception("Не правильно заданий параметр");
            }
        }
        /// <summary>
        /// Settles only matches with an X. Two X set both winner and loser to X. One X makes the
        /// other player win through SetWinner(int), which passes because X counts as a filled
        /// place. Returns false and changes nothing when no X is present.
        /// </summary>
        public bool SetWinner()
        {
            if (IsHasX())
            {
                if (IsX((int)MatchPlayers.Player1) && IsX((int)MatchPlayers.Player2))
                {
                    winnerId = "X";
                    looserId = "X";
                }
                else
                {
                    if (IsX((int)MatchPlayers.Player1))
                        SetWinner((int)MatchPlayers.Player2);
                    else
                        SetWinner((int)MatchPlayers.Player1);
                }
                return true;
            }
            else
                return false;
        }
        #endregion

        #region ids and links
        public int MatchId
        {
            get
            {
                return this.matchId;
            }
        }
        [Browsable(false)]
        public int Id
        {
            get
            {
                return MatchId;
            }
        }
        [Browsable(false)]
        public int NextMatchId
        {
            get
            {
                return this.nextMatchId;
            }
        }
        [Browsable(false)]
        public int AltMatchId
        {
            get
            {
                // Treats 0 as no link and stores -1 in its place, so both 0 and -1 come back as
                // -1.
                if (this.altMatchId == 0)
                    this.altMatchId = -1;
                return this.altMatchId;
            }
        }
        [Browsable(false)]
        public bool IsFirstInNextMatch
        {
            get
            {
                return this.isFirstInNextMatch;
            }
        }
        [Browsable(false)]
        public bool IsFirstInAltMatch
        {
            get
            {
                // Before Init has run, as with default-constructed or copied uninitialised
                // matches, this returns the opposite of the next-match slot, the same default Init
                // uses.
                if (this.isAltPosInitiated == false)
                    return !this.isFirstInNextMatch;
                return isFirstInAltMatch;
            }
        }
        public bool IsInTimeTable { get { return this.isInTimeTable; } }
        #endregion

    }
}
