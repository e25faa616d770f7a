using System;

namespace pt
{
    /// <summary>
    /// Місце в розкладі (раунд корту в день): матч (MatchId, 0 - порожньо) або оголошення.
    /// </summary>
    [Serializable]
    public class TimePlace
    {
        private int matchId;
        private string announcement = "";

        public int MatchId
        {
            get { return matchId; }
            set { matchId = value; }
        }

        public string Announcement
        {
            get { return announcement ?? ""; }
            set { announcement = value ?? ""; }
        }

        public bool IsMatch
        {
            get { return matchId > 0; }
        }

        public void Clear()
        {
            matchId = 0;
            announcement = "";
        }
    }
}
