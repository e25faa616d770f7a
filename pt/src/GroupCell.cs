using System;

namespace pt
{
    /// <summary>
    /// Клітинка групової таблиці: матч пари гравців та чи виграв його гравець рядка
    /// (1 - виграв, 0 - програв, -1 - не зіграно).
    /// </summary>
    [Serializable]
    public class GroupCell
    {
        internal int matchId;
        internal int isWinner = -1;

        public int MatchId
        {
            get { return matchId; }
        }

        public string Point
        {
            get { return (isWinner == 1) ? "1" : (isWinner == 0) ? "0" : ""; }
        }
    }
}
