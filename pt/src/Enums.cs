namespace pt
{
    /// <summary>
    /// Списки учасників категорії. 1 - основна сітка, 2 - кваліфікація, 3 - список очікування
    /// (з нього беруться LL та заміни), 7 - втішний турнір (ключ 17 у ConsolationGrids).
    /// </summary>
    public enum Lists
    {
        Main = 1,
        Qual = 2,
        Waiting = 3,
        Consolation = 7
    }

    /// <summary>
    /// Статус гравця у сітці. Direct та Qualed не друкуються у сітці.
    /// </summary>
    public enum Statuses
    {
        Direct = 1,
        Qualed = 2,
        LuckyLoser = 3,
        WC = 4,
        WCQ = 5
    }

    /// <summary>
    /// Розіграші втішного турніру за місця; значення - ключі ConsolationGrids та номер раунду
    /// основної сітки (2^n+1), з якого туди переходять ті, хто програв.
    /// </summary>
    public enum Consolations
    {
        Alternative = -2,
        C3 = 3,
        C5To8 = 5,
        C1To8 = 7,
        C9 = 9,
        C17 = 17
    }

    /// <summary>
    /// Місця гравців у матчі.
    /// </summary>
    public enum MatchPlayers
    {
        Player1 = 1,
        Player2 = 2
    }

    /// <summary>
    /// Скорочення статусів гравця.
    /// </summary>
    public static class PlayerStatus
    {
        public static string ToString(int status)
        {
            switch (status)
            {
                case (int)Statuses.Direct: return "DA";
                case (int)Statuses.Qualed: return "Q";
                case (int)Statuses.LuckyLoser: return "LL";
                case (int)Statuses.WC: return "WC";
                case (int)Statuses.WCQ: return "WCQ";
                default: return "";
            }
        }
    }
}
