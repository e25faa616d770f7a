/*
 * Holds one tournament's state (participants in several lists, the qualifying, main, group and
 * consolation grids, and snapshots of past draws) and runs the draws on it. Players are added,
 * moved or copied between lists by pass code. StartSeeding numbers the best-rated players of a
 * list; the draw methods then place seeds, byes (X), Q/LL placeholders and remaining players into
 * first-round matches. Each draw ends with PushWinners, which fills display names, moves winners
 * forward and losers onward, and copies qualifying winners into the main list. The qualifying and
 * main draws refuse to run until StartSeeding has stored a seed count for their list, and the
 * qualifying, main and group draws also save a date-keyed snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
namespace pt
{
    /// <summary>
    /// Представляє турнір, його гравців, матчі та інші внутрішні дані.
    /// Tournament state that is deep-copied with BinaryFormatter in DeepCopy, so every field type
    /// reachable from here must stay serializable.
    /// </summary>
    [Serializable]
    internal class Tournament
    {
        /// <summary>
        /// Список учасників турніру
        /// </summary>
        internal List<PlayerExt> players;

        /// <summary>
        /// Сітка кваліфікаційного туру
        /// </summary>
        MatchGrid qualGrid;

        /// <summary>
        /// Сітка основного туру
        /// </summary>
        MatchGridM mainGrid;

        /// <summary>
        /// Сітка групового етапу
        /// </summary>
        GroupGrid groupGrid;

        /// <summary>
        /// История всех жеребьёвок кваля
        /// </summary>
        private Dictionary<DateTime, MatchGrid> _qualPastGrids = null;

        /// <summary>
        /// История всех жеребьёвок основы
        /// </summary>
        private Dictionary<DateTime, MatchGridM> _mainPastGrids = null;

        /// <summary>
        /// История всех жеребьёвок групп
        /// </summary>
        private Dictionary<DateTime, GroupGrid> _groupPastGrids = null;
        /// <summary>
        /// Creates the dictionary on first read when the backing field is null, so callers can add
        /// to it without a null check. Keys are the moments StartQualDraw finished; values are new
        /// MatchGrid objects built from qualGrid at that moment.
        /// </summary>
        internal Dictionary<DateTime, MatchGrid> QualPastGrids
        {
            get
            {
                if (_qualPastGrids == null)
                    _qualPastGrids = new Dictionary<DateTime, MatchGrid>();
                return _qualPastGrids;
            }
            set
            {
                _qualPastGrids = value;
            }
        }

        /// <summary>
        /// Same lazy creation as QualPastGrids, filled by StartMainDraw with grids built from
        /// mainGrid.
        /// </summary>
        internal Dictionary<DateTime, MatchGridM> MainPastGrids
        {
            get
            {
                if (_mainPastGrids == null)
                    _mainPastGrids = new Dictionary<DateTime, MatchGridM>();
                return _mainPastGrids;
            }
            set
            {
                _mainPastGrids = value;
            }
        }

        /// <summary>
        /// Same lazy creation, filled by StartGroupDraw with grids built from groupGrid.
        /// </summary>
        internal Dictionary<DateTime, GroupGrid> GroupPastGrids
        {
            get
            {
                if (_groupPastGrids == null)
                    _groupPastGrids = new Dictionary<DateTime, GroupGrid>();
                return _groupPastGrids;
            }
            set
            {
                _groupPastGrids = value;
            }
        }

        /// <summary>
        /// Builds a fresh list of snapshot keys on every read, in the dictionary's enumeration
        /// order; changing the returned list does not touch the history.
        /// </summary>
        internal List<DateTime> QualPastHistory
        {
            get
            {
                List<DateTime> list = new List<DateTime>();
                foreach (KeyValuePair<DateTime, MatchGrid> kv in QualPastGrids)
                {
                    list.Add(kv.Key);
                }
                return list;
            }
        }
        /// <summary>
        /// Fresh key list of the main-draw snapshots, built the same way as QualPastHistory.
        /// </summary>
        internal List<DateTime> MainPastHistory
        {
            get
            {
                List<DateTime> list = new List<DateTime>();
                foreach (KeyValuePair<DateTime, MatchGridM> kv in MainPastGrids)
                {
                    list.Add(kv.Key);
                }
                return list;
            }
        }
        /// <summary>
        /// Fresh key list of the group-draw snapshots.
        /// </summary>
        internal List<DateTime> GroupPastHistory
        {
            get
            {
                List<DateTime> list = new List<DateTime>();
                foreach (KeyValuePair<DateTime, GroupGrid> kv in GroupPastGrids)
                {
                    list.Add(kv.Key);
                }
                return list;
            }
        }

        /// <summary>
        /// Consolation grids keyed by round number and filled by InitConsolationTournaments: the
        /// 2^i+1 series up to Consolations.C17, plus Consolations.C1To8 and
        /// Consolations.Alternative.
        /// </summary>
        private Dictionary<int, MatchGridM> consolationGrids;
        /// <summary>
        /// Rounds enabled through the MaxConsolationRound setter; GetAllConsolationMatches,
        /// GetMainLegs and GetConsolationLegs expose only grids whose key is in this list.
        /// </summary>
        private List<int> consolationRounds;
        /// <summary>
        /// Set once InitConsolationTournaments has filled consolationGrids; without force a second
        /// call returns early instead of adding the same keys again, which Dictionary.Add would
        /// reject.
        /// </summary>
        private bool isConsolationInited;

        /// <summary>
        /// Показує, що турнір одиночнний.
        /// </summary>
        internal bool isSingle;
        /// <summary>
        /// Показує, що турнір з груповою стадією.
        /// </summary>
        private bool isGroup;
        /// <summary>
        /// Показує, що турнір-2 (Другий етап).
        /// </summary>
        private bool is2ndStage;

        /// <summary>
        /// Ім'я першого гравця-делегата
        /// </summary>
        internal string delegatePlayer1;

        /// <summary>
        /// Ім'я другого гравця-делегата
        /// </summary>
        internal string delegatePlayer2;

        /// <summary>
        /// Ім'я першого гравця-делегата у кваліфікації
        /// </summary>
        internal string delegateQPlayer1;

        /// <summary>
        /// Ім'я другого гравця-делегата у кваліфікації
        /// </summary>
        internal string delegateQPlayer2;

        /// <summary>
        /// число валідних чисел посіву
        /// </summary>
        private int lastQualSeedNum;

        /// <summary>
        /// число валідних чисел посіву
        /// </summary>
        private int lastMainSeedNum;

        /// <summary>
        /// Поле спеціальних осередків для пошуку
        /// </summary>
        static int curFindList;
        /// <summary>
        /// Поле спеціальних осередків для пошуку
        /// </summary>
        static string curFindPass;

        internal bool isShortSets;

        internal bool isLongTieBreak;

        /// <summary>
        /// Переможець турніру
        /// </summary>
        internal string winner;

        /// <summary>
        /// Перевіряє за членом структури int
        /// </summary>
        /// <param name="player">Шукаємий об’єкт</param>
        /// <returns>Правда чи брехня</returns>
        static bool CheckPlayerList(PlayerExt player)
        {
            // Reads the static curFindList, so the result depends on whatever GetPlayers or
            // FindPlayerByListPass wrote last; static fields are shared by every Tournament
            // instance.
            return player.List == curFindList;
        }

        /// <summary>
        /// Перевіряє за членом структури string
        /// </summary>
        /// <param name="player">Шукаємий об’єкт</param>
        /// <returns>Правда чи брехня</returns>
        static bool CheckPlayerPass(PlayerExt player)
        {
            // Exact string comparison against the static curFindPass, which FindPlayerByListPass
            // writes just before the search.
            return player.BasePass == curFindPass;
        }

        /// <summary>
        /// Перевіряє одразу за двома
        /// </summary>
        /// <param name="player">Шукаємий об’єкт</param>
        /// <returns>Правда чи брехня</returns>
        static bool CheckPlayerByListPass(PlayerExt player)
        {
            // Both static criteria must hold; list is tested first and the pass only when the list
            // matches.
            return (CheckPlayerList(player) && CheckPlayerPass(player));
        }

        /// <summary>
        /// Пошук гравця по коду
        /// </summary>
        /// <param name="pass">Код</param>
        /// <returns>Гравці у всіх списках, крім утішного</returns>
        private List<PlayerExt> FindPlayersByPass(string pass)
        {
            // Returns every entry with this pass except consolation copies, so a player present in
            // Qual and Main yields two entries. AddPlayer rejects any hit, MovePlayer and the
            // Main/Waiting case of CopyPlayer need exactly one, and SignInPlayer and
            // DelPlayer(string) act on all of them.
            return this.players.FindAll(
                player => player.BasePass == pass
                    && player.List != (int)Lists.Consolation
                );
        }

        public Tournament()
        {
            // Create leaves isSingle true, so this constructor builds a singles tournament.
            Create();
        }

        public Tournament(bool isSingle)
        {
            // Create sets isSingle to true first; the assignment after it decides the final value.
            Create();
            this.isSingle = isSingle;
        }

        /// <summary>
        /// Ініціалізація початкових полів
        /// </summary>
        private void Create()
        {
            // Starts with empty lists and grids; the grids get their sizes later through
            // MainDrawSize, QualDrawSize and QualWinSize.
            players = new List<PlayerExt>();

            qualGrid = new MatchGrid();
            mainGrid = new MatchGridM();
            groupGrid = new GroupGrid();

            _qualPastGrids = new Dictionary<DateTime, MatchGrid>();
            _mainPastGrids = new Dictionary<DateTime, MatchGridM>();
            _groupPastGrids = new Dictionary<DateTime, GroupGrid>();

            // Consolation grids stay empty until InitConsolationTournaments fills them, so the
            // inited flag starts false.
            CreateConsolationResource();

            isSingle = true;
            isGroup = false;
            is2ndStage = false;

            // -1 means no autoseed has run for the list; StartQualDraw and StartMainDraw throw
            // until StartSeeding replaces it with a count of zero or more.
            lastQualSeedNum = -1;
            lastMainSeedNum = -1;

            // These are the static search fields, so constructing any Tournament also resets the
            // criteria seen by CheckPlayerList and CheckPlayerPass for all instances.
            curFindList = (int)Lists.Main;
            curFindPass = "";

            // Stays empty until PushWinners reaches a non-qualifying match that has no next match.
            winner = "";
        }
        /// <summary>
        /// Створення довідників матчів по розіграшам втешного туру
        /// </summary>
        private void CreateConsolationResource()
        {
            // Replaces both collections and clears the inited flag together, so any grids already
            // built are discarded.
            consolationGrids = new Dictionary<int, MatchGridM>();
            consolationRounds = new List<int>();
            isConsolationInited = false;
        }
        internal Dictionary<int, MatchGridM> ConsolationGrids
        {
            get
            {
                // A null consolationGrids triggers CreateConsolationResource, which also replaces
                // consolationRounds and resets isConsolationInited; the next
                // InitConsolationTournaments call then builds the grids again.
                if (this.consolationGrids == null)
                    CreateConsolationResource();
                return this.consolationGrids;
            }
        }
        internal List<int> ConsolationRounds
        {
            get
            {
                // Same lazy reset as ConsolationGrids: a null list here also replaces the grid
                // dictionary with an empty one.
                if (this.consolationRounds == null)
                    CreateConsolationResource();
                return this.consolationRounds;
            }
        }

        /// <summary>
        /// Якщо турнір не одинарний - то призводить до помилки
        /// </summary>
        void OnlySingles()
        {
            // Guard for the one-player AddPlayer overloads; a doubles tournament rejects them with
            // FormatException.
            if (!isSingle)
                throw new System.FormatException("Неможливо виконати в парному турнірі");
        }
        /// <summary>
        /// Якщо турнір одинарний - то призводить до помилки
        /// </summary>
        void OnlyDoubles()
        {
            // Guard for the pair overloads; a singles tournament rejects them with
            // FormatException, so no pair entry ever enters it.
            if (isSingle)
                throw new System.FormatException("Неможливо виконати в одиночному турнірі");
        }
        /// <summary>
        /// Додати гравця в список учасників
        /// </summary>
        /// <param name="player">Гравець</param>
        public void AddPlayer(Player player)
        {
            OnlySingles();
            // A player counts as already entered only when the pass is non-empty and already sits
            // in some non-consolation list; several players with an empty pass can coexist.
            bool isEx = false;
            if (player.BasePass != "" && FindPlayersByPass(player.BasePass).Count > 0)
                isEx = true;

            if (!isEx)
                players.Add(new PlayerExt(player));
            else
                throw new System.Exception("Такий учасник вже приймає участь у турнірі");
        }
        /// <summary>
        /// Додати гравця в список участників
        /// </summary>
        /// <param name="player">Гравець</param>
        /// <param name="list">Список участників</param>
        public void AddPlayer(Player player, int list)
        {
            OnlySingles();
            // Same duplicate rule as the overload above, but the entry goes into the given list
            // and the error text names the player.
            bool isEx = false;
            if (player.BasePass != "" && FindPlayersByPass(player.BasePass).Count > 0)
                isEx = true;
            if (!isEx)
                players.Add(new PlayerExt(player, list));
            else
                throw new System.Exception("Учасник \"" + player.ToString() + "\" вже приймає участь у турнірі");
        }

        /// <summary>
        /// Додати пару гравців в список
        /// </summary>
        /// <param name="player1">Гравець 1</param>
        /// <param name="player2">Гравець 2</param>
        /// <param name="list">Список участників</param>
        public void AddPlayer(PlayerExt player1, PlayerExt player2, int list)
        {
            OnlyDoubles();
            // Builds one entry for the pair in the given list; GetDoublePlayersByParticipant later
            // finds it by either partner's pass.
            players.Add(new PlayerExt(player1, player2, list));
        }

        /// <summary>
        /// Додати пару гравців в список
        /// </summary>
        /// <param name="player1">Гравець 1</param>
        /// <param name="player2">Гравець 2</param>
        /// <param name="list">Список участників</param>
        public void AddPlayer(Player player1, Player player2, int list)
        {
            OnlyDoubles();
            // Same as the PlayerExt overload, taking plain Player records for the two partners.
            players.Add(new PlayerExt(player1, player2, list));
        }

        /// <summary>
        /// Перемістити гравця з одного списку в інший.
        /// </summary>
        /// <param name="basePass">Код гравця</param>
        /// <param name="newList">список куди перемістити</param>
        public void MovePlayer(string basePass, int newList)
        {
            // Consolation copies are not counted, so a player with one normal entry and a
            // consolation copy can still be moved.
            List<PlayerExt> foundPlayers = FindPlayersByPass(basePass);
            if (foundPlayers.Count == 1)
            {
                foundPlayers[0].List = newList;
                // int.MaxValue marks the player unseeded: StartMainDraw skips seed lines whose
                // player carries it, and StartSeeding writes it again before renumbering.
                foundPlayers[0].seedNumber.Value = int.MaxValue;
            }
            else
                throw new System.Exception(
                    "Неможливо перемістити гравця що знаходиться одразу в декількох списках"
                    + "\r\n"
                    + "Будь-ласка видаліть зайвого гравця"
                    );
        }

        /// <summary>
        /// Скопіювати гравця з одного списку в інший.
        /// </summary>
        /// <param name="basePass">Код гравця</param>
        /// <param name="list">список куди скопіювати</param>
        public void CopyPlayer(string basePass, int list)
        {
            // Lookup ignores consolation copies; the branches below decide from how many entries
            // were found and which list they are in.
            List<PlayerExt> foundPlayers = FindPlayersByPass(basePass);
            switch (list)
            {
                case (int)Lists.Main:
                case (int)Lists.Waiting:
                    // Exactly one source entry is required, so once a player exists both in Qual
                    // and in Main another copy is refused; PushWinners relies on this when it
                    // calls CopyPlayer on every pass for the qualifying winners.
                    if (foundPlayers.Count == 1)
                    {
                        if (
                            foundPlayers[0].List == (int)Lists.Waiting
                            || foundPlayers[0].List == (int)Lists.Qual
                            )
                        {
                            // The copy keeps the source's status, which decides below whether it
                            // replaces a Q or an LL placeholder.
                            PlayerExt deepCopyPlayer = ForceCopyPlayer(foundPlayers[0], list);
                            // Placeholders exist only after the main draw; before it,
                            // StartMainDraw picks up the copy from the Main list by its status.
                            if (
                                mainGrid.isDrawed
                                && deepCopyPlayer.List == (int)Lists.Main
                                )
                            {
                                // Если жеребьевка сделана, ищем подходящий матч
                                Match[] foundMatches = new Match[] { };
                                bool isLLPlayer = false;

                                if (
                                    foundPlayers[0].List == (int)Lists.Qual
                                    && deepCopyPlayer.Status == (int)Statuses.Qualed
                                    )
                                {
                                    // First-round matches still holding the QQ placeholder in
                                    // either slot are the candidates for a qualifier.
                                    foundMatches = mainGrid.Legs[0].GetAllMatches().FindAll(
                                        mtch => mtch.Player1 == PlayerExt.QQ || mtch.Player2 == PlayerExt.QQ
                                        ).ToArray();
                                }
                                else if (
                                    foundPlayers[0].List == (int)Lists.Waiting
                                    && deepCopyPlayer.Status == (int)Statuses.LuckyLoser
                                    )
                                {
                                    // A lucky loser coming from Waiting looks for LL placeholders
                                    // instead.
                                    foundMatches = mainGrid.Legs[0].GetAllMatches().FindAll(
                                        mtch => mtch.Player1 == PlayerExt.LL || mtch.Player2 == PlayerExt.LL
                                        ).ToArray();

                                    isLLPlayer = true;
                                }
                                // With no open placeholder the copy still joins the Main list but
                                // gets no place in the grid.
                                if (foundMatches.Length > 0)
                                {
                                    // The seed is the current millisecond (0 to 999); one of the
                                    // open placeholder matches is taken at random.
                                    Random rnd = new Random(System.DateTime.Now.Millisecond);
                                    int matchForChange = rnd.Next(foundMatches.Length);
                                    // Player1 is checked first, then Player2; a match holding the
                                    // placeholder in neither slot is left as it is.
                                    if (foundMatches[matchForChange].Player1
                                        == (isLLPlayer ? PlayerExt.LL : PlayerExt.QQ))
                                        // квала или ср-к
                                        foundMatches[matchForChange].Set1stPlayer(deepCopyPlayer);
                                    else if (foundMatches[matchForChange].Player2
                                        == (isLLPlayer ? PlayerExt.LL : PlayerExt.QQ))
                                        // квала или ср-к
                                        foundMatches[matchForChange].Set2ndPlayer(deepCopyPlayer);
                                }
                            }
                            // A source outside Waiting and Qual, or a count other than one, falls
                            // through to the throw below.
                            return; // копирование успешно
                        }
                    }
                    // копирование провалилось
                    throw new System.Exception("Неможливо скопіювати гравця");
                case (int)Lists.Consolation:
                    // Refused when the player already has an entry in this list or has no normal
                    // entry to copy from.
                    PlayerExt foundPlayer = FindPlayerByListPass(basePass, list);
                    if (foundPlayers.Count > 0 && foundPlayer == null)
                    {
                        // The consolation copy's seed number becomes Rating.DefaultValue, so
                        // GetSeedPlayers does not list it as seeded.
                        ForceCopyPlayer(foundPlayers[0], list).seedNumber.Value = Rating.DefaultValue;
                        return; // копирование успешно
                    }
                    else
                    {
                        // копирование провалилось
                        throw new System.Exception("Неможливо скопіювати гравця");
                    }
                // Lists other than Main, Waiting and Consolation are rejected.
                default:
                    {
                        // копирование провалилось
                        throw new System.Exception("Неможливо скопіювати гравця");
                    }
            }
        }

        /// <summary>
        /// Подпрограмма принудительного производства дупликата игрока
        /// </summary>
        /// <param name="player">Прототип игрока</param>
        /// <param name="list">Список для нового игрока</param>
        /// <returns>Новый игрок</returns>
        private PlayerExt ForceCopyPlayer(PlayerExt player, int list)
        {
            // DeepCopy gives the new entry its own objects, so changing its list or seed number
            // leaves the source entry unchanged; the copy is appended to players.
            PlayerExt deepCopyPlayer = DeepCopy(player);
            deepCopyPlayer.List = list;
            this.players.Add(deepCopyPlayer);
            return deepCopyPlayer;
        }

        public static T DeepCopy<T>(T other)
        {
            // Serializes the whole object graph into memory and reads it back, producing a new
            // graph in which references shared inside the original stay shared within the copy;
            // any reachable type not marked [Serializable] makes Serialize throw.
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, other);
                // Rewinds the stream so Deserialize reads from the first byte written.
                ms.Position = 0;
                return (T)formatter.Deserialize(ms);
            }
        }

        public void SignInPlayer(string basePass, bool isSigned)
        {
            // Sets the flag on every non-consolation entry with this pass, e.g. both the Qual and
            // the Main entry of a qualifier; an unknown pass changes nothing.
            List<PlayerExt> foundPlayers = FindPlayersByPass(basePass);
            foreach (PlayerExt player in foundPlayers)
            {
                player.SignedIn = isSigned;
            }
        }

        /// <summary>
        /// Замінити статус гравця
        /// </summary>
        /// <param name="basePass">Код</param>
        /// <param name="list">Список</param>
        /// <param name="status">Статус</param>
        public void ChangePlayerStatus(string basePass, int list, int status)
        {
            // The player must already be in that list; otherwise Find yields null and the
            // assignment throws NullReferenceException.
            FindPlayerByListPass(basePass, list).Status = status;
        }

        /// <summary>
        /// Редагувати гравця
        /// </summary>
        /// <param name="plId">Айді гравця</param>
        /// <param name="player">Новий запис</param>
        public void EditPlayer(int plId, PlayerExt player)
        {
            // Ids at or past the end are ignored; the stored entry is replaced by the caller's
            // object itself.
            if (players.Count > plId)
                players[plId] = player;
        }

        /// <summary>
        /// Удалить игрока
        /// </summary>
        /// <param name="pass">Код игрока</param>
        internal void DelPlayer(string pass)
        {
            // Removes every non-consolation entry with this pass; consolation copies stay.
            List<PlayerExt> foundPlayers = FindPlayersByPass(pass);
            if (foundPlayers != null)
            {
                foreach (PlayerExt player in foundPlayers)
                    this.players.Remove(player);
            }
        }

        /// <summary>
        /// Удалить игрока из списка
        /// </summary>
        /// <param name="pass">Код игрока</param>
        /// <param name="list">СПисок</param>
        internal void DelPlayer(string pass, int list)
        {
            // Zero for count keeps the confirmation dialog for drawn lists; the bool result is
            // dropped.
            DelPlayer(pass, list, 0);
        }

        /// <summary>
        /// Удалить игрока из списка
        /// </summary>
        /// <param name="pass">Код игрока</param>
        /// <param name="list">СПисок</param>
        /// <param name="count">Успешных удалений</param>
        internal bool DelPlayer(string pass, int list, int count)
        {
            // isDrawed stays false for lists other than Main and Qual, so deleting from those
            // never prompts.
            bool isDrawed = false;
            switch (list)
            {
                case (int)Lists.Main:
                    // In a group tournament the Main list counts as drawn by the group draw, not
                    // by the knockout grid.
                    isDrawed = (isGroup) ? groupGrid.isDrawed : mainGrid.isDrawed;
                    break;
                case (int)Lists.Qual:
                    isDrawed = qualGrid.isDrawed;
                    break;
            }

            // The dialog appears only when count is zero, so a batch of deletions can prompt once;
            // Cancel returns false and nothing is removed.
            if (
                isDrawed
                && count == 0
                && (
                    MessageBox.Show(
                        "Для цього списку вже проведене жеребкування." + "\n"
                        + "Видалення гравця може зашкодити.",
                        "Попередження",
                        MessageBoxButtons.OKCancel)
                    == DialogResult.Cancel
                    )
                )
                return false;

            // Removes the first entry matching both pass and list.
            PlayerExt fPlayer = FindPlayerByListPass(pass, list);
            this.players.Remove(fPlayer);
            return true;
        }

        /// <summary>
        /// Находит игрока в списке по коду
        /// </summary>
        /// <param name="pass">Код</param>
        /// <param name="list">Список</param>
        /// <returns>Игрок</returns>
        private PlayerExt FindPlayerByListPass(string pass, int list)
        {
            // The criteria travel through the static fields because CheckPlayerByListPass is a
            // static method group; they stay set after the call.
            curFindPass = pass;
            curFindList = list;
            return this.players.Find(CheckPlayerByListPass);
        }

        /// <summary>
        /// Удалить игрока
        /// </summary>
        /// <param name="plId">Айди игрока</param>
        public void DelPlayer(int plId)
        {
            // Ids at or past the end are ignored.
            if (players.Count > plId)
                players.Remove(players[plId]);
        }

        /// <summary>
        /// Удалить всех игроков из указанного списка
        /// </summary>
        /// <param name="list"></param>
        internal void DelAllPlayersFromList(int list)
        {
            // GetPlayers returns a separate list, so removing from players while looping over it
            // does not disturb the loop.
            foreach (PlayerExt pl in GetPlayers(list))
                players.Remove(pl);
        }

        public PlayerExt GetPlayer(string playerPass)
        {
            // Returns the first entry with this pass in any list, consolation copies included, so
            // the result depends on the order of players, which StartSeeding re-sorts.
            return players.Find
                (
                    delegate (PlayerExt player)
                    {
                        return player.BasePass == playerPass;
                    }
                );
        }
        public List<PlayerExt> GetDoublePlayersByParticipant(string playerPass)
        {
            // Doubles entries in which the pass is either partner; singles entries are skipped
            // even if their own BasePass matches.
            return players.FindAll
                (
                    delegate (PlayerExt player)
                    {
                        return !player.isSingle &&
                            (player.BasePassDbl1 == playerPass ||
                            player.BasePassDbl2 == playerPass);
                    }
                );
        }
        public PlayerExt GetPlayer(string playerPass, int list)
        {
            // List-specific lookup that PushWinners and SetMatchTeams use to turn a pass into a
            // display name.
            return players.Find
                (
                    delegate (PlayerExt player)
                    {
                        return player.BasePass == playerPass && player.List == list;
                    }
                );
        }
        public List<PlayerExt> Players
        {
            get
            {
                // Returns the live list, not a copy; changes made through it change the
                // tournament.
                return players;
            }
        }
        public List<PlayerExt> GetPlayers(int list)
        {
            // Writes the static curFindList before FindAll so that CheckPlayerList filters on this
            // list.
            curFindList = list;
            return this.players.FindAll(CheckPlayerList);
        }

        public List<PlayerExt> GetSeedPlayers(int list)
        {
            // Entries whose seed number equals Rating.DefaultValue count as unseeded and are left
            // out.
            List<PlayerExt> seedPlayers = players.FindAll
                (
                    delegate (PlayerExt player)
                    {
                        return player.seedNumber.Value != Rating.DefaultValue && player.List == list;
                    }
                );

            // Ascending seed number, so seed 1 comes first.
            seedPlayers.Sort
                (
                    delegate (PlayerExt pl1, PlayerExt pl2)
                    {
                        return pl1.seedNumber.CompareTo(pl2.seedNumber);
                    }
                );

            return seedPlayers;
        }
        public List<PlayerExt> GetLLPlayers()
        {
            // Only lucky losers already moved into Main; Waiting-list entries are not included.
            return players.FindAll
                (
                    delegate (PlayerExt player)
                    {
                        return player.Status == (int)Statuses.LuckyLoser && player.List == (int)Lists.Main;
                    }
                );
        }
        public int MainDrawSize
        {
            get
            {
                // Sizes live on the grids themselves; the draw methods read them back through
                // these properties.
                return mainGrid.InSize;
            }

            set
            {
                mainGrid.InSize = value;
            }
        }
        public int QualDrawSize
        {
            get
            {
                return qualGrid.InSize;
            }

            set
            {
                qualGrid.InSize = value;
            }
        }
        /// <summary>
        /// Number of qualifying places: StartQualDraw splits the qualifying grid into this many
        /// sections, and StartMainDraw needs at least this many Q/LL places.
        /// </summary>
        public int QualWinSize
        {
            get
            {
                return qualGrid.OutSize;
            }

            set
            {
                qualGrid.OutSize = value;
            }
        }
        public int MaxConsolationRound
        {
            get
            {
                // Сортируем, чтобы найти максимальное
                ConsolationRounds.Sort(delegate (int round1, int round2)
                {
                    return round2.CompareTo(round1);
                });

                if (0 < ConsolationRounds.Count)
                {
                    // A negative largest value means only a negative round is stored; it is kept
                    // only for main draws of 16, 32 or 64, otherwise the list is emptied and 0
                    // returned.
                    if (
                        ConsolationRounds[0] < 0
                        && mainGrid.InSize != 64 && mainGrid.InSize != 32
                        && mainGrid.InSize != 16
                        )
                    {
                        ConsolationRounds.Clear();
                        return 0;
                    }
                    return ConsolationRounds[0];
                }
                else
                    return 0;
            }
            // Rebuilds the list from scratch, adding 2^num+1 for num = 1, 2, ... while it does not
            // exceed value: 17 gives 3, 5, C1To8, 9, 17; 5 gives 3, 5; anything below 3 gives an
            // empty list.
            set
            {
                ConsolationRounds.Clear();
                for (int num = 1; (int)Math.Pow(2, num) + 1 <= value; ++num)
                {
                    ConsolationRounds.Add((int)Math.Pow(2, num) + 1);
                    // C1To8 follows round 5 only when value reaches 7, that is, when round 9 or
                    // higher is also wanted.
                    if (num == 2 && value >= 7)
                    {
                        // WC для 4-й половины
                        ConsolationRounds.Add((int)(Consolations.C1To8));
                    }
                }
                // A negative value adds no 2^num+1 rounds; it is stored alone, and only for main
                // draws of 16, 32 or 64.
                if (0 > value)
                {
                    if (
                        mainGrid.InSize == 64 || mainGrid.InSize == 32
                        || mainGrid.InSize == 16
                        )
                    {
                        ConsolationRounds.Add(value);
                    }
                }
            }
        }
        /// <summary>
        /// Возвращает истину, если турнир имеет групповую стадию
        /// </summary>
        public bool IsGroup
        {
            get
            {
                // Set by StartGroupDraw and cleared by StartMainDraw; Create starts it false.
                return isGroup;
            }
        }
        /// <summary>
        /// Возвращает истину, если турнир с группами имеет второй этап
        /// </summary>
        public bool Is2ndStage
        {
            // Set in StartGroupDraw: forced true with several groups, taken from the argument with
            // a single group.
            get { return is2ndStage; }
        }
        /// <summary>
        /// Проверяет, разыгран ли второй этап
        /// </summary>
        public bool Is2ndStageInited
        {
            // True once is2ndStage is set and the knockout grid is marked drawn, which
            // Init2ndStage does after placing the group qualifiers.
            get { return is2ndStage && mainGrid.isDrawed; }
        }
        /// <summary>
        /// Возвращает имена игроков-делегатов
        /// </summary>
        public void GetDelegatePlayers(out string player1, out string player2)
        {
            player1 = delegatePlayer1;
            player2 = delegatePlayer2;
        }

        /// <summary>
        /// Возвращает имена игроков-делегатов в квале
        /// </summary>
        public void GetDelegateQualPlayers(out string player1, out string player2)
        {
            player1 = delegateQPlayer1;
            player2 = delegateQPlayer2;
        }

        /// <summary>
        /// Задает имена игроков-делегатов
        /// </summary>
        /// <param name="player1">Первый делегат</param>
        /// <param name="player2">Второй делегат</param>
        public void SetDelegatePlayers(string player1, string player2)
        {
            delegatePlayer1 = player1;
            delegatePlayer2 = player2;
        }

        /// <summary>
        /// Задает имена игроков-делегатов в квале
        /// </summary>
        /// <param name="player1">Первый делегат</param>
        /// <param name="player2">Второй делегат</param>
        public void SetDelegateQualPlayers(string player1, string player2)
        {
            delegateQPlayer1 = player1;
            delegateQPlayer2 = player2;
        }

        public void StartConsolationDraw()
        {
            // Needs the C17 grid, which InitConsolationTournaments creates together with the other
            // consolation grids.
            if (!ConsolationGrids.ContainsKey((int)Consolations.C17))
                throw new System.Exception("Турнір не передбачує втішного турніру за 17 місце");
            MatchGridM grid = ConsolationGrids[(int)Consolations.C17];

            // Игроки утешительного турнира
            List<PlayerExt> drawPlayers = players.FindAll
                (
                delegate (PlayerExt player)
                {
                    return player.List == (int)Lists.Consolation;
                }
                );

            // More than 16 entries would not fit this grid.
            if (drawPlayers.Count > 16)
                throw new System.Exception("Кількість участників утішного турніру за 17 місце не може перевищувати 16");

            // Ближайщая степень 2
            int drawSize = (int)Math.Pow(2, Math.Ceiling(Math.Log(drawPlayers.Count) / Math.Log(2)));
            // drawSize is the next power of two at or above the player count: 5 players give log2
            // 5 ≈ 2.32, ceiling 3, so 8 places and xNumber = 3 byes; 16 players give exactly 16
            // places and no byes.
            grid.InSize = drawSize;
            int xNumber = drawSize - drawPlayers.Count;

            //Собственно жеребьевка
            grid.Init(true);

            //Создаем список ссылок на матчи, для дальнейшей работы с ними
            List<Match> matches = grid.Legs[0].GetAllMatches();

            //Текущее время - начальное зерно для алгоритма
            Random rand = new Random(System.DateTime.Now.Millisecond);

            // The first round is split into four parts to spread byes; partWidth is matches per
            // part, so 8 places give floor(8/4/2) = 1.
            int partsCount = 4;
            int partWidth = (int)Math.Floor((double)drawSize / (double)partsCount / 2);
            // Below 8 places the width would be 0, so every match becomes its own part.
            if (partWidth <= 0)
            {
                partWidth = 1;
                partsCount = matches.Count;
            }
            // Byes are spread first so that the random fill afterwards takes only the slots left
            // open; this draw uses no seeding.
            DrawLeftXs(xNumber, matches, rand, 0, partWidth, partsCount);

            // Жеребьевка остальных игроков
            DrawUnSeedPlayers(drawPlayers, matches, rand);

            //Время жеребьевки - сейчас
            grid.drawTime = System.DateTime.Now;

            // Подкидываем выигравших назад в сетку
            PushWinners(false);
        }
        public void StartQualDraw()
        {
            StartQualDraw(false);
        }
        public void StartQualDraw(bool isRestart)
        {
            // Для старта жеребьевки должен быть сделан автосев
            if (lastQualSeedNum == -1)
                throw new System.Exception("Автоматичний посів не здійснено. Зробіть спочатку автопосів");

            // The InvalidOperationException lets the caller ask the user and call again with
            // isRestart set.
            if (!isRestart && qualGrid.isDrawed)
            {
                throw new System.InvalidOperationException("Жеребкування було здійснене раніше.\nБажаєте пережеребкувати?");
            }

            // Игроки квалификации
            List<PlayerExt> drawPlayers = players.FindAll
                (
                delegate (PlayerExt player)
                {
                    return player.List == (int)Lists.Qual;
                }
                );
            // Определяем испытывает ли жеребьевка недостаток в игроках и формируем список иксов
            int xNumber = QualDrawSize - drawPlayers.Count;
            // xNumber is the number of byes that fill the gap, e.g. a 32 grid with 27 players
            // needs 5; more players than places is refused.
            if (xNumber < 0)
                throw new System.Exception("Кількість іксів не може бути менше нуля.\nМожливо потрібно збільшити розмір сітки");
            // At most half the places may be byes.
            if (xNumber > Math.Floor((double)QualDrawSize / 2))
                throw new System.Exception("Занадто велика кількість іксів.\nМожливо потрібно зменшити розмір сітки");

            //Собственно жеребьевка
            try
            {
                // ReInit for a redraw, Init for the first draw; an InvalidOperationException from
                // either is swallowed and the draw carries on.
                if (isRestart)
                    qualGrid.ReInit();
                else
                    qualGrid.Init();
                qualGrid.drawPlayerNum = drawPlayers.Count;
            }
            catch (InvalidOperationException)
            {
                // при считывании данных которые становятся матчами
                // выпадает это исключение
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Автопосев
            StartSeeding(lastQualSeedNum, (int)Lists.Qual);
            // Seeding runs before the sort below because it rewrites every Qual player's seed
            // number; an init that produced no legs stops the draw here.
            if (qualGrid.Legs.Count == 0)
                throw new System.Exception("Помилка ініціалізації");

            // Сортируем игроков по посеву
            drawPlayers.Sort(
                    delegate (PlayerExt player1, PlayerExt player2)
                    {
                        // Seeded players come first in seed order; the others follow, since
                        // StartSeeding gave them int.MaxValue.
                        return player1.SeedNumber.CompareTo(player2.SeedNumber);
                    }
                );

            //Создаем список ссылок на матчи, для дальнейшей работы с ними
            List<Match> matches = qualGrid.Legs[0].GetAllMatches();

            //Текущее время - начальное зерно для алгоритма
            Random rand = new Random(System.DateTime.Now.Millisecond);

            // временный буфер для индекса списка матчей
            int index = 0;
            // Counts byes already handed to seeds; DrawLeftXs continues from this count.
            int xPlaced = 0; // число сделанных матчей с X

            qualGrid.isDrawed = true;

            // Список расставленных сеяных для жеребьевки по городам
            List<PlayerExt> placedSeeds = new List<PlayerExt>();

            // Автопосев
            int seed;
            // Each pass places one seeded player; the loop ends after lastQualSeedNum seeds or
            // when players run out.
            for (seed = 0; seed < lastQualSeedNum && drawPlayers.Count > 0; seed++)
            {
                // The first QualWinSize seeds take the top slot of each section in seed order;
                // later seeds go to the bottom slot of a section.
                if (seed < QualWinSize)
                {
                    // Чтобы в квале был посев к началу сетки
                    int matchIndex = seed * (int)Math.Floor((double)QualDrawSize / (2 * QualWinSize));
                    // Section width is floor(QualDrawSize/(2*QualWinSize)) matches: a 32 grid with
                    // 4 qualifiers gives 4, so seeds 1-4 go to matches 0, 4, 8, 12. Index 0 works
                    // because every earlier seed was removed from the front.
                    index = 0;
                    matches[matchIndex].Set1stPlayer(drawPlayers[index]);
                    // Reverse (2 - player cell index)
                    if (xPlaced < xNumber)
                    {
                        // The first xNumber seeds placed get a bye, with the X in the opposite
                        // slot.
                        matches[matchIndex].SetX((int)MatchPlayers.Player2);
                        xPlaced++;
                    }
                }
                else
                {
                    // Чтобы в квале был посев к середине и концу сетки
                    int matchIndex = (seed - QualWinSize + 1) * (int)Math.Floor((double)QualDrawSize / (2 * QualWinSize)) - 1;
                    // Later seeds fill bottom slots from the first section on: seed index 4 goes
                    // to (4-4+1)*4-1 = match 3, the next one to match 7; an index past the match
                    // list skips placement.
                    if (matches.Count > matchIndex)
                    {
                        // Only the remaining seeds stand at the front, lastQualSeedNum-seed of
                        // them, so one is taken at random; with 6 seeds and 4 sections, seeds 5
                        // and 6 land in matches 3 and 7 in random order.
                        index = rand.Next(0, lastQualSeedNum - seed);
                        matches[matchIndex].Set2ndPlayer(drawPlayers[index]);
                        // Reverse (2 - player cell index)
                        if (xPlaced < xNumber)
                        {
                            matches[matchIndex].SetX((int)MatchPlayers.Player1);
                            xPlaced++;
                        }
                    }
                    else
                    {
                        // -1 keeps the seed in drawPlayers, so it is drawn later like an unseeded
                        // player.
                        index = -1;
                    }
                }

                // Placed seeds go to placedSeeds so the city draw can tell which quarters they hold.
                if (index >= 0)
                {
                    placedSeeds.Add(drawPlayers[index]);
                    drawPlayers.RemoveAt(index);
                }
            }

            // Matches per section, matching the seed spacing above: 32/4/2 = 4.
            int matchesInPart = (int)Math.Floor((double)QualDrawSize / QualWinSize / 2);

            // Жеребьевка Х-ов c первой нулевой четверти до последней
            DrawLeftXs(xNumber, matches, rand, xPlaced, matchesInPart, QualWinSize);

            // City separation runs only in singles; in doubles the remaining entries go straight
            // to the random fill.
            if (isSingle)
            {
                // Жеребьевка по городам
                DrawPlayerByCity(drawPlayers, matches, placedSeeds, rand);
            }

            // Жеребьевка остальных игроков
            DrawUnSeedPlayers(drawPlayers, matches, rand);

            //Время жеребьевки - сейчас
            qualGrid.drawTime = System.DateTime.Now;

            // Подкидываем выигравших назад в сетку
            PushWinners(true);

            // Сохраняем состояние кваля на случай перетягивания
            QualPastGrids.Add(System.DateTime.Now, new MatchGrid(qualGrid));
        }
        public void StartMainDraw(int xNum)
        {
            StartMainDraw(xNum, false);
        }
        public void StartMainDraw(int xNum, bool isRestart)
        {
            // Для старта жеребьевки должен быть сделан автосев
            if (lastMainSeedNum == -1)
                throw new System.Exception("Автоматичний посів не здійснено. Зробіть спочатку автопосів");

            if (!isRestart && mainGrid.isDrawed)
            {
                throw new System.InvalidOperationException("Жеребкування було здійснене раніше.\nБажаєте пережеребкувати?");
            }

            // Here the bye count comes from the caller instead of being derived from the list size
            // as in the qualifying draw.
            if (xNum < 0)
                throw new System.Exception("Кількість іксів не може бути менше нуля.\nМожливо потрібно збільшити розмір сітки");

            // Игроки основной сетки без Q и LL
            List<PlayerExt> drawPlayers = players.FindAll
                (
                delegate (PlayerExt player)
                {
                    // Direct entries only; qualifiers and lucky losers already in Main are
                    // collected separately so that the placeholders can be counted.
                    return player.List == (int)Lists.Main
                        && player.Status != (int)Statuses.Qualed
                        && player.Status != (int)Statuses.LuckyLoser
                        ;
                }
                );
            List<PlayerExt> qqPlayers = players.FindAll
                (
                delegate (PlayerExt player)
                {
                    return player.Status == (int)Statuses.Qualed && player.List == (int)Lists.Main;
                }
                );

            // More real qualifiers than qualifying places cannot fit.
            if (qqPlayers.Count > QualWinSize)
                throw new System.Exception("Кількість гравців з кваліфікаціі не відповідає заданій");

            List<PlayerExt> llPlayers = players.FindAll
                (
                delegate (PlayerExt player)
                {
                    return player.Status == (int)Statuses.LuckyLoser && player.List == (int)Lists.Main;
                }
                );


            // Places left for Q and LL after direct entries and byes: a 32 draw with 24 direct
            // entries and 2 byes leaves 6.
            int seedPlayers = MainDrawSize - drawPlayers.Count - xNum;
            // Fewer such places than QualWinSize would leave some qualifier without a slot.
            if (seedPlayers < QualWinSize)
            {
                throw new Exception("Задана кількість гравців Q/LL менша за кількість переможців у кваліфікації");
            }

            // Each open Q place gets a QQ placeholder and the rest become LL. With 4 qualifying
            // places, 1 real qualifier and no lucky losers: qqNum = 3 and llNum = 6-3-1-0 = 2, so
            // 24+1+3+2 entries plus 2 byes fill the 32 places.
            int qqNum = QualWinSize - qqPlayers.Count;
            // Оставшиеся свободные места отдаются LL
            int llNum = seedPlayers - qqNum - qqPlayers.Count - llPlayers.Count;

            drawPlayers.AddRange(qqPlayers);
            drawPlayers.AddRange(llPlayers);

            for (int i = 0; i < qqNum; i++)
            {
                // Placeholders are new entries that are never added to players; CopyPlayer later
                // puts a real Q or LL into their slot.
                PlayerExt QQ = new PlayerExt();
                QQ.BasePass = PlayerExt.QQ;
                drawPlayers.Add(QQ);
            }

            for (int i = 0; i < llNum; i++)
            {
                PlayerExt LL = new PlayerExt();
                LL.BasePass = PlayerExt.LL;
                drawPlayers.Add(LL);
            }

            // Определяем испытывает ли жеребьевка недостаток в игроках и формируем спиисок иксов
            if (xNum > Math.Floor((double)MainDrawSize / 2))
                throw new System.Exception("Занадто велика кількість іксів.\nМожливо потрібно зменшити розмір сітки");

            // Starting a knockout draw turns group mode off, so GetMainMatches and GetMainLegs
            // stop including group matches.
            isGroup = false;
            // Creates the consolation grids on the first draw and rebuilds them on a redraw; the
            // round map from InitConsolationGrids is handed to mainGrid.Init.
            InitConsolationTournaments(isRestart);
            try
            {
                Dictionary<int, List<int>> consRounds = InitConsolationGrids(mainGrid.InSize, isRestart);

                this.mainGrid.Init(isRestart, consRounds);
                // drawPlayerNum counts real entries and placeholders, not byes.
                this.mainGrid.drawPlayerNum = drawPlayers.Count;
            }
            catch (InvalidOperationException)
            {
                // при считывании данных которые становятся матчами
                // выпадает это исключение
            }
            catch (Exception TEx)
            {
                throw TEx;
            }

            // Очищаем список утешительного турнира
            this.DelAllPlayersFromList((int)Lists.Consolation);

            // Автопосев
            this.StartSeeding(lastMainSeedNum, (int)Lists.Main);

            // Consolation entries are cleared and the Main list reseeded before the seed numbers
            // are read; the sort below depends on the numbers StartSeeding has just written.
            if (mainGrid.Legs.Count == 0)
                throw new Exception("Помилка ініціалізації");

            // Сортируем игроков по посеву
            drawPlayers.Sort(
                    delegate (PlayerExt player1, PlayerExt player2)
                    {
                        // After sorting, index i of drawPlayers holds the (i+1)th seed as long as
                        // seeds last.
                        return player1.SeedNumber.CompareTo(player2.SeedNumber);
                    }
                );

            //Создаем список ссылок на матчи, для дальнейшей работы с ними
            List<Match> matches = mainGrid.Legs[0].GetAllMatches();

            //Текущее время - начальное зерно для алгоритма
            Random rand = new Random(DateTime.Now.Millisecond);

            // Таблица позиций сеяных игроков
            List<int> seedTable = new List<int>(lastMainSeedNum);
            // Each seed starts at its own index; with one seed the loop below leaves it there.
            for (int i = 0; i < lastMainSeedNum; i++)
                seedTable.Add(i);

            // seedTable maps a seed line to a seed index. Round 0 puts seed 1 on the first line
            // and seed 2 on the last; each later round shuffles seeds 2^r+1 to 2^(r+1) and drops
            // them in pairs beside the block boundaries. For 8 seeds: [0, a, b, c, d, e, f, 1],
            // with c, d from indexes 2-3 and a, b, e, f from 4-7.
            for (int round = 0; (int)Math.Floor(Math.Pow(2, round)) < lastMainSeedNum; round++)
            {
                if (round == 0)
                {
                    seedTable[0] = 0;
                    seedTable[lastMainSeedNum - 1] = 1;
                }
                else
                {
                    int powRound = (int)Math.Pow(2, round);
                    List<int> positions = new List<int>(powRound);
                    for (int pos = 0; pos < powRound; pos++)
                        positions.Add(powRound + pos);

                    // Shuffled by random keys. Only seeds within the same band swap places.
                    positions = positions.OrderBy(p => rand.Next()).ToList();

                    int step = lastMainSeedNum / powRound;
                    for (int pos = 0; pos < powRound / 2; pos++)
                    {
                        seedTable[step * (2 * pos + 1) - 1]
                            = positions[2 * pos];
                        seedTable[step * (2 * pos + 1)]
                            = positions[2 * pos + 1];
                    }
                }
            }
            {
                // Меняем местами крайние позиции внутренних четвертей
                int quartLength = (int)Math.Floor((double)lastMainSeedNum / 4);
                for (int quart = 1; quart < 4 - 1 && quartLength > 0; quart++)
                {
                    int buff = seedTable[quartLength * quart];
                    seedTable[quartLength * quart] = seedTable[(quart + 1) * quartLength - 1];
                    seedTable[(quart + 1) * quartLength - 1] = buff;
                }
            }

            // Индекс строки в верхних номерах
            int index = 0;
            // число расставленных X
            int xPlaced = 0;
            // Indexes of placed seeds; they are removed only after the loop so that seedTable
            // indexes keep pointing at the right players.
            List<int> delPositions = new List<int>();

            mainGrid.isDrawed = true;

            // Автопосев
            if (lastMainSeedNum <= 4)
            {
                // ПРОСТЕЙШИЙ ПОСЕВ
                for (int seed = 0; seed < lastMainSeedNum && drawPlayers.Count > 0; seed++)
                {
                    // Up to four seeds: the first half of the lines take Player1 of evenly spaced
                    // matches, the second half Player2 of the match just before the next spacing.
                    // A 16 draw with 4 seeds spaces by 2: seed 1 goes to match 0, seed 2 to match
                    // 7, and seeds 3 and 4 to matches 2 and 5 in random order.
                    index = -1;
                    if (seed < lastMainSeedNum / 2)
                    {
                        int matchIndex = seed * (int)Math.Floor((double)MainDrawSize / (2 * lastMainSeedNum));
                        // A line is skipped when drawPlayers is too short for its seed index or
                        // the entry there is unseeded (int.MaxValue).
                        if (matches.Count > matchIndex && drawPlayers.Count > seedTable[seed]
                            && drawPlayers[seedTable[seed]].SeedNumber.Value < int.MaxValue)
                        {
                            index = seedTable[seed];
                            matches[matchIndex].Set1stPlayer(drawPlayers[index]);
                            // Назначаем играющий икс первым, чтобы потом не перемешивать
                            if (index < xNum)
                            {
                                // index < xNum gives the xNum best seeds the byes, with the X
                                // opposite them.
                                matches[matchIndex].SetX((int)MatchPlayers.Player2);
                                xPlaced++;
                            }
                        }
                    }
                    else
                    {
                        int matchIndex = (seed + 1) * (int)Math.Floor((double)MainDrawSize / (2 * lastMainSeedNum)) - 1;
                        if (matches.Count > matchIndex)
                        {
                            if (drawPlayers.Count > seedTable[seed]
                                && drawPlayers[seedTable[seed]].SeedNumber.Value < int.MaxValue)
                            {
                                index = seedTable[seed];
                                matches[matchIndex].Set2ndPlayer(drawPlayers[index]);
                                if (index < xNum)
                                {
                                    matches[matchIndex].SetX((int)MatchPlayers.Player1);
                                    xPlaced++;
                                }
                            }
                        }
                        else
                        {
                            index = -1;
                        }
                    }
                    if (index >= 0)
                    {
                        delPositions.Add(index);
                    }
                }
            }
            else
            {
                // СОСТАВНОЙ ПОСЕВ
                for (int seed = 0; seed < lastMainSeedNum && drawPlayers.Count > 0; seed++)
                {
                    // Over four seeds: even lines take Player1 and odd lines Player2 in blocks of
                    // floor(MainDrawSize/(2*(lastMainSeedNum/2))) matches. A 32 draw with 8 seeds
                    // has blocks of 4: seed 1 at match 0, seed 2 at match 15, seeds 3 and 4 at
                    // matches 4 and 11, and seeds 5-8 at matches 3, 7, 8 and 12, one per quarter.
                    index = -1;
                    if (seedTable[seed] >= 0)
                    {
                        if (seed % 2 == 0)
                        {
                            int matchIndex = (int)((double)seed / 2)
                                * (int)Math.Floor((double)MainDrawSize / (2 * (lastMainSeedNum / 2))); // 1 и 4-я часть
                            if (matches.Count > matchIndex && drawPlayers.Count > seedTable[seed]
                                && drawPlayers[seedTable[seed]].SeedNumber.Value < int.MaxValue)
                            {
                                index = seedTable[seed];
                                matches[matchIndex].Set1stPlayer(drawPlayers[index]);
                                if (index < xNum)
                                {
                                    matches[matchIndex].SetX((int)MatchPlayers.Player2);
                                    xPlaced++;
                                }
                            }
                        }
                        else
                        {
                            int matchIndex = (int)((double)(seed + 1) / 2)
                                * (int)Math.Floor((double)MainDrawSize / (2 * (lastMainSeedNum / 2))) - 1; // 2 и 3-я часть
                            if (matches.Count > matchIndex)
                            {
                                if (drawPlayers.Count > seedTable[seed]
                                    && drawPlayers[seedTable[seed]].SeedNumber.Value < int.MaxValue)
                                {
                                    index = seedTable[seed];
                                    matches[matchIndex].Set2ndPlayer(drawPlayers[index]);
                                    if (index < xNum)
                                    {
                                        matches[matchIndex].SetX((int)MatchPlayers.Player1);
                                        xPlaced++;
                                    }
                                }
                            }
                            else
                            {
                                index = -1;
                            }
                        }
                        if (index >= 0)
                        {
                            delPositions.Add(index);
                        }
                    }
                }
            }

            // Сортируем позици для удаления
            delPositions.Sort(
                    delegate (int in1, int in2)
                    {
                        // Descending order so that each RemoveAt leaves the smaller indexes still
                        // to be removed unchanged.
                        return in2.CompareTo(in1);
                    }
                );

            // placedSeeds gives DrawPlayerByCity the seeded players whose quarters their city
            // mates should avoid.
            List<PlayerExt> placedSeeds = new List<PlayerExt>();
            // Удаляем цифры и запоминаем что мы удалили
            foreach (int pos in delPositions)
            {
                placedSeeds.Add(drawPlayers[pos]);
                drawPlayers.RemoveAt(pos);
            }

            // Позиции для иксов
            int numSeed = (lastMainSeedNum > 0 ? (int)Math.Ceiling((double)lastMainSeedNum / 2) : 1);
            // Bye parts follow the seed blocks: numSeed = ceil(seeds/2), or 1 with no seeds, and
            // matchesInPart = floor(size/(2*numSeed)); 8 seeds in a 32 draw give 4 parts of 4
            // matches, no seeds one part covering the whole round.
            int matchesInPart = (int)Math.Floor((double)MainDrawSize / (2 * numSeed));

            // Жеребьевка Х-ов c первой нулевой четверти до последней
            DrawLeftXs(xNum, matches, rand, xPlaced, matchesInPart, numSeed);

            if (isSingle)
            {
                // Жеребьевка по городам
                DrawPlayerByCity(drawPlayers, matches, placedSeeds, rand);
            }

            // Жеребьевка остальных игроков
            DrawUnSeedPlayers(drawPlayers, matches, rand);

            //Время жеребьевки - сейчас
            mainGrid.drawTime = System.DateTime.Now;

            // Подкидываем выигравших назад в сетку
            PushWinners(false);

            // Сохраняем состояние основы на случай перетягивания
            MainPastGrids.Add(System.DateTime.Now, new MatchGridM(mainGrid));
        }
        public void StartGroupDraw(int groupsNum, int seedNum, bool is2ndStage)
        {
            StartGroupDraw(groupsNum, seedNum, is2ndStage, false);
        }
        public void StartGroupDraw(int groupsNum, int seedNum, bool is2ndStage, bool isRestart)
        {
            if (!isRestart && groupGrid.isDrawed)
            {
                throw new System.InvalidOperationException("Жеребкування було здійснене раніше.\nБажаєте пережеребкувати?");
            }

            // Group mode on: a single group gets a second stage only if asked, while several
            // groups always lead to one.
            isGroup = true;
            if (groupsNum == 1)
                this.is2ndStage = is2ndStage;
            else
                this.is2ndStage = true;

            // The knockout grid is marked undrawn until Init2ndStage places the group qualifiers
            // in it.
            mainGrid.isDrawed = false;
            groupGrid.isDrawed = true;

            // The Main list is seeded with seedNum before groupGrid receives its players and the
            // same seed count.
            StartSeeding(seedNum, (int)Lists.Main);

            List<PlayerExt> drawPlayers = GetPlayers((int)Lists.Main);
            groupGrid.Init(groupsNum, drawPlayers.Count, isRestart);

            groupGrid.drawPlayerNum = drawPlayers.Count;
            groupGrid.StartDrawing(drawPlayers, seedNum);
            // With group mode on, PushWinners also recounts group points.
            PushWinners(false);

            // Snapshot keyed by the current time, built from the live groupGrid.
            GroupPastGrids.Add(System.DateTime.Now, new GroupGrid(groupGrid));
        }

        /// <summary>
        /// Инициализация второго этапа турнира списком игроков в порядке очередности
        /// для сетки основного тура
        /// </summary>
        /// <param name="playersTbl">Список игроков победителей вместе с данными об их участии в группах</param>
        public void Init2ndStage(DataTable playersTbl)
        {
            // Always false here, so the knockout grid is always built with Init.
            bool isRestartDraw = false;

            List<PlayerExt> plList = new List<PlayerExt>();
            List<int> plPositions = new List<int>();
            List<String> plGroups = new List<string>();
            // половина сетки, занятая группой: 1, 2 или -1
            Dictionary<String, int> sPositions = new Dictionary<string, int>();

            // Cells are read by type: a PlayerExt is the player, an int the place in the group, a
            // string the group name. A later cell of the same type overwrites an earlier one, and
            // rows without a player are skipped.
            foreach (DataRow row in playersTbl.Rows)
            {
                PlayerExt player = null;
                int position = 0;
                String group = null;
                foreach (Object rowCell in row.ItemArray)
                {
                    Type cellObjType = rowCell.GetType();
                    if (cellObjType == typeof(PlayerExt))
                        player = (PlayerExt)rowCell;
                    else if (cellObjType == typeof(int))
                        position = (int)rowCell;
                    else if (cellObjType == typeof(String))
                        group = (String)rowCell;
                }
                if (player != null)
                {
                    plList.Add(player);
                    plPositions.Add(position);
                    plGroups.Add(group);
                    // sPositions holds per group the half where its players were last put: 1 for
                    // the first, 2 for the second, -1 for none yet.
                    if (!sPositions.ContainsKey(group))
                    {
                        // группа еще не занесена в список
                        sPositions.Add(group, -1);
                    }
                }
            }

            if (!this.Is2ndStage || !this.IsGroup)
                throw new Exception("Другий етап непередбачено");
            // Every slot gets exactly one listed player, so the count must equal the grid size.
            if (plList.Count != this.mainGrid.InSize)
                throw new Exception("Кількість заданих гравців, невідповідає розміру сітки");

            try
            {
                if (isRestartDraw)
                    this.mainGrid.ReInit();
                else
                    this.mainGrid.Init();
            }
            catch (InvalidOperationException)
            {
                // при считывании данных которые становятся матчами
                // выпадает это исключение
            }
            catch (Exception TEx)
            {
                throw TEx;
            }


            // список позиций в сетке [0-n]type=int,  -1==свободное место
            List<int> ppInMGrid = new List<int>();
            List<int> freeZones1 = new List<int>();
            List<int> freeZones2 = new List<int>();
            // this datetime should be cached not to renew it again and again
            DateTime currentDateTime = DateTime.Now;
            Random rand = new Random(currentDateTime.Millisecond);

            // ppInMGrid maps each grid slot to an index into plList, with -1 for empty; slots 2i
            // and 2i+1 later form match i.
            for (int i = 0; i < this.mainGrid.InSize; i++)
            {
                ppInMGrid.Add(-1);
                if (plPositions[i] == 1)
                    freeZones1.Add(i);
                else
                    freeZones2.Add(i);
            }
            // игроки по занятым в группах местам
            Dictionary<int, List<int>> posInGroup = new Dictionary<int, List<int>>();
            // posInGroup maps a group place (1 = winner) to the indexes of the players holding it;
            // keys 1 to the highest place are created first, so they are visited in that order.
            int maxPosInGroups = 0;
            foreach (int plPos in plPositions)
            {
                if (maxPosInGroups < plPos)
                    maxPosInGroups = plPos;
            }
            for (int i = 1; i <= maxPosInGroups; i++)
            {
                posInGroup.Add(i, new List<int>());
            }
            for (int i = 0; i < this.mainGrid.InSize; i++)
            {
                if (!posInGroup.ContainsKey(plPositions[i]))
                {
                    posInGroup.Add(plPositions[i], new List<int>());
                }
                posInGroup[plPositions[i]].Add(i);
            }
            int currPos = 1;
            // перемешиваем победителей групп
            posInGroup[currPos] = posInGroup[currPos].OrderBy(p => rand.Next()).ToList();
            // расставляем первые номера групп
            int freeZone = 0;
            int posInList;

            // Group winners go first, one per pair, alternating halves: in an 8-slot grid the
            // counter k = 0, 1, 2, 3 puts them in slots 0, 6, 2, 4. Even k lands in the first half
            // and odd k in the second, which sPositions records.
            while (posInGroup[currPos].Count > 0)
            {
                if ((freeZone % 2 == 0 && freeZone < this.mainGrid.InSize / 2)
                    || (freeZone % 2 != 0 && freeZone >= this.mainGrid.InSize / 2))
                {
                    ppInMGrid[freeZone] = posInGroup[currPos][0];
                }
                else
                {
                    ppInMGrid[this.mainGrid.InSize - freeZone - 1] = posInGroup[currPos][0];
                }
                sPositions[plGroups[posInGroup[currPos][0]]] = (freeZone % 2 == 0 ? 1 : 2);
                posInGroup[currPos].RemoveAt(0);
                freeZone++;
            }
            // расставляем остальные номера
            for (int tPos = 0; tPos < posInGroup.Keys.Count; tPos++)
            {
                // Places 2, 3 and higher follow, each place's players shuffled first.
                int pos = posInGroup.Keys.ElementAt(tPos);
                if (1 == pos)
                    continue;
                posInGroup[pos] = posInGroup[pos].OrderBy(p => rand.Next()).ToList();
                // The search tries, in order: an empty pair of slots in the other half, then a
                // slot in that half next to a player from another group, then the same or a slot
                // with an empty neighbour anywhere, then any empty slot.
                foreach (int player in posInGroup[pos])
                {
                    // A player is steered to the half opposite to where its group was last placed;
                    // a group with no placement yet searches the whole grid.
                    int startFreeZone = sPositions[plGroups[player]];
                    int from = -1, to = -1;
                    switch (startFreeZone)
                    {
                        case 2:
                            {
                                from = 0;   // поиск на первой половине
                                to = this.mainGrid.InSize / 2;
                            }; break;
                        case 1:
                            {
                                from = this.mainGrid.InSize / 2; // поиск на второй половине
                                to = this.mainGrid.InSize;
                            }; break;
                        case -1:
                        default:
                            {
                                from = 0;    // поиск по всей сетке
                                to = this.mainGrid.InSize;
                            }; break;
                    }
                    posInList = -1;
                    // ищем или парный пустой слот
                    for (int i = from; posInList == -1 && i < to; i += 2)
                    {
                        // Pairs are checked as match pairs (2i, 2i+1) when from is even.
                        if (ppInMGrid[i] == -1 && ppInMGrid[i + 1] == -1)
                        {
                            posInList = i;
                        }
                    }
                    // ищем любой слот с соседом из другой группы (на той же половине)
                    for (int i = from; posInList == -1 && i < to; i++)
                    {
                        // The first pass found no empty pair here, so each empty slot in range has
                        // a filled partner and that partner's group can be read.
                        if (ppInMGrid[i] == -1)
                        {
                            if ((i % 2 == 0
                                && plGroups[ppInMGrid[i + 1]] != plGroups[player])
                                || (i % 2 != 0
                                && plGroups[ppInMGrid[i - 1]] != plGroups[player]))
                            {
                                posInList = i;
                            }
                        }
                    }
                    // ищем любой слот с соседом из другой группы или без соседа (по всей сетке)
                    for (int i = 0; posInList == -1 && i < this.mainGrid.InSize; i++)
                    {
                        // Whole-grid pass: an empty partner is also accepted, taking the first
                        // slot not beside a groupmate.
                        if (ppInMGrid[i] == -1)
                        {
                            if ((i % 2 == 0
                                && (ppInMGrid[i + 1] == -1 || plGroups[ppInMGrid[i + 1]] != plGroups[player]))
                                || (i % 2 != 0
                                && (ppInMGrid[i - 1] == -1 || plGroups[ppInMGrid[i - 1]] != plGroups[player])))
                            {
                                posInList = i;
                            }
                        }
                    }
                    // ищем любой пустой слот
                    for (int i = 0; posInList == -1 && i < this.mainGrid.InSize; i++)
                    {
                        // Last resort: the first empty slot, even beside a groupmate.
                        if (ppInMGrid[i] == -1)
                        {
                            posInList = i;
                        }
                    }
                    // ставим в слот
                    ppInMGrid[posInList] = player;
                    // Records the half just used through integer division: in an 8-slot grid slot
                    // 3 gives 8/4 = 2, so half 1, and slot 4 gives 8/5 = 1, so half 2; the group's
                    // next player then searches the other half.
                    sPositions[plGroups[player]] = (this.mainGrid.InSize / (posInList + 1) >= 2 ? 1 : 2);
                }
            }
            // после расставления, регистрируем матчи
            List<Match> matches = this.mainGrid.Legs[0].GetAllMatches();
            this.mainGrid.isDrawed = true;

            for (int i = 0; i < matches.Count; i++)
            {
                // Slots 2i and 2i+1 become the two sides of first-round match i.
                matches[i].Set1stPlayer(plList[ppInMGrid[i * 2]]);
                matches[i].Set2ndPlayer(plList[ppInMGrid[i * 2 + 1]]);
            }
            // Подкидываем выигравших назад в сетку
            PushWinners(false);
        }

        /// <summary>
        /// Metod for consolation tournament initialization
        /// </summary>
        /// <returns>True - if consolationgrid has been initialized</returns>
        public bool InitConsolationTournaments()
        {
            return InitConsolationTournaments(false);
        }

        /// <summary>
        /// Metod for consolation tournament initialization
        /// </summary>
        /// <returns>True - if consolationgrid has been initialized</returns>
        public bool InitConsolationTournaments(bool force)
        {
            // Without force a second call keeps the existing grids; with force they are cleared
            // first, because Add below would fail on keys already present.
            if (isConsolationInited && !force)
                return false;

            if (force)
                ConsolationGrids.Clear();

            List<int> rounds = new List<int>();

            // Rounds are built largest first: i=1 inserts 3, i=2 inserts 5 and then C1To8 in front
            // of it, i=3 inserts 9, and so on while 2^i+1 stays within Consolations.C17;
            // Alternative is appended last.
            for (int i = 1; ((int)Math.Pow(2, i) + 1) <= (int)Consolations.C17; i++)
            {
                rounds.Insert(0, (int)Math.Pow(2, i) + 1);
                if (i == 2)
                {
                    rounds.Insert(0, (int)(Consolations.C1To8));     // WC для 4-й половины
                }
            }
            rounds.Add((int)Consolations.Alternative);

            foreach (int round in rounds)
            {
                MatchGridM minigrid = new MatchGridM();
                // Grid size: round minus one for rounds above 2 other than C1To8 (3 → 2, 5 → 4, 9
                // → 8, 17 → 16); otherwise 2 for a non-negative key and half the main draw for a
                // negative one.
                minigrid.InSize = round > 2 && round != (int)Consolations.C1To8
                    ? round - 1 : round >= 0
                    ? 2 : mainGrid.InSize / 2;
                minigrid.ConsolationR = round;
                ConsolationGrids.Add(round, minigrid);
            }
            isConsolationInited = true;
            return true;
        }
        /// <summary>
        /// Инициализация сеток утешительного турнира
        /// </summary>
        /// <returns>Сделанные инициализации раундов втешки</returns>
        public Dictionary<int, List<int>> InitConsolationGrids(int mainInSize, bool force)
        {
            // numRounds is floor(log2 of the main size): 32 gives 5, and 48 also gives 5.
            int numRounds = (int)Math.Floor(Math.Log(mainInSize) / Math.Log(2));
            Dictionary<int, List<int>> consRounds = new Dictionary<int, List<int>>();

            foreach (KeyValuePair<int, MatchGridM> pair in ConsolationGrids)
            {
                // The 5-8 grid is built from the 1-8 grid: 1-8 is initialised here and the match
                // ids of its last leg are handed to 5-8 under the C3 key.
                if (pair.Key == (int)Consolations.C5To8 && ConsolationGrids.ContainsKey((int)Consolations.C1To8))
                {
                    // сначала сетка 1-8, от нее зависит сетка 5-8
                    ConsolationGrids[(int)Consolations.C1To8].Init(force, numRounds);
                    if (ConsolationGrids[(int)Consolations.C1To8].Legs.Count > 0)
                    {
                        Dictionary<int, List<int>> matchIds = new Dictionary<int, List<int>>();
                        matchIds.Add((int)Consolations.C3,
                            ConsolationGrids[(int)Consolations.C1To8]
                            .Legs[ConsolationGrids[(int)Consolations.C1To8].Legs.Count - 1].
                            GetAllMatchIds());
                        pair.Value.Init(force, matchIds, numRounds);
                    }
                }
                else if (pair.Key == (int)Consolations.C1To8 && ConsolationGrids.ContainsKey((int)Consolations.C5To8))
                {
                    // инициализируется вместе с сеткой 5-8
                    continue;
                }
                else
                {
                    // Every other grid is initialised on its own with the same force flag and
                    // round count.
                    pair.Value.Init(force, numRounds);
                }
                // Only grids that produced legs add entries to the round map for the main draw.
                if (pair.Value.Legs.Count > 0)
                {
                    // Перемещаем значения втешных сеток в словарь для жеребьёвки
                    // основной сетки
                    if ((int)Consolations.Alternative == pair.Key)
                    {
                        // The alternative grid replaces all entries gathered before it, and only
                        // when it is the largest configured round. Its first leg is keyed by
                        // matches*2+1; a later leg is added when its match count equals the
                        // previous leg's, keyed by count+1. Legs of 8, 8, 4, 4, 2, 2 matches give
                        // keys 17, 9, 5 and 3.
                        if (MaxConsolationRound == (int)Consolations.Alternative)
                        {
                            consRounds.Clear();
                            int size = 0;
                            foreach (Leg leg in pair.Value.Legs)
                            {
                                if (leg.GetAllMatches().Count + 1 == size || size == 0)
                                {
                                    List<int> matches = leg.GetAllMatchIds();
                                    consRounds.Add((size == 0)
                                        ? leg.GetAllMatches().Count * 2 + 1
                                        : leg.GetAllMatches().Count + 1, matches);
                                }
                                size = leg.GetAllMatches().Count + 1;
                            }
                        }
                    }
                    else
                    {
                        List<int> matches;
                        // The C17 grid contributes eight copies of -(int)Lists.Consolation instead
                        // of match ids; other grids give the ids of their first leg.
                        if ((int)Consolations.C17 == pair.Key)
                        {
                            matches = new List<int>();
                            for (int i = 0; i < 8; i++)
                            {
                                matches.Add(-(int)Lists.Consolation);
                            }
                        }
                        else
                        {
                            matches = pair.Value.Legs[0].GetAllMatchIds();
                        }
                        consRounds.Add(pair.Key, matches);
                    }
                }
            }
            return consRounds;
        }

        /// <summary>
        /// Метод доступа к группам турнира, если он с групповой стадией
        /// </summary>
        /// <param name="groupNumber">Порядковый номер группы</param>
        /// <returns>Возвращает ссылку на группу</returns>
        public Group GetGroup(int groupNumber)
        {
            // Throws unless a group draw has run since the last main draw.
            if (!IsGroup)
                throw new System.Exception("Цей турнір не має групової стадії");
            return groupGrid.GetGroup(groupNumber);
        }

        /// <summary>
        /// Метод получения числа групп турнира
        /// </summary>
        /// <returns>Число групп</returns>
        public int GetGroupsNum()
        {
            if (!IsGroup)
                throw new System.Exception("Цей турнір не має групової стадії");
            return groupGrid.NumGroups;
        }

        internal void SetMatchTeams(bool qual)
        {
            List<Match> matches;
            // Only first-leg matches of the chosen grid are handled, and names are looked up in
            // the matching list.
            int list = qual ? (int)Lists.Qual : (int)Lists.Main;

            if (qual)
            {
                matches = qualGrid.Legs[0].GetAllMatches();
            }
            else
            {
                matches = mainGrid.Legs[0].GetAllMatches();
            }
            foreach (Match match in matches)
            {
                PlayerExt player;
                // An empty slot shows the EmptyPass text; a pass with no entry in the list keeps
                // the previous name.
                if (match.Player1 != PlayerExt.EmptyPass)
                {
                    player = GetPlayer(match.Player1, list);
                    if (player != null)
                        match.team1 = player.ToString();
                }
                else match.team1 = PlayerExt.EmptyPass;

                if (match.Player2 != PlayerExt.EmptyPass)
                {
                    player = GetPlayer(match.Player2, list);
                    if (player != null)
                        match.team2 = player.ToString();
                }
                else match.team2 = PlayerExt.EmptyPass;

                // A non-empty match writes "A або B" into the slot it feeds of the next match,
                // looked up in the same first-leg list.
                if (!match.IsEmpty())
                {
                    Match wMatch = matches.Find(m => m.MatchId == match.NextMatchId);
                    if (wMatch != null && match.IsFirstInNextMatch)
                    {
                        wMatch.team1 = match.team1 + " або " + match.team2;
                    }
                    else if (wMatch != null)
                    {
                        wMatch.team2 = match.team1 + " або " + match.team2;
                    }
                }
            }
        }

        /// <summary>
        /// Выбор победителей в матчах и подпихивание их в матчи 
        /// тем самым формирование сетки
        /// </summary>
        internal void PushWinners(bool qual)
        {
            // All consolation grids are redrawn before any match is walked; in main mode their
            // matches are then walked with the rest.
            foreach (KeyValuePair<int, MatchGridM> pair in ConsolationGrids)
            {
                pair.Value.Redraw();
            }

            int list;

            List<Match> matches;

            if (qual)
            {
                list = (int)Lists.Qual;
                matches = GetQualMatches();
            }
            else
            {
                list = (int)Lists.Main;
                // Main mode walks group, knockout and consolation matches together; group points
                // are recounted before anything moves.
                matches = GetMainMatches(true);
                if (IsGroup)
                    groupGrid.CountPoints();
            }

            // продвижение выигравших наверх
            foreach (Match match in matches)
            {
                // Matches are walked in stored order, and a winner reaches the next match's slot
                // as soon as this match is processed.
                int consRound = 0;

                // A bye match with both slots set gets its winner decided at once.
                if (match.IsHasX() && match.IsFull())
                    match.SetWinner();

                PlayerExt player;
                // Placeholders (empty, LL, QQ) are shown as their raw pass; real passes become the
                // player's display name from the list.
                if (match.Player1 != PlayerExt.EmptyPass
                        && match.Player1 != PlayerExt.LL
                        && match.Player1 != PlayerExt.QQ
                    )
                {
                    player = GetPlayer(match.Player1, list);
                    if (player != null)
                        match.team1 = player.ToString();
                }
                else
                    match.team1 = match.Player1;

                if (match.Player2 != PlayerExt.EmptyPass
                        && match.Player2 != PlayerExt.LL
                        && match.Player2 != PlayerExt.QQ
                    )
                {
                    player = GetPlayer(match.Player2, list);
                    if (player != null)
                        match.team2 = player.ToString();
                }
                else
                    match.team2 = match.Player2;

                // Matches that have a winner, or are not empty, send their result or their
                // pretenders onward.
                if (match.Winner != ""
                    || !match.IsEmpty())
                {
                    if (match.NextMatchId != -1)
                    {
                        // Ищем следующий матч
                        Match nextMatch = matches.Find(
                                m => m.MatchId == match.NextMatchId
                            );
                        // Ищем матч для проигравшего
                        Match altMatch;
                        // AltMatchId above -1 names the loser's match; below -1 it encodes a
                        // consolation round, e.g. -9 sends the loser to round 9; -1 means neither.
                        if (match.AltMatchId > -1)
                        {
                            altMatch = matches.Find(
                                    m => m.MatchId == match.AltMatchId
                                );
                        }
                        else
                        {
                            altMatch = null;
                            // Проигравший переходит в утешительный турнир
                            if (match.AltMatchId < -1)
                            {
                                consRound = -match.AltMatchId;
                            }
                        }

                        if (nextMatch != null)
                        {
                            if (match.IsFirstInNextMatch)
                            {
                                // Known winner: the winner takes this match's side of the next
                                // match, and the loser the configured side of the alternative
                                // match.
                                if (match.Winner != "")
                                {
                                    nextMatch.Set1stPlayer(match.Winner);
                                    if (altMatch != null)
                                    {
                                        if (match.IsFirstInAltMatch)
                                            altMatch.Set1stPlayer(match.Looser);
                                        else
                                            altMatch.Set2ndPlayer(match.Looser);
                                    }
                                }
                                else
                                {
                                    // Undecided: the next slot shows "A або B", with any side that
                                    // is itself undecided replaced by "??" so the texts do not
                                    // nest, and both passes are recorded as pretenders; the
                                    // alternative match gets the same text.
                                    nextMatch.team1 = (match.team1.Contains(" або ")
                                        ? "??" : match.team1)
                                        + " або " + (match.team2.Contains(" або ")
                                        ? "??" : match.team2);
                                    nextMatch.Set1stPretenders(match.Player1, match.Player2);
                                    if (altMatch != null)
                                    {
                                        if (match.IsFirstInAltMatch)
                                        {
                                            altMatch.team1 = nextMatch.team1;
                                            altMatch.Set1stPretenders(match.Player1, match.Player2);
                                        }
                                        else
                                        {
                                            altMatch.team2 = nextMatch.team1;
                                            altMatch.Set2ndPretenders(match.Player1, match.Player2);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same handling for the second side of the next match.
                                if (match.Winner != "")
                                {
                                    nextMatch.Set2ndPlayer(match.Winner);
                                    if (altMatch != null)
                                    {
                                        if (match.IsFirstInAltMatch)
                                            altMatch.Set1stPlayer(match.Looser);
                                        else
                                            altMatch.Set2ndPlayer(match.Looser);
                                    }
                                }
                                else
                                {
                                    nextMatch.team2 = (match.team1.Contains(" або ")
                                        ? "??" : match.team1)
                                        + " або " + (match.team2.Contains(" або ")
                                        ? "??" : match.team2);
                                    nextMatch.Set2ndPretenders(match.Player1, match.Player2);
                                    if (altMatch != null)
                                    {
                                        if (match.IsFirstInAltMatch)
                                        {
                                            altMatch.team1 = nextMatch.team2;
                                            altMatch.Set1stPretenders(match.Player1, match.Player2);
                                        }
                                        else
                                        {
                                            altMatch.team2 = nextMatch.team2;
                                            altMatch.Set2ndPretenders(match.Player1, match.Player2);
                                        }
                                    }
                                }
                            }

                            // Копируем проигравшего в утешительный турнир, когда есть победитель
                            if (match.Winner != "" && consRound > 0
                                        && match.Looser != PlayerExt.EmptyPass
                                        && match.Looser != PlayerExt.LL
                                        && match.Looser != PlayerExt.QQ)
                            {
                                // The loser is copied into the list numbered by the consolation
                                // round and the winner's entry there is removed. Any exception is
                                // swallowed, so a refused copy, such as a repeat once the copy
                                // exists, leaves the lists unchanged.
                                try
                                {
                                    CopyPlayer(match.Looser, consRound);
                                    DelPlayer(match.Winner, consRound);
                                }
                                catch { }
                            }
                        }
                    }
                    else if (qual && match.Winner != "")
                    {
                        // The qualifying final's winner is copied into Main; once the Main copy
                        // exists, CopyPlayer finds two entries and throws, and the catch means
                        // later runs add nothing.
                        try
                        {
                            CopyPlayer(match.Winner, (int)Lists.Main);
                            continue;
                        }
                        catch { }
                    }
                    else
                    {
                        // A match without a next match outside the qualifying draw sets the
                        // tournament winner, which is an empty string while that match is
                        // undecided.
                        winner = match.Winner;
                    }
                }
            }
        }
        private void DrawLeftXs(int xNum, List<Match> firstMatches, Random rand, int xCount, int matchesInPart, int numParts)
        {
            // Жеребьевка Х-ов c первой нулевой четверти до последней
            List<int> freeParts = new List<int>();
            // Byes from xCount up to xNum: each goes to a random part not yet used in this sweep,
            // and once every part has been used the list is refilled with the parts that still
            // have an empty match, so byes spread evenly across parts.
            for (int xnum = xCount; xnum < xNum; xnum++)
            {
                if (freeParts.Count == 0)
                {
                    for (int part = 0; part < numParts; part++)
                        if (IsFreeXs(firstMatches, matchesInPart, part))
                            freeParts.Add(part);
                }

                int curPart = rand.Next(0, freeParts.Count);
                int part1 = freeParts[curPart];
                freeParts.RemoveAt(curPart);

                int curMatch;
                do
                {
                    // Random matches of the chosen part are tried until an empty one comes up; the
                    // part was listed only if it had one.
                    curMatch = rand.Next(0, matchesInPart) + part1 * matchesInPart;
                } while (!firstMatches[curMatch].IsEmpty());
                // The X goes to slot 1 or 2 at random, since the upper bound of Next is exclusive.
                firstMatches[curMatch].SetX(rand.Next(1, 3));
            }
        }

        private static bool IsFreeXs(List<Match> firstMatches, int matchesInPart, int part)
        {
            // A part counts as free while IsEmpty holds for any of its matches.
            for (int mt = 0; mt < matchesInPart; mt++)
            {
                if (firstMatches[mt + part * matchesInPart].IsEmpty())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Жеребьевка по городам
        /// </summary>
        /// <param name="drawPlayers">Жеребимые игроки</param>
        /// <param name="firstMatches">Список матчей, формируемой сетки</param>
        /// <param name="seedPlayers">Список посеянных - для оппределения их зоны. Внимание - только для помеченных потом</param>
        /// <param name="rand">Источник случайностей</param>
        private static void DrawPlayerByCity(List<PlayerExt> drawPlayers, List<Match> firstMatches, List<PlayerExt> seedPlayers, Random rand)
        {
            // сначала разберем по городам
            Dictionary<string, List<PlayerExt>> cityPlayers = new Dictionary<string, List<PlayerExt>>();
            // Players without a city are skipped here and later placed by DrawUnSeedPlayers.
            foreach (PlayerExt pl in drawPlayers)
            {
                if (pl.City != "" && pl.City != null)
                {
                    if (!cityPlayers.ContainsKey(pl.City))
                        cityPlayers.Add(pl.City, new List<PlayerExt>());
                    cityPlayers[pl.City].Add(pl);
                }
            }

            // и отберем города с несколькими игроками, начиная с самых многочисленных
            List<KeyValuePair<string, List<PlayerExt>>> sortedCities = new List<KeyValuePair<string, List<PlayerExt>>>(cityPlayers);
            // Cities with the most players come first.
            sortedCities.Sort((kv1, kv2) => kv2.Value.Count.CompareTo(kv1.Value.Count));
            cityPlayers.Clear();
            foreach (KeyValuePair<string, List<PlayerExt>> cityEntry in sortedCities)
            {
                // The list is sorted by count, so the first single-player city ends the selection.
                if (cityEntry.Value.Count <= 1)
                    break;
                // Within a city the lower Rating.Value goes first, the same order StartSeeding
                // uses.
                cityEntry.Value.Sort((pl1, pl2) => pl1.Rating.Value.CompareTo(pl2.Rating.Value));
                cityPlayers.Add(cityEntry.Key, cityEntry.Value);
            }

            // свободные позиции по четвертям сетки
            List<List<int>> zones = new List<List<int>>();
            // Free slots are numbered per quarter as 2*match for Player1 and 2*match+1 for
            // Player2.
            for (int zone = 0; zone < 4; zone++)
                zones.Add(new List<int>());

            int matchCount = firstMatches.Count;
            // Fewer than four matches cannot be split into quarters, so city separation is
            // skipped.
            if (matchCount < 4)
                return;

            for (int ind = 0; ind < matchCount; ind++)
            {
                // quarter = index / (matches/4): 16 matches give 4 per quarter, so match 9 falls
                // in quarter 2.
                int quarter = ind / (matchCount / 4);
                if (!firstMatches[ind].IsFull())
                {
                    if (!firstMatches[ind].IsHasPlayer((int)MatchPlayers.Player1))
                        zones[quarter].Add(2 * ind);
                    if (!firstMatches[ind].IsHasPlayer((int)MatchPlayers.Player2))
                        zones[quarter].Add(2 * ind + 1);
                }
            }

            // Начинаем жеребьевку по городам
            foreach (KeyValuePair<string, List<PlayerExt>> entry in cityPlayers)
            {
                // changeZone is the half last used for this city; after a random first choice it
                // alternates while both halves have a quarter free of the city.
                int changeZone = -1;
                // четверти, уже занятые сеяными из того же города
                List<int> takenQuarters = GetPlayerQuartersByCity(seedPlayers, firstMatches, entry.Key);

                // Quarters holding a seed from the same city are blocked from the start, and each
                // player placed blocks its quarter too.
                foreach (PlayerExt pl in entry.Value)
                {
                    // выбор половины сетки
                    bool isFirstHalfFree = (zones[0].Count > 0 && !takenQuarters.Contains(0))
                        || (zones[1].Count > 0 && !takenQuarters.Contains(1));
                    bool isSecondHalfFree = (zones[2].Count > 0 && !takenQuarters.Contains(2))
                        || (zones[3].Count > 0 && !takenQuarters.Contains(3));

                    if (isFirstHalfFree && isSecondHalfFree)
                    {
                        changeZone = (changeZone == -1) ? rand.Next(0, 2) : 1 - changeZone;
                    }
                    else if (isFirstHalfFree)
                    {
                        changeZone = 0;
                    }
                    else if (isSecondHalfFree)
                    {
                        changeZone = 1;
                    }
                    else
                    {
                        break; // Свободных четвертей не осталось
                    }

                    // случайный выбор четверти
                    int curZone;
                    // Inside the chosen half: a random quarter when both are eligible, otherwise
                    // the eligible one; the half was chosen only because at least one of them is.
                    if (zones[2 * changeZone].Count > 0 && !takenQuarters.Contains(2 * changeZone)
                        && zones[2 * changeZone + 1].Count > 0 && !takenQuarters.Contains(2 * changeZone + 1))
                    {
                        curZone = 2 * changeZone + rand.Next(0, 2);
                    }
                    else if (zones[2 * changeZone].Count > 0 && !takenQuarters.Contains(2 * changeZone))
                    {
                        curZone = 2 * changeZone;
                    }
                    else
                    {
                        curZone = 2 * changeZone + 1;
                    }

                    // A random free slot of the quarter, turned back into match slot/2 and the
                    // side given by slot parity.
                    int slotIndex = rand.Next(0, zones[curZone].Count);

                    // переход в обычную матчную нумерацию
                    int slot = zones[curZone][slotIndex];
                    // распределение на соответствующую половину матча
                    int curMatch = slot / 2;

                    // The slot must still be open on its side; anything else means zones and
                    // matches disagree, and the draw stops with an error.
                    if (2 * curMatch == slot && !firstMatches[curMatch].IsHasPlayer((int)MatchPlayers.Player1))
                        firstMatches[curMatch].Set1stPlayer(pl);
                    else if (2 * curMatch + 1 == slot && !firstMatches[curMatch].IsHasPlayer((int)MatchPlayers.Player2))
                        firstMatches[curMatch].Set2ndPlayer(pl);
                    else
                        throw new Exception("Внутрішня помилка жеребкування за містами гравців");

                    // Позиция занята
                    zones[curZone].RemoveAt(slotIndex);

                    // Игрок расставлен
                    drawPlayers.Remove(pl);

                    // Запоминаем занятую четверть
                    takenQuarters.Add(curZone);
                    // Once all four quarters hold a player of this city, its remaining players are
                    // left for the random fill.
                    if (takenQuarters.Count > 3) break;
                }
            }
        }

        /// <summary>
        /// Метод определяет, в какие четверти сетки попали сеяные игроки указанного города,
        /// при условии, что сеяные уже расставлены
        /// </summary>
        /// <param name="seedPlayers">Список сеяных</param>
        /// <param name="firstMatches">Список матчей, формируемой сетки</param>
        /// <param name="city">Город, который надо обрабатывать</param>
        /// <returns></returns>
        private static List<int> GetPlayerQuartersByCity(List<PlayerExt> seedPlayers,
            List<Match> firstMatches, string city)
        {
            // Looks up each same-city seed in the first-round matches and records the quarter of
            // the first match holding its pass, without duplicates.
            List<int> takenQuarters = new List<int>();
            foreach (PlayerExt pl in seedPlayers)
            {
                if (pl.City == city)
                {
                    // ищем матч игрока, чтобы определить его четверть
                    for (int ind = 0; ind < firstMatches.Count; ind++)
                    {
                        if (firstMatches[ind].Player1 == pl.BasePass || firstMatches[ind].Player2 == pl.BasePass)
                        {
                            int quarter = ind / (firstMatches.Count / 4);
                            if (!takenQuarters.Contains(quarter))
                                takenQuarters.Add(quarter);
                            break;
                        }
                    }
                }
            }

            return takenQuarters;
        }

        /// <summary>
        /// Жеребьевка без городов - стандартная
        /// </summary>
        /// <param name="drawPlayers">Жеребимые игроки</param>
        /// <param name="firstMatches">Матчи</param>
        /// <param name="rand">Источник случайностей</param>
        private static void DrawUnSeedPlayers(
            List<PlayerExt> drawPlayers, List<Match> firstMatches, Random rand)
        {
            int number;
            int matchCount = firstMatches.Count;
            // Walks matches from the top and fills each open side with a random remaining player;
            // once the players run out, the remaining slots stay empty.
            for (int match = 0; match < matchCount; match++)
            {
                if (drawPlayers.Count == 0)
                    break;
                if (!firstMatches[match].IsFull())
                {
                    if (!firstMatches[match].IsHasPlayer((int)MatchPlayers.Player1))
                    {
                        number = rand.Next(0, drawPlayers.Count);
                        firstMatches[match].Set1stPlayer(drawPlayers[number]);
                        drawPlayers.RemoveAt(number);
                    }
                    if (!firstMatches[match].IsHasPlayer((int)MatchPlayers.Player2))
                    {
                        number = rand.Next(0, drawPlayers.Count);
                        firstMatches[match].Set2ndPlayer(drawPlayers[number]);
                        drawPlayers.RemoveAt(number);
                    }
                }
            }
        }
        public List<Match> GetQualMatches()
        {
            return qualGrid.GetAllMatches();
        }
        public List<Match> GetMainMatches()
        {
            return GetMainMatches(false);
        }
        public List<Match> GetMainMatches(bool withConsolation)
        {
            List<Match> matches = new List<Match>();
            // Group matches come first, then the knockout grid when there is no group stage or a
            // second stage follows, then all consolation grids if asked.
            if (isGroup)
            {
                matches.AddRange(groupGrid.GetAllMatches());
            }
            if (!isGroup || is2ndStage)
            {
                matches.AddRange(mainGrid.GetAllMatches());
            }
            if (withConsolation)
            {
                foreach (KeyValuePair<int, MatchGridM> pair in ConsolationGrids)
                {
                    matches.AddRange(pair.Value.GetAllMatches());
                }
            }
            return matches;
        }
        public List<Match> GetMainMatchesOnly()
        {
            List<Match> matches = new List<Match>();

            if (!isGroup || is2ndStage)
            {
                matches.AddRange(mainGrid.GetAllMatches());
            }

            // Only the C3 grid is added here, whether or not C3 is enabled in ConsolationRounds.
            if (ConsolationGrids.ContainsKey((int)Consolations.C3))
            {
                matches.AddRange(ConsolationGrids[(int)Consolations.C3].GetAllMatches());
            }

            return matches;
        }
        public List<Match> GetConsolationMatches(int round)
        {
            List<Match> matches = new List<Match>();
            if (ConsolationGrids.ContainsKey(round))
            {
                matches.AddRange(ConsolationGrids[round].GetAllMatches());
            }
            return matches;
        }
        public List<Match> GetAllConsolationMatches()
        {
            List<Match> matches = new List<Match>();
            // Only rounds enabled in ConsolationRounds are gathered, in the list's current order,
            // which the MaxConsolationRound getter may have re-sorted.
            foreach (int round in ConsolationRounds)
            {
                matches.AddRange(GetConsolationMatches(round));
            }
            return matches;
        }

        public List<Leg> GetQualLegs()
        {
            return qualGrid.Legs;
        }
        public List<Leg> GetMainLegs()
        {
            List<Leg> legs = new List<Leg>();
            // Group matches are wrapped in one new Leg named for the group stage, so callers see
            // them as a single leg.
            if (isGroup)
            {
                Leg groupLeg = new Leg();
                groupLeg.name = "Груповий етап";
                groupLeg.matches.AddRange(groupGrid.GetAllMatches());
                legs.Add(groupLeg);
            }
            if (!isGroup || is2ndStage)
            {
                legs.AddRange(mainGrid.Legs);
            }
            // C3 legs are added only when that round is enabled and its grid exists.
            if (ConsolationRounds.Contains((int)Consolations.C3)
                    && ConsolationGrids.ContainsKey((int)Consolations.C3))
            {
                legs.AddRange(ConsolationGrids[(int)Consolations.C3].Legs);
            }
            return legs;
        }
        public List<Leg> GetMainGridLegs()
        {
            return mainGrid.Legs;
        }
        public List<Leg> GetConsolationLegs(int round)
        {
            List<Leg> legs = new List<Leg>();
            if (ConsolationRounds.Contains(round) && ConsolationGrids.ContainsKey(round))
            {
                legs.AddRange(ConsolationGrids[round].Legs);
            }
            // The 5-8 view also includes the 1-8 grid's legs, after its own.
            if ((int)Consolations.C5To8 == round)     // один раунд для матчей за 5-е и 7-е место
            {
                if (ConsolationRounds.Contains((int)Consolations.C1To8)
                        && ConsolationGrids.ContainsKey((int)Consolations.C1To8))
                {
                    legs.AddRange(ConsolationGrids[(int)Consolations.C1To8].Legs);
                }
            }
            return legs;
        }
        public void StartSeeding(int seed, int list)
        {
            // Zero seeds is accepted and only resets the seed numbers of the list.
            if (seed < 0)
                throw new System.Exception("Не правильно задана кількість сіяних гравців");

            // Storing the count is what lets StartQualDraw and StartMainDraw run, and they read it
            // back as the number of seeds to place.
            if (list == (int)Lists.Qual)
                lastQualSeedNum = seed;
            else
                lastMainSeedNum = seed;

            List<PlayerExt> drawPlayers = players.FindAll(
                    delegate (PlayerExt player)
                    {
                        return player.List == list;
                    }
                );

            // Every seed number is first set to int.MaxValue, so players beyond the seed count end
            // up unseeded.
            foreach (PlayerExt pl in drawPlayers)
                pl.seedNumber.Value = int.MaxValue;

            // Ratings are ordered ascending, and equal ratings are broken by random keys, so ties
            // can change order between runs.
            Random rand = new Random(System.DateTime.Now.Millisecond);

            // Сортируем по рейтингу, равные рейтинги - в случайном порядке
            drawPlayers = drawPlayers.OrderBy(player => player.Rating).ThenBy(player => rand.Next()).ToList();

            if (list == (int)Lists.Main)
            {
                // Посев невозможен, если в квалификации есть игрок,
                // претендующий на место среди сеяных
                List<PlayerExt> plQual = players.FindAll(player => player.List == (int)Lists.Qual);

                if (plQual.Count > 0)
                {
                    plQual.Sort((player1, player2) =>
                    {
                        return player1.Rating.CompareTo(player2.Rating);
                    });

                    // For the Main list, seeding is refused while qualifying is unplayed if the
                    // best qualifier's rating sorts before the last seed's, e.g. a qualifier rated
                    // 12 against a last seed rated 15.
                    if (seed > 0 && (plQual[0].Rating < drawPlayers[seed - 1].Rating && !qualGrid.IsPlayed))
                        throw new System.Exception("Посів неможливий, оскільки в списку кваліфікації є гравець претендуючий на місце в посіві");
                }
            }

            // Seeds 1 to seed go to the first players in that order; a shorter list simply gets
            // fewer seeds.
            for (int i = 0; i < seed && i < drawPlayers.Count; i++)
                drawPlayers[i].seedNumber.Value = i + 1;

            // The whole players list, all lists together, is re-sorted by seed number, which
            // changes which entry GetPlayer finds first for a pass shared by several lists.
            players.Sort
                (
                    delegate (PlayerExt player1, PlayerExt player2)
                    {
                        return player1.seedNumber.CompareTo(player2.seedNumber);
                    }
                );
        }

        public DateTime QualDrawTime
        {
            get
            {
                return qualGrid.DrawTime;
            }
        }

        public DateTime MainDrawTime
        {
            get
            {
                return mainGrid.DrawTime;
            }
        }

        public DateTime GroupDrawTime
        {
            get
            {
                return groupGrid.DrawTime;
            }
        }

        /// <summary>
        /// Метод замены игроков в турнире
        /// </summary>
        /// <param name="matchId">Матч, в котором производится замена</param>
        /// <param name="searchPass">Код заменяемого игрока</param>
        /// <param name="replacePass">Код игрока, который заменит</param>
        internal void ReplacePlayer(int matchId, string searchPass, string replacePass)
        {
            // Replacing a player with himself does nothing.
            if (searchPass == replacePass)
                return;

            PlayerExt player1 = GetPlayer(searchPass, (int)Lists.Main);

            PlayerExt player2 = GetPlayer(replacePass, (int)Lists.Waiting);

            // Pass keywords that may be replaced without a player record behind them: an empty
            // slot, QQ and LL.
            List<String> replacementPassKeywords = new List<String>();
            replacementPassKeywords.Add(PlayerExt.EmptyPass);
            replacementPassKeywords.Add(PlayerExt.QQ);
            replacementPassKeywords.Add(PlayerExt.LL);

            // searchPass must be in Main unless it is a keyword, and replacePass must be in
            // Waiting unless it is EmptyPass, which means putting an X in its place.
            if (
                (!replacementPassKeywords.Contains(searchPass) && player1 == null)
                || (PlayerExt.EmptyPass != replacePass && player2 == null)
                )
                throw new System.Exception("Одного з гравців не вдалося знайти в турнірі");

            // A positive match id addresses the knockout grid; zero or less selects the group
            // stage.
            if (matchId > 0)
            {
                // Замена в основном турнире
                Match match = mainGrid.GetMatch(matchId);
                if (match != null)
                {
                    if (match.Player1 == searchPass || match.Player2 == searchPass)
                    {
                        // A match with a result may still change a keyword slot or a bye match.
                        if (match.Winner != "" && !replacementPassKeywords.Contains(searchPass) && !match.IsHasX())
                            throw new System.Exception("Матч вже зіграно, гравця неможливо замінити");

                        // A match that already has an X cannot get a second one.
                        if (match.IsHasX() && PlayerExt.EmptyPass == replacePass)
                            throw new System.Exception("У матчі може бути тільки один X");

                        // А не задействован ли другой игрок в матче
                        Match checkMatch = mainGrid.GetAllMatches().Find
                            (delegate (Match m)
                            {
                                return m.Player1 == replacePass || m.Player2 == replacePass;
                            }
                            );

                        // The newcomer may not already appear in any knockout match.
                        if (PlayerExt.EmptyPass != replacePass && checkMatch != null)
                            throw new System.Exception("Цей гравець вже задіяний у іншому матчі");

                        // The replaced player goes back to Waiting and the newcomer joins Main, so
                        // list membership follows the grid.
                        if (!replacementPassKeywords.Contains(searchPass))
                        {
                            // если игрок заменяет состоявшего в турнире
                            player1.List = (int)Lists.Waiting;
                        }

                        // Замещающего в основной
                        if (PlayerExt.EmptyPass != replacePass)
                        {
                            player2.List = (int)Lists.Main;
                        }

                        if (match.Player1 == searchPass)
                        {
                            // первый игрок матча
                            if (PlayerExt.EmptyPass != replacePass)
                                // замещающий
                                match.Set1stPlayer(player2);
                            else  // или просто икс
                                match.SetX((int)MatchPlayers.Player1);
                        }
                        else
                        {
                            // второй игрок матча
                            if (PlayerExt.EmptyPass != replacePass)
                                match.Set2ndPlayer(player2);
                            else  // или просто икс
                                match.SetX((int)MatchPlayers.Player2);
                        }

                        // If the result cannot be decided, the winner is cleared and the match is
                        // taken off the timetable.
                        if (match.IsFull() && !match.SetWinner())
                        {
                            match.SetWinner(0); // первого по умолчанию
                            match.isInTimeTable = false;
                        }

                        // Перерисовываем сетку
                        PushWinners(false);

                        return; // Все успешно заменили
                    }
                }
                throw new System.Exception("Не знайдено такого гравця у цьому матчі");
            }
            else
            {
                // Round-robin groups cannot hold byes, so an X on either side is rejected.
                if (PlayerExt.EmptyPass == searchPass || PlayerExt.EmptyPass == replacePass)
                    throw new System.Exception("У круговому турнірі \"X\" не можуть приймати участь");

                // Если заменяем в турнире по кругу
                if (groupGrid.GetAllMatches().FindAll(
                            delegate (Match match)
                            {
                                return match.Player1 == replacePass || match.Player2 == replacePass;
                            }
                        ).Count > 0)
                    throw new System.Exception("Цей гравець вже задіяний у іншому матчі");

                // Определяем группу
                foreach (Group group in groupGrid.Groups)
                    for (int ply = 0; ply < group.players.Count; ply++)
                        if (group.players[ply] == searchPass)
                        {
                            // Any played match of the replaced player blocks the swap.
                            foreach (Match match in group.matches)
                            {
                                if (match.Player1 == searchPass || match.Player2 == searchPass)
                                    if (match.Winner != "")
                                        throw new System.Exception("Матч вже зіграно, гравця неможливо замінити");
                            }
                            // The group's player list, Waiting/Main membership and each of the
                            // group's matches are all updated so they agree.
                            group.players[ply] = replacePass;

                            if (PlayerExt.EmptyPass != searchPass)
                            {
                                // если игрок заменяет состоявшего в турнире
                                player1.List = (int)Lists.Waiting;
                            }
                            player2.List = (int)Lists.Main;

                            foreach (Match match in group.matches)
                            {
                                if (match.Player1 == searchPass)
                                {
                                    match.Set1stPlayer(player2);
                                }
                                else
                                if (match.Player2 == searchPass)
                                {
                                    match.Set2ndPlayer(player2);
                                }
                            }
                            return; // замена осуществлена
                        }

                throw new System.Exception("Не знайдено відповідного гравця");
            }
        }
    }
}
