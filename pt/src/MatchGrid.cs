/*
 * Builds and holds a knockout grid as a list of legs, each of which holds matches. InSize and
 * OutSize fix the number of entry places and of winners. Init then checks both sizes, creates the
 * legs from the final outward, reverses them into playing order and has each leg compute its
 * points and rectangles. Redraw repeats only the drawing steps, using the leg count stored by the
 * last Init. Match lookups walk all legs on every call, and IsPlayed latches once a match in the
 * last leg has a winner.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace pt
{
    [Serializable]
    class MatchGrid
    {
        /// <summary>
        /// After BuildLegs, index 0 is the outermost round and the last element is the final.
        /// </summary>
        protected List<Leg> legs;
        protected int size;
        protected int winSize;
        internal bool isDrawed;
        internal bool isPlayed;
        internal DateTime drawTime;
        /// <summary>
        /// Compared against Consolations values; the ConsolationR property reads 0 back as 1.
        /// </summary>
        protected int consolationR;
        /// <summary>
        /// Stored by Init so that Redraw can repeat the drawing with the same offsets.
        /// </summary>
        private int mainLegsCount;

        public int drawPlayerNum;

        protected void Create()
        {
            this.drawTime = new DateTime();
            this.legs = new List<Leg>();
            size = 0;
            winSize = 0;
            isPlayed = false;
            consolationR = 1;
        }
        public MatchGrid()
        {
            Create();
        }
        /// <summary>
        /// The base constructor does not call Create here, so drawTime, mainLegsCount and
        /// drawPlayerNum keep type defaults instead of the source's values.
        /// </summary>
        public MatchGrid(MatchGrid matchGrid)
        {
            CopyGrid(matchGrid);
        }
        public DateTime DrawTime
        {
            get
            {
                return drawTime;
            }
        }

        protected void CopyGrid(MatchGrid matchGrid)
        {
            this.isDrawed = matchGrid.isDrawed;
            this.isPlayed = matchGrid.isPlayed;
            this.size = matchGrid.size;
            this.winSize = matchGrid.winSize;
            this.legs = CopyLegs(matchGrid.legs);
            this.consolationR = matchGrid.ConsolationR;
        }
        public int ConsolationR
        {
            get
            {
                if (this.consolationR == 0)
                    this.consolationR = 1;
                return this.consolationR;
            }
            set
            {
                this.consolationR = value;
            }
        }
        /// <summary>
        /// Returns a new list with the same elements, so adding or removing legs on one grid leaves
        /// the other grid's list unchanged.
        /// </summary>
        private List<Leg> CopyLegs(List<Leg> legs)
        {
            List<Leg> ret = new List<Leg>();
            foreach (Leg leg in legs)
            {
                ret.Add(leg);
            }
            return ret;
        }

        /// <summary>
        /// Rounds up to the smallest allowed size: powers of two from 2, plus three times a power
        /// of two from 12 upward when the value exceeds 6. For 10 it tries 2 and 3, 4 and 6, then 8
        /// and stores 12; 6 becomes 8. Throws when no size up to MaxQualDrawSize fits.
        /// </summary>
        public int InSize
        {
            get { return this.size; }
            set
            {
                bool sizeSet = false;
                if (value == 0)
                {
                    this.size = 0;
                    this.winSize = 0;
                    sizeSet = true;
                }
                else
                {
                    int winner_size = 2;
                    int consolation_size = 3;
                    while (winner_size <= Settings.Instance.MaxQualDrawSize)
                    {
                        if (value <= winner_size)
                        {
                            this.size = winner_size;
                            sizeSet = true;
                            break;
                        }
                        else
                            if (value <= consolation_size && value > 6)
                            {
                                this.size = consolation_size;
                                sizeSet = true;
                                break;
                            }
                        winner_size *= 2;
                        consolation_size *= 2;
                    }
                }
                if (sizeSet == false)
                    throw new System.Exception("Неможливо встановити такий розмір сітки.\nМожливо задане значення перевищую максимально дозволене.");
            }
        }
        /// <summary>
        /// Keeps the value when value·2^k equals size for some k≥1. Otherwise it falls back to size
        /// halved once per doubling tried. For example, with size 16, the value 4 is kept, while 3
        /// tries 6 and 12 and becomes 16/4 = 4. A value that was already stored stays unchanged,
        /// and 0 clears it, as InSize 0 does.
        /// </summary>
        public int OutSize
        {
            get { return this.winSize; }
            set
            {
                int winner_size;
                int count = 0;
                winner_size = value * 2;
                while (winner_size <= this.size)
                {
                    if (winner_size == this.size || value == 0)
                    {
                        this.winSize = value;
                        break;
                    }
                    winner_size *= 2;
                    count++;
                }
                if (this.winSize != value)
                {
                    value = this.size;
                    winner_size = 0;
                    while (winner_size < count)
                    {
                        value /= 2;
                        winner_size++;
                    }
                    this.winSize = value;
                }
            }
        }

        public List<Leg> Legs
        {
            get
            {
                return legs;
            }
        }


        public List<Match> GetAllMatches()
        {
            List<Match> ret = new List<Match>();
            foreach (Leg leg in this.legs)
            {
                ret.AddRange(leg.GetAllMatches());
            }
            return ret;
        }
        /// <summary>
        /// Runs a linear search over a fresh list from GetAllMatches and returns null when no match
        /// has the id.
        /// </summary>
        public Match GetMatch(int matchId)
        {
            return GetAllMatches().Find(delegate(Match match)
            {
                return (match.MatchId == matchId);
            }
                );
        }

        public void Init()
        {
            Init(false);
        }

        public void Init(bool force)
        {
            Init(force, new Dictionary<int, List<int>>());
        }

        public void Init(bool force, Dictionary<int, List<int>> altMatchesIds)
        {
            Init(force, altMatchesIds, 0);
        }

        public void Init(bool force, int mainLegsCount)
        {
            Init(force, new Dictionary<int, List<int>>(), mainLegsCount);
        }
        internal void Redraw()
        {
            BuildLines(this.mainLegsCount);
            BuildRectangles(this.mainLegsCount);
        }
        /// <summary>
        /// Without force, both sizes must be set and the grid must still be empty. Force skips both
        /// checks and rebuilds over the existing legs, as ReInit does. Lines are built before
        /// rectangles, and both need the legs.
        /// </summary>
        public void Init(bool force, Dictionary<int, List<int>> altMatchesIds, int mainLegsCount)
        {
            if (!force)
            {
                if ((this.size == 0) || (this.winSize == 0))
                    throw new System.Exception("Розмір сітки жеребкування не встановлено");
            }
            if ((!force) && (this.legs.Count > 0))
                throw new System.InvalidOperationException("Сітку вже проініціалізовано");
            this.mainLegsCount = mainLegsCount;
            BuildLegs(altMatchesIds);
            BuildLines(mainLegsCount);
            BuildRectangles(mainLegsCount);
        }
        public void ReInit()
        {
            Init(true);
        }
        protected void BuildLegs()
        {
            BuildLegs(new Dictionary<int, List<int>>());
        }
        protected void BuildLegs(Dictionary<int, List<int>> altMatchIds)
        {
            int winner_legs;
            bool consolation_flag = false;
            int winner_matches_size;
            // Counts the halvings from size down to winSize: 16 to 1 gives 4 legs and 12 to 3
            // gives 2. In the alternative consolation mode, 4 becomes 7.
            winner_legs = (int)Math.Floor(Math.Log(this.size) / Math.Log(2) - Math.Log(this.winSize) / Math.Log(2));
            if ((int)Consolations.Alternative == this.ConsolationR && winner_legs > 0)
                winner_legs = winner_legs * 2 - 1;
            winner_matches_size = this.winSize;
            this.legs.Clear();
            List<int> previousLegMatchesNum = new List<int>();
            // Runs from the final outward. Without the alternative mode, each leg doubles the
            // match count: 1, 2, 4, 8. In that mode the count repeats once before each doubling
            // after the first leg, giving 1, 2, 2, 4, 4, 8, 8 for winSize 1 and seven legs.
            for (int legFromFinal = 0; legFromFinal < winner_legs; legFromFinal++)
            {
                pt.Leg leg = new pt.Leg(SelectNameForLeg(winner_legs, legFromFinal));
                leg.ConsolationR = ConsolationR;
                List<int> curLegAltMatchesIds;
                // The key into altMatchIds is 2^legFromFinal+1, giving 2, 3, 5, 9 from the final outward.
                // Callers must key their alternative-match lists the same way.
                int curLegNum = (int)Math.Pow(2, legFromFinal) + 1;
                if (altMatchIds.ContainsKey(curLegNum))
                    curLegAltMatchesIds = altMatchIds[curLegNum];
                else
                    curLegAltMatchesIds = new List<int>();
                // Each leg receives the list returned by the Init of the leg just inside it.
                previousLegMatchesNum = leg.Init(winner_matches_size, previousLegMatchesNum,
                    curLegAltMatchesIds);
                this.legs.Add(leg);
                if (ConsolationR == (int)Consolations.Alternative && winner_matches_size >= 2 && consolation_flag == false)
                    consolation_flag = true;
                else
                {
                    winner_matches_size *= 2;
                    if (winner_matches_size > 2)
                        consolation_flag = !consolation_flag;
                }
            }
            // Reverses the order so the outermost leg comes first and the final comes last.
            this.legs.Reverse();
        }
        /// <summary>
        /// Index 0 is named Finals. The others are numbered from the outer end, so with 4 legs, i
        /// values 1, 2 and 3 give Round 3, 2 and 1.
        /// </summary>
        protected virtual string SelectNameForLeg(int legs_num, int i)
        {
            string ret = "";
            if (i == 0)
                ret = "Фінали";
            else
                ret = "Раунд " + Convert.ToString(legs_num - i);
            return ret;
        }
        /// <summary>
        /// Each leg gets its position, counted from 0, together with the shared offset.
        /// </summary>
        protected void BuildRectangles(int mainLegsNum)
        {
            int consolationCount;
            int consolationOffset;
            getConsolationOffsets(mainLegsNum, out consolationCount, out consolationOffset);
            foreach (Leg leg in this.legs)
            {
                leg.BuildRectangles(consolationCount++, consolationOffset);
            }
        }
        protected void BuildLines(int mainLegsNum)
        {
            int consolationCount;
            int consolationOffset;
            getConsolationOffsets(mainLegsNum, out consolationCount, out consolationOffset);
            foreach (Leg leg in this.legs)
                leg.BuildPoints(consolationCount++, consolationOffset);
        }
        /// <summary>
        /// With heightMatchRect 20 and 3 main legs, C3 gives 160 and C1To8 always gives 80; other
        /// modes use 0.
        /// </summary>
        protected void getConsolationOffsets(int mainLegsNum, out int count, out int offset)
        {
            count = 0;
            if (this.ConsolationR == (int)Consolations.C3)
                offset = Settings.Instance.heightMatchRect * (int)Math.Pow(2, mainLegsNum);
            else if (this.ConsolationR == (int)Consolations.C1To8)
                offset = Settings.Instance.heightMatchRect * (int)Math.Pow(2, 2);
            else
                offset = 0;
        }
        /// <summary>
        /// Once true it stays true. The check looks only at the last leg, which is the final after
        /// BuildLegs, and latches on the first match there that has a winner.
        /// </summary>
        public bool IsPlayed
        {
            get
            {
                if (isPlayed)
                    return isPlayed;
                if (this.legs.Count > 0)
                {
                    List<Match> finalMatches = this.legs[this.legs.Count - 1].GetAllMatches();
                    foreach (Match match in finalMatches)
                    {
                        if (match.Winner != "")
                        {
                            isPlayed = true;
                            return true;
                        }
                    }
                }
                return false;
            }
        }
    }
}
