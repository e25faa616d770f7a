/*
 * Specialises the grid for the main draw. It starts with 16 places and one winner, names legs as
 * final, semi-final and quarter-final or as a match for a given place, and limits sizes to powers
 * of two up to the main-draw maximum.
 */
using System;

namespace pt
{
    [Serializable]
    class MatchGridM : MatchGrid
    {
        /// <summary>
        /// base() already runs Create, and the second call sets the same defaults again before the
        /// sizes are set.
        /// </summary>
        public MatchGridM()
            : base()
        {
            Create();
            size = 16;
            this.winSize = 1;
        }
        public MatchGridM(MatchGridM matchGrid)
        {
            CopyGrid(matchGrid);
        }
        /// <summary>
        /// With ConsolationR 5, leg 0 reads "Match for 5 place". In the alternative mode the place
        /// number is fixed at 3.
        /// </summary>
        protected override string SelectNameForLeg(int legs_num, int i)
        {
            string ret = "";
            if (this.ConsolationR > 1 || this.ConsolationR == (int)Consolations.Alternative)
            {
                if (i == 0)
                    ret = "Матч за " + (this.ConsolationR != (int)Consolations.Alternative ? Convert.ToString(this.ConsolationR) : "3") + " місце";
                else
                    ret = "Раунд " + Convert.ToString(legs_num - i);
            }
            else
            {
                switch (i)
                {
                    case 0:
                        ret = "Фінал";
                        break;
                    case 1:
                        ret = "Півфінал";
                        break;
                    case 2:
                        ret = "Чвертьфінал";
                        break;
                    default:
                        ret = "Раунд " + Convert.ToString(legs_num - i);
                        break;

                }
            }
            return ret;
        }
        /// <summary>
        /// Hides the base property only for MatchGridM-typed references; through a MatchGrid
        /// reference, the base setter with its 3·2^k sizes runs. Here 0 clears size but, unlike the
        /// base, keeps winSize.
        /// </summary>
        public new int InSize
        {
            get { return this.size; }
            set
            {
                bool sizeSet = false;
                if (value == 0)
                {
                    this.size = 0;
                    sizeSet = true;
                }
                else
                {
                    int winner_size = 2;
                    while (winner_size <= Settings.Instance.MaxMainDrawSize)
                    {
                        if (value <= winner_size)
                        {
                            this.size = winner_size;
                            sizeSet = true;
                            break;
                        }
                        winner_size *= 2;
                    }
                }
                if (sizeSet == false)
                    throw new System.Exception("Неможливо встановити такий розмір сітки.\nМожливо задане значення перевищую максимально дозволене.");
            }
        }
        /// <summary>
        /// Read-only here, but the base setter can still be reached through a MatchGrid reference.
        /// </summary>
        public new int OutSize
        {
            get { return this.winSize; }
        }
    }
}
