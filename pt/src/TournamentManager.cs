/*
 * Holds the whole tournament model that a tournament file saves: the player base, one Tournament
 * per age category, referees, the schedule, report texts and sponsors. Category ids are indexes
 * shared by ageCategories and tournaments, which the constructor builds in step. Most category
 * calls pass through Cat, which checks the id and forwards to that category's Tournament. Players
 * are matched across the base, category entries and other files by their BasePass code. Match
 * lookups scan every category's grids, and schedule edits keep each match's isInTimeTable flag in
 * line with the time table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Ionic.Zip;

namespace pt
{
    /// <summary>
    /// Модель турніру за фасадом TournamentsManager; саме її зберігає файл турніру.
    /// Ідентифікатор категорії - її індекс у GetAgeCategories(), кожній категорії відповідає
    /// свій Tournament.
    /// </summary>
    [Serializable]
    internal partial class TournamentManager
    {
        /// <summary>
        /// Set from Settings.Instance at construction; the tournament name, city, key and dates are
        /// read through it.
        /// </summary>
        internal Settings settings;
        private List<Player> players;
        /// <summary>
        /// Indexed by category id, and kept at the same length and order as tournaments.
        /// </summary>
        private List<AgeCategory> ageCategories;
        /// <summary>
        /// tournaments[i] holds the entries and draws for ageCategories[i].
        /// </summary>
        private List<Tournament> tournaments;
        /// <summary>
        /// Keyed by referee id. New ids come from Settings.GetLastDictKey plus one, and -1 stands
        /// for no referee.
        /// </summary>
        private Dictionary<int, Referee> referees;
        private Referee mainReferee;
        private TimeTable timeTable;
        /// <summary>
        /// Foul reports keyed by player code, each list in the order the reports were added.
        /// </summary>
        private Dictionary<string, List<string>> foulsReport;
        internal string reportViolation;
        internal string reportHardViolation;
        internal string reportMainReferee;
        internal string reportDirector;
        internal List<string> sponsor;
        private string ballSponsorImage;

        public TournamentManager()
        {
            settings = Settings.Instance;
            players = new List<Player>();
            referees = new Dictionary<int, Referee>();
            mainReferee = new Referee();
            foulsReport = new Dictionary<string, List<string>>();
            sponsor = new List<string>();
            ballSponsorImage = "";
            ageCategories = new List<AgeCategory>();
            // Each age adds five categories in a fixed order, so 6 ages give 30 categories with
            // ids 0 to 29; for example, id 5 is the first category of age 12. The age 100 is above
            // 18, so GetPlayersByAgeCategory applies no age limit to those five.
            foreach (int age in new[] { 10, 12, 14, 16, 18, 100 })
            {
                ageCategories.Add(new AgeCategory(true, age, true));
                ageCategories.Add(new AgeCategory(false, age, true));
                ageCategories.Add(new AgeCategory(true, age, false));
                ageCategories.Add(new AgeCategory(false, age, false));
                ageCategories.Add(new AgeCategory(true, age, false, true));
            }
            // Built from the finished category list, so each Tournament sits at its category's
            // index and gets that category's IsSingle flag.
            tournaments = ageCategories.ConvertAll(c => new Tournament(c.IsSingle));
            timeTable = new TimeTable();
            timeTable.Init();
        }

        /// <summary>
        /// Every per-category call passes through here, so a bad id raises this message instead of
        /// an index exception.
        /// </summary>
        private Tournament Cat(int catId)
        {
            if (catId < 0 || catId >= tournaments.Count)
                throw new Exception("Такої категорії не існує");
            return tournaments[catId];
        }

        #region Інформація про турнір
        public void SetTournamentInfo(string name, string city, DateTime startDate, DateTime endDate, string key)
        {
            // The dates go only to timeTable.ChangeDays here, while the name, city and key are
            // written straight to settings.
            timeTable.ChangeDays(startDate, endDate);
            settings.TournamentName = name;
            settings.TournamentCity = city;
            settings.TournamentKey = key;
        }

        public bool CheckTournamentInfo(string name, string city, DateTime startDate, DateTime endDate, string key)
        {
            // Valid only when the start is not after the end and KeyCompare accepts the key for
            // this name, city and start year; the end year plays no part.
            return startDate <= endDate && new KeyCompare(name, city, startDate.Year).Compare(key);
        }

        /// <summary>
        /// Applies the same check as CheckTournamentInfo to the values stored in settings.
        /// </summary>
        public bool IsValidTournament()
        {
            return CheckTournamentInfo(settings.TournamentName, settings.TournamentCity,
                settings.TournamentStartDate, settings.TournamentEndDate, settings.TournamentKey);
        }

        public void CheckDrawingPermission()
        {
            CheckDrawingPermission("");
        }

        /// <summary>
        /// Throws instead of returning false. A non-empty draw type is placed in the message with
        /// one space after it.
        /// </summary>
        public void CheckDrawingPermission(string drawType)
        {
            if (!IsValidTournament())
                throw new Exception("Жеребкування " + drawType
                    + (drawType == "" ? "" : " ") + "неможливе: турнір не зареєстрований. Перевірте назву, місто, дати та ключ турніру");
        }

        /// <summary>
        /// Null values in settings come back as empty strings, so callers can compare with ""
        /// directly, as ExportToDataBase does with the key.
        /// </summary>
        public string GetTournamentName() { return settings.TournamentName ?? ""; }
        public string GetTournamentCity() { return settings.TournamentCity ?? ""; }
        public string GetTournamentKey() { return settings.TournamentKey ?? ""; }

        public List<DateTime> GetTournamentDates()
        {
            return new List<DateTime> { settings.TournamentStartDate, settings.TournamentEndDate };
        }
        #endregion

        #region База гравців
        public void InsPlayerToBase(Player player)
        {
            // A missing code is generated from the current time, down to ten-thousandths of a
            // second, followed by the base size; for example, with 42 players it ends in "42". The
            // duplicate check below still applies to it.
            if (player.BasePass == null || player.BasePass == "")
                player.BasePass = "N" + DateTime.Now.ToString("yyyyMMddHHmmssffff") + players.Count;
            // Codes are unique in the base: a duplicate throws and the player is not added.
            if (GetPlayer(player.BasePass) != null)
                throw new Exception("Гравець з кодом \"" + player.BasePass + "\" вже є в базі");
            players.Add(player);
        }

        /// <summary>
        /// Adds the player to the base only; no category entry is made.
        /// </summary>
        public void NewPlayerToTournament(Player newPlayer)
        {
            InsPlayerToBase(newPlayer);
        }

        /// <summary>
        /// Returns the live list, so any change by a caller also shifts the indexes that
        /// InsPlayerToTournament(int, int) relies on.
        /// </summary>
        public List<Player> GetAllBasePlayers() { return players; }

        public int GetNumPlayersInBase() { return players.Count; }

        /// <summary>
        /// Linear search by code; returns null when the code is absent.
        /// </summary>
        public Player GetPlayer(string playerPass)
        {
            return players.Find(p => p.BasePass == playerPass);
        }

        /// <summary>
        /// Гравці бази, що можуть грати в категорії: стать (крім міксту) та вік.
        /// </summary>
        public List<Player> GetPlayersByAgeCategory(int catId)
        {
            AgeCategory cat = GetAgeCategory(catId);
            // Mixed categories take both sexes, and a MaxAge above 18 takes every age. For
            // example, with MaxAge 14 a player aged 15 is left out.
            return players.FindAll(p => (cat.IsMixed || p.IsMale == cat.IsMale)
                && (cat.MaxAge > 18 || p.Age <= cat.MaxAge));
        }

        public List<PlayerExt> GetPlayersByAgeCategoryDbl(int catId)
        {
            // Each eligible base player is wrapped in a new PlayerExt.
            return GetPlayersByAgeCategory(catId).ConvertAll(p => new PlayerExt(p));
        }

        /// <summary>
        /// Файл бази гравців: текст UTF-8, рядок на гравця, поля через ";":
        /// код;прізвище;ім'я;місто;дата народження (yyyy-MM-dd);стать (M/F);рейтинг[;id у базі федерації].
        /// Гравець з кодом, що вже є в базі, замінює його.
        /// </summary>
        public void LoadPlayersFromBase(string filePath)
        {
            using (StreamReader reader = new StreamReader(filePath, System.Text.Encoding.UTF8))
                LoadPlayers(reader);
        }

        internal void LoadPlayers(TextReader reader)
        {
            string line;
            int lineNumber = 0;
            // Blank lines are skipped but still counted, so an error names the line as numbered in
            // the file.
            while ((line = reader.ReadLine()) != null)
            {
                lineNumber++;
                if (line.Trim() == "")
                    continue;
                string[] f = line.Split(';');
                Player player;
                try
                {
                    // A missing field, bad date or bad number ends up in the catch. Any sex mark
                    // other than F, in either case, counts as male.
                    player = new Player(f[1].Trim(), f[2].Trim(), f[3].Trim(),
                        DateTime.ParseExact(f[4].Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture), 0,
                        int.Parse(f[6].Trim()), f[5].Trim().ToUpper() != "F");
                    player.BasePass = f[0].Trim();
                    // An absent or empty eighth field gives id 0.
                    player.IdFromBase = f.Length > 7 && f[7].Trim() != "" ? int.Parse(f[7].Trim()) : 0;
                }
                catch (Exception)
                {
                    // The message gives only the line number. Players read from earlier lines stay
                    // in the base.
                    throw new FormatException("Помилка у рядку " + lineNumber + " файлу бази гравців");
                }
                // A code already in the base is replaced at its index, so indexes stay stable; new
                // codes are appended.
                int index = players.FindIndex(p => p.BasePass == player.BasePass);
                if (index >= 0)
                    players[index] = player;
                else
                    players.Add(player);
            }
        }

        /// <summary>
        /// Заявки тієї ж категорії з іншого файлу турніру; ті, кого ще немає в категорії, додаються
        /// в ті ж списки (крім втішного), а до бази - ті, кого там немає.
        /// </summary>
        public void LoadPlayersFromFile(string filePath, int catId)
        {
            TournamentManager other;
            using (ZipFile zip = ZipFile.Read(filePath))
            using (MemoryStream ms = new MemoryStream())
            {
                // The file is a password-protected zip whose "save" entry holds a
                // binary-serialized TournamentManager. The binder limits which types may be read
                // from it.
                zip.Password = TournamentsManager.zipPass;
                zip["save"].Extract(ms);
                ms.Position = 0;
                other = (TournamentManager)new BinaryFormatter { Binder = new TournamentFileBinder() }.Deserialize(ms);
            }
            // A file with a different fileFormat is refused before any entry is copied.
            if (other.settings.fileFormat != settings.fileFormat)
                throw new FormatException("Формат файлу не підтримується");
            Tournament tour = Cat(catId);
            // catId picks the category at the same index in the other file.
            foreach (PlayerExt entry in other.Cat(catId).Players)
            {
                // Consolation-list entries, and codes already entered in this category, are
                // skipped.
                if (entry.List == (int)Lists.Consolation || tour.GetPlayer(entry.BasePass) != null)
                    continue;
                if (entry.isSingle)
                {
                    tour.AddPlayer(entry, entry.List);
                    // The base receives the other file's player record or, when that file lacks
                    // it, a record rebuilt from the entry's fields with the same code.
                    if (GetPlayer(entry.BasePass) == null)
                        players.Add(other.GetPlayer(entry.BasePass) ?? new Player(entry.LastName, entry.FirstName, entry.City, entry.BirthDate, 0, entry.Rating.Value, entry.IsMale) { BasePass = entry.BasePass });
                }
                else
                {
                    Player p1 = other.GetPlayer(entry.BasePassDbl1);
                    Player p2 = other.GetPlayer(entry.BasePassDbl2);
                    // A pair is taken only when both members are in the other file's base;
                    // otherwise it is skipped entirely.
                    if (p1 == null || p2 == null)
                        continue;
                    foreach (Player p in new[] { p1, p2 })
                        if (GetPlayer(p.BasePass) == null)
                            players.Add(p);
                    // Both members are in this base before the pair entry is made, using the other
                    // file's Player objects.
                    tour.AddPlayer(p1, p2, entry.List);
                }
            }
        }
        #endregion

        #region Заявки категорій
        public List<PlayerExt> GetPlayersFromTournament(int catId) { return Cat(catId).Players; }
        public List<PlayerExt> GetPlayersFromTournament(int catId, int list) { return Cat(catId).GetPlayers(list); }

        public void InsPlayerToTournament(int playerId, int catId)
        {
            // playerId is an index into the base list, and the player goes to the Main list.
            if (playerId < 0 || playerId >= players.Count)
                throw new Exception("Такого гравця немає в базі");
            InsPlayerToTournament(players[playerId], catId, (int)Lists.Main);
        }

        public void InsPlayerToTournament(Player player, int catId, int list)
        {
            Cat(catId).AddPlayer(player, list);
        }

        public void InsPlayerToTournament(string basePass, int catId, int list)
        {
            InsPlayerToTournament(BasePlayer(basePass), catId, list);
        }

        public void InsDoublePlayerToTournament(string basePass1, string basePass2, int catId, int list)
        {
            // The same code twice is refused. BasePlayer throws for an unknown code before
            // anything is added.
            if (basePass1 == basePass2)
                throw new Exception("Пару утворюють два різні гравці");
            Cat(catId).AddPlayer(BasePlayer(basePass1), BasePlayer(basePass2), list);
        }

        private Player BasePlayer(string basePass)
        {
            Player player = GetPlayer(basePass);
            if (player == null)
                throw new Exception("Гравця з кодом \"" + basePass + "\" немає в базі");
            return player;
        }

        /// <summary>
        /// These one-line methods forward unchanged to the category's Tournament once Cat has
        /// checked catId.
        /// </summary>
        public void CopyPlayerToOtherList(int catId, string basePass, int newList) { Cat(catId).CopyPlayer(basePass, newList); }
        public void MovePlayerToOtherList(int catId, string basePass, int newList) { Cat(catId).MovePlayer(basePass, newList); }
        public void SignInPlayer(int catId, string basePass, bool isSigned) { Cat(catId).SignInPlayer(basePass, isSigned); }
        public void ChangePlayerStatus(int catId, string basePass, int list, int status) { Cat(catId).ChangePlayerStatus(basePass, list, status); }
        public void DelPlayerFromTournament(int playerId, int catId) { Cat(catId).DelPlayer(playerId); }
        public void DelPlayerFromTournament(string pass, int catId) { Cat(catId).DelPlayer(pass); }
        public void DelPlayerFromTournament(string pass, int catId, int list) { Cat(catId).DelPlayer(pass, list); }
        public bool DelPlayerFromTournament(string pass, int catId, int list, int count) { return Cat(catId).DelPlayer(pass, list, count); }
        public PlayerExt GetPlayerByPass(int catId, string playerPass) { return Cat(catId).GetPlayer(playerPass); }
        public PlayerExt GetPlayerByPass(int catId, string playerPass, int list) { return Cat(catId).GetPlayer(playerPass, list); }
        public List<PlayerExt> GetSeedPlayers(int catId, int list) { return Cat(catId).GetSeedPlayers(list); }
        public List<PlayerExt> GetLLPlayers(int catId) { return Cat(catId).GetLLPlayers(); }
        public void StartSeeding(int catId, int list, int seed) { Cat(catId).StartSeeding(seed, list); }

        /// <summary>
        /// Заявки всіх категорій, кожен код один раз.
        /// </summary>
        public List<PlayerExt> GetAllPlayers()
        {
            // Categories are scanned in id order and the first entry per code wins. A player
            // entered in two categories appears once, with the PlayerExt of the lower id.
            List<PlayerExt> all = new List<PlayerExt>();
            foreach (Tournament tour in tournaments)
                foreach (PlayerExt pl in tour.Players)
                    if (!all.Exists(p => p.BasePass == pl.BasePass))
                        all.Add(pl);
            return all;
        }
        #endregion

        #region Категорії
        public void SetCategory(int catId, bool isIn, char importance)
        {
            // Changes the shared AgeCategory in place; IsIn decides whether
            // GetActiveAgeCategories, and through it the XML export, include the category.
            AgeCategory cat = GetAgeCategory(catId);
            cat.IsIn = isIn;
            cat.Importance = importance;
        }

        public List<AgeCategory> GetAgeCategories() { return ageCategories; }

        public List<AgeCategory> GetActiveAgeCategories() { return ageCategories.FindAll(c => c.IsIn); }

        public AgeCategory GetAgeCategory(int catId)
        {
            // Called only to check the id, since ageCategories and tournaments have the same
            // length.
            Cat(catId);
            return ageCategories[catId];
        }

        public void SetTournamentMainDrawSize(int catId, int drawSize) { Cat(catId).MainDrawSize = drawSize; }

        public void SetTournamentQualDrawSize(int catId, int drawSize, int winSize)
        {
            Cat(catId).QualDrawSize = drawSize;
            Cat(catId).QualWinSize = winSize;
        }

        public void SetTournamentMaxConsolationRound(int catId, int maxRound) { Cat(catId).MaxConsolationRound = maxRound; }
        public int GetTournamentMainDrawSize(int catId) { return Cat(catId).MainDrawSize; }
        public int GetTournamentQualDrawSize(int catId) { return Cat(catId).QualDrawSize; }
        public int GetTournamentQualWinSize(int catId) { return Cat(catId).QualWinSize; }
        public int GetTournamentMaxConsolationRound(int catId) { return Cat(catId).MaxConsolationRound; }
        /// <summary>
        /// A new list, so changes to it leave the Tournament's rounds untouched.
        /// </summary>
        public List<int> GetConsolationRounds(int catId) { return new List<int>(Cat(catId).ConsolationRounds); }
        public bool IsShortSets(int catId) { return Cat(catId).isShortSets; }
        public bool IsLongTieBreak(int catId) { return Cat(catId).isLongTieBreak; }
        public void SetShortSets(int catId, bool value) { Cat(catId).isShortSets = value; }
        public void SetLongTieBreak(int catId, bool value) { Cat(catId).isLongTieBreak = value; }
        public void GetDelegatePlayers(int catId, out string player1, out string player2) { Cat(catId).GetDelegatePlayers(out player1, out player2); }
        public void GetDelegateQualPlayers(int catId, out string player1, out string player2) { Cat(catId).GetDelegateQualPlayers(out player1, out player2); }
        public void SetDelegatePlayers(int catId, string player1, string player2) { Cat(catId).SetDelegatePlayers(player1, player2); }
        public void SetDelegateQualPlayers(int catId, string player1, string player2) { Cat(catId).SetDelegateQualPlayers(player1, player2); }
        #endregion

        #region Жеребкування та сітки
        public void StartConsolationDraw(int catId) { Cat(catId).StartConsolationDraw(); }
        public void StartQualDraw(int catId) { Cat(catId).StartQualDraw(); }
        public void StartQualDraw(int catId, bool isRestart) { Cat(catId).StartQualDraw(isRestart); }
        public void StartMainDraw(int catId, int xNum) { Cat(catId).StartMainDraw(xNum); }
        public void StartMainDraw(int catId, int xNum, bool isRestart) { Cat(catId).StartMainDraw(xNum, isRestart); }
        public void StartGroupDraw(int catId, int groupsNum, int seedNum, bool is2ndStage) { Cat(catId).StartGroupDraw(groupsNum, seedNum, is2ndStage); }
        public void StartGroupDraw(int catId, int groupsNum, int seedNum, bool is2ndStage, bool isRestart) { Cat(catId).StartGroupDraw(groupsNum, seedNum, is2ndStage, isRestart); }
        public void Init2ndStage(int catId, DataTable players) { Cat(catId).Init2ndStage(players); }
        public bool IsGroup(int catId) { return Cat(catId).IsGroup; }
        public bool Is2ndStage(int catId) { return Cat(catId).Is2ndStage; }
        public bool Is2ndStageInited(int catId) { return Cat(catId).Is2ndStageInited; }
        public Group GetGroup(int catId, int groupNumber) { return Cat(catId).GetGroup(groupNumber); }
        public int GetGroupsNum(int catId) { return Cat(catId).GetGroupsNum(); }
        public List<Match> GetQualMatches(int catId) { return Cat(catId).GetQualMatches(); }
        public List<Match> GetMainMatches(int catId) { return Cat(catId).GetMainMatches(); }
        public List<Match> GetConsolationMatches(int catId, int round) { return Cat(catId).GetConsolationMatches(round); }
        public List<Leg> GetQualLegs(int catId) { return Cat(catId).GetQualLegs(); }
        public List<Leg> GetMainLegs(int catId) { return Cat(catId).GetMainLegs(); }
        public List<Leg> GetConsolationLegs(int catId, int round) { return Cat(catId).GetConsolationLegs(round); }
        public void PushQualWinners(int catId) { Cat(catId).PushWinners(true); }
        public void PushMainWinners(int catId) { Cat(catId).PushWinners(false); }
        public void ReplacePlayer(int catId, int matchId, string searchPass, string replacePass) { Cat(catId).ReplacePlayer(matchId, searchPass, replacePass); }
        public DateTime GetQualDrawTime(int catId) { return Cat(catId).QualDrawTime; }
        public DateTime GetMainDrawTime(int catId) { return Cat(catId).MainDrawTime; }
        public DateTime GetGroupDrawTime(int catId) { return Cat(catId).GroupDrawTime; }
        public List<DateTime> GetMainGridHistory(int catId) { return Cat(catId).MainPastHistory; }
        public List<DateTime> GetQualGridHistory(int catId) { return Cat(catId).QualPastHistory; }
        public List<DateTime> GetGroupGridHistory(int catId) { return Cat(catId).GroupPastHistory; }

        public Match GetMatch(int matchId)
        {
            int catId;
            bool isInMain;
            int consolationR;
            return FindMatch(matchId, out catId, out isInMain, out consolationR);
        }

        public int GetMatchCategory(int matchId)
        {
            bool isInMain;
            return GetMatchCategory(matchId, out isInMain);
        }

        public int GetMatchCategory(int matchId, out bool isInMain)
        {
            int consolationR;
            return GetMatchCategory(matchId, out isInMain, out consolationR);
        }

        /// <summary>
        /// Категорія матчу (-1, якщо матчу немає); isInMain - основна сітка, групи або втішний
        /// турнір; consolationR - ключ втішної сітки матчу, інакше 0.
        /// </summary>
        public int GetMatchCategory(int matchId, out bool isInMain, out int consolationR)
        {
            int catId;
            // Returns whatever catId FindMatch leaves, which is -1 when nothing was found.
            FindMatch(matchId, out catId, out isInMain, out consolationR);
            return catId;
        }

        /// <summary>
        /// Матч з його категорією (-1 і null, якщо матчу немає), сіткою та ключем втішної сітки.
        /// </summary>
        private Match FindMatch(int matchId, out int catId, out bool isInMain, out int consolationR)
        {
            isInMain = false;
            consolationR = 0;
            // Each category is searched in this order: qualifying, then main via
            // GetMainMatches(false), then each consolation grid. The first hit returns with catId
            // still equal to the loop index.
            for (catId = 0; catId < tournaments.Count; catId++)
            {
                Tournament tour = tournaments[catId];
                Match match = tour.GetQualMatches().Find(m => m.MatchId == matchId);
                if (match != null)
                    return match;
                // Set before the main and consolation searches, so a hit in either reports true,
                // while a qualifying hit has already returned false.
                isInMain = true;
                match = tour.GetMainMatches(false).Find(m => m.MatchId == matchId);
                if (match != null)
                    return match;
                foreach (KeyValuePair<int, MatchGridM> pair in tour.ConsolationGrids)
                {
                    // Written before each grid is searched, so on a hit it holds that grid's key.
                    consolationR = pair.Key;
                    match = pair.Value.GetMatch(matchId);
                    if (match != null)
                        return match;
                }
                // Reset after a miss so this category's values do not carry into the next category
                // or into the not-found result.
                isInMain = false;
                consolationR = 0;
            }
            // After a full miss the loop leaves catId equal to tournaments.Count, so it is set to
            // -1 here.
            catId = -1;
            return null;
        }
        #endregion

        #region Судді
        public void AddReferee(string lastName, string firstName)
        {
            // The new id is one more than the last dictionary key that Settings.GetLastDictKey
            // reports.
            referees.Add(Settings.GetLastDictKey(referees) + 1, new Referee(lastName, firstName));
        }

        public void UpdateReferee(int refId, string lastName, string firstName)
        {
            if (!referees.ContainsKey(refId))
                throw new Exception("Такого судді не існує");
            referees[refId].LastName = lastName;
            referees[refId].FirstName = firstName;
        }

        public void CheckForDeleteReferee(int refId)
        {
            // Each category's qualifying matches and its GetMainMatches(true) list are checked,
            // and the first match assigned to this referee throws.
            foreach (Tournament tour in tournaments)
            {
                if (tour.GetQualMatches().Exists(m => m.RefereeId == refId)
                    || tour.GetMainMatches(true).Exists(m => m.RefereeId == refId))
                    throw new Exception("Неможливо видалити суддю. Йому призначені матчі");
            }
        }

        public void DeleteReferee(int refId)
        {
            // The check throws before removal, which leaves the referee in place.
            CheckForDeleteReferee(refId);
            referees.Remove(refId);
        }

        /// <summary>
        /// Replaces the main referee with a new object instead of editing the existing one.
        /// </summary>
        public void SetMainReferee(string lastName, string firstName) { mainReferee = new Referee(lastName, firstName); }
        public Referee GetMainReferee() { return mainReferee; }

        /// <summary>
        /// Невідомий id (зокрема -1 - суддю не призначено) дає порожнього суддю.
        /// </summary>
        public Referee GetReferee(int refId)
        {
            return referees.ContainsKey(refId) ? referees[refId] : new Referee();
        }

        /// <summary>
        /// Matches on the referee's _toString text, and the first match in dictionary order wins.
        /// The -1 result for no match is the same id that GetReferee turns into an empty referee.
        /// </summary>
        public int GetRefereeId(string refName)
        {
            foreach (KeyValuePair<int, Referee> pair in referees)
                if (pair.Value._toString() == refName)
                    return pair.Key;
            return -1;
        }

        public Dictionary<int, Referee> GetReferees() { return referees; }

        public void SetRefereeToMatch(int matchId, int refId)
        {
            Match match = GetMatch(matchId);
            if (match == null)
                throw new Exception("Такого матчу не існує");
            // -1 clears the assignment; any other id must already exist.
            if (refId != -1 && !referees.ContainsKey(refId))
                throw new Exception("Такого судді не існує");
            match.RefereeId = refId;
        }
        #endregion

        #region Розклад
        public Dictionary<int, Day> GetDays() { return timeTable.days; }
        public Dictionary<int, List<TimePlace>> GetTimeTable(int dayId) { return timeTable.GetMatchesForDay(dayId); }
        public Dictionary<int, Dictionary<int, List<TimePlace>>> GetTimeGrid() { return timeTable.TimeGrid; }

        public void SetMatchToTime(int matchId, int dayId, int courtId, int num)
        {
            // The match must exist before the time table is touched. The flag is set only after
            // timeTable.SetMatchToTime returns, so a throw there leaves it unset.
            Match match = GetMatch(matchId);
            if (match == null)
                throw new Exception("Такого матчу не існує");
            timeTable.SetMatchToTime(matchId, dayId, courtId, num);
            match.isInTimeTable = true;
        }

        public bool DelMatchFromTimeGrid(int matchId)
        {
            // Removal happens first. The flag is cleared only when the time table reports a
            // removal and the match is still found.
            bool res = timeTable.DelMatchFromTimeGrid(matchId);
            Match match = GetMatch(matchId);
            if (res && match != null)
                match.isInTimeTable = false;
            return res;
        }

        public void ClearTimeTable()
        {
            // Visits every slot of every court and day. For a match slot, the match flag is
            // cleared before tp.Clear runs, because Clear resets MatchId to 0. Announcements are
            // emptied too, while courts and days stay.
            foreach (Dictionary<int, List<TimePlace>> day in timeTable.TimeGrid.Values)
                foreach (List<TimePlace> court in day.Values)
                    foreach (TimePlace tp in court)
                    {
                        Match match = tp.IsMatch ? GetMatch(tp.MatchId) : null;
                        if (match != null)
                            match.isInTimeTable = false;
                        tp.Clear();
                    }
        }

        public void AddCourt(string name) { timeTable.AddCourt(name); }
        public void UpdateCourt(int courtId, string name) { timeTable.UpdateCourt(courtId, name); }
        public void DeleteCourt(int courtId) { timeTable.DeleteCourt(courtId); }
        public void SetCourtToDay(int dayId, int courtId, bool isIn) { timeTable.SetCourtToDay(dayId, courtId, isIn); }
        public void SetDayRounds(int dayId, int rounds) { timeTable.SetDayRounds(dayId, rounds); }
        public void SetDayFreeText(int dayId, string freeText) { timeTable.SetDayFreeText(dayId, freeText); }
        public bool IsCourtInDay(int dayId, int courtId) { return timeTable.IsCourtInDay(dayId, courtId); }
        public int GetDayRounds(int dayId) { return timeTable.GetDayRounds(dayId); }
        public string GetDayFreeText(int dayId) { return timeTable.GetDayFreeText(dayId); }
        public Dictionary<int, Court> GetCourts() { return timeTable.Courts; }
        public bool CheckMatchesForCourt(int courtId) { return timeTable.CheckMatchesForCourt(courtId); }
        #endregion

        #region Звіти
        public Dictionary<string, List<string>> FoulsReport
        {
            // The live dictionary, so a caller's edits change the report.
            get { return foulsReport; }
        }

        public void AddFoulReport(string basePass, string foulReport)
        {
            // The first foul for a code creates its list, and later ones are appended in order.
            if (!foulsReport.ContainsKey(basePass))
                foulsReport.Add(basePass, new List<string>());
            foulsReport[basePass].Add(foulReport);
        }

        public void ClearFoulReport() { foulsReport.Clear(); }

        public string BallSponsorImage
        {
            // Never returns null, even after null was assigned.
            get { return ballSponsorImage ?? ""; }
            set { ballSponsorImage = value; }
        }
        #endregion
    }
}
