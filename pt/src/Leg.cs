using System;
using System.Collections.Generic;
using System.Drawing;

namespace pt
{
    /// <summary>
    /// Один раунд сітки: його матчі, зв'язані з матчами наступного раунду та з матчами, куди
    /// переходить той, хто програв.
    /// </summary>
    [Serializable]
    public class Leg
    {
        internal string name;
        internal List<Match> matches;
        private int consolationR = 1;

        public Leg()
        {
            name = "";
            matches = new List<Match>();
        }

        public Leg(string name)
            : this()
        {
            this.name = name;
        }

        public int ConsolationR
        {
            get { return consolationR; }
            set { consolationR = value; }
        }

        /// <summary>
        /// Створює matchesNum матчів з новими номерами. Кожен матч веде до матчу раунду,
        /// побудованого перед ним (nextLegMatchIds): до того ж самого, коли матчів стільки ж,
        /// або до i/2, коли їх удвічі менше; парні матчі дають першого гравця. Той, хто програв,
        /// йде до altMatchIds так само (число менше -1 - до списку втішного турніру).
        /// </summary>
        /// <returns>Номери створених матчів</returns>
        internal List<int> Init(int matchesNum, List<int> nextLegMatchIds, List<int> altMatchIds)
        {
            matches.Clear();
            List<int> ids = new List<int>();
            for (int i = 0; i < matchesNum; i++)
            {
                int id = Settings.Instance.NewMatchId;
                int next = nextLegMatchIds.Count == 0 ? -1
                    : nextLegMatchIds[i * nextLegMatchIds.Count / matchesNum];
                Match match;
                if (altMatchIds.Count == 0)
                    match = new Match(id, next, i % 2 == 0);
                else
                    match = new Match(id, next, i % 2 == 0, altMatchIds[i * altMatchIds.Count / matchesNum]);
                matches.Add(match);
                ids.Add(id);
            }
            return ids;
        }

        /// <summary>
        /// Лінії матчів: верхня (перший гравець) та нижня (другий) у колонці legIndex;
        /// у кожному наступному раунді відстань між ними подвоюється.
        /// </summary>
        internal void BuildPoints(int legIndex, int offset)
        {
            Layout(legIndex, offset, false);
        }

        /// <summary>
        /// Прямокутники матчів між їх лініями.
        /// </summary>
        internal void BuildRectangles(int legIndex, int offset)
        {
            Layout(legIndex, offset, true);
        }

        private void Layout(int legIndex, int offset, bool isRectangles)
        {
            Settings s = Settings.Instance;
            int step = s.heightMatchRect * (int)Math.Pow(2, legIndex);
            int x = s.marginLeftMatchGrid + legIndex * s.widthMatchRect;
            for (int i = 0; i < matches.Count; i++)
            {
                int top = s.marginTopMatchGrid + offset + 2 * i * step + step / 2;
                if (isRectangles)
                    matches[i].rectangle = new Rectangle(x, top, s.widthMatchRect, step);
                else
                {
                    matches[i].topPoint = new Point(x, top);
                    matches[i].bottomPoint = new Point(x, top + step);
                }
            }
        }

        public List<Match> GetAllMatches()
        {
            return matches;
        }

        public List<int> GetAllMatchIds()
        {
            return matches.ConvertAll(m => m.MatchId);
        }

        public override string ToString()
        {
            return name;
        }
    }
}
