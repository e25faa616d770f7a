/*
 * Keeps a tournament schedule as a grid of days, each mapping court ids to an ordered list of
 * slots that each hold at most one match id. Initialize builds the days from the tournament dates
 * in Settings, fills them with empty slots for every court, and must run before SetMatchToTime
 * will place a match. Day keys are offsets from the first tournament day; ChangeDays adds or drops
 * keys at either end, can leave the lowest key negative, and writes the resulting range back to
 * Settings. Courts, day rounds and court membership per day can change later, but a change that
 * would discard a slot holding a match is refused with an exception.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace pt
{
    [Serializable]
    class TimeTable
    {
        private Dictionary<int, Court> courts;

        /// <summary>
        /// Keyed like timeGrid; both need the same keys, since GenerateXml looks up every grid key
        /// here.
        /// </summary>
        internal Dictionary<int, Day> days;
        private Dictionary<int, Dictionary<int, List<TimePlace>>> timeGrid; // day -> court -> timePlace

        /// <summary>
        /// Stays false until Initialize completes; this blocks SetMatchToTime and makes both Check
        /// methods report no matches.
        /// </summary>
        private bool inited = false;

        public TimeTable()
        {
            courts = new Dictionary<int, Court>();
            days = new Dictionary<int, Day>();
            timeGrid = new Dictionary<int, Dictionary<int, List<TimePlace>>>();
        }

        public Dictionary<int, Court> Courts 
        {
            get { return courts; }
            set { courts = value; }
        }

        /// <summary>
        /// Throws if already initialized, so a repeated call cannot discard placed matches; ReInit
        /// is the way to rebuild deliberately.
        /// </summary>
        internal void Init()
        {
            if (!inited)
                Initialize();
            else
                throw new Exception("Розклад вже проініціалізовано");
        }

        internal void Init(bool silent)
        {
            if (!silent)
            {
                Init();
            }
            else
            {
                if (!inited)
                    Initialize();
            }
        }

        /// <summary>
        /// Rebuilds every day and slot from Settings, discarding placed matches, announcements and
        /// per-day text, but keeping the courts.
        /// </summary>
        internal void ReInit()
        {
            Initialize();
        }

        /// <summary>
        /// Counts whole days inclusively: a start on the 1st and an end on the 3rd give 3 days
        /// keyed 0, 1 and 2, dated 24 hours apart. The grid is built before any default court
        /// exists, so with no courts each day starts empty and AddCourt then fills every day.
        /// </summary>
        private void Initialize()
        {
            int num_days = Settings.Instance.TournamentEndDate.Subtract(Settings.Instance.TournamentStartDate).Days + 1;

            days.Clear();
            timeGrid.Clear();
            // Cleared first so that if anything below throws, the table reads as uninitialized
            // instead of half built.
            inited = false;
            for (int i = 0; i < num_days; i++)
            {
                Day d = new Day();
                d.date = Settings.Instance.TournamentStartDate.AddHours(24 * i);
                days.Add(i, d);
            }

            foreach (KeyValuePair<int, Day> day in days)
            {
                timeGrid.Add(day.Key, GenerateDayTable());
            }

            // AddCourt extends every day already in timeGrid, which is why this runs after the
            // days are added.
            if (courts.Count == 0)
            {
                for (int i = 1; i <= Settings.Instance.defaultCourtsNum; i++)
                {
                    AddCourt("Корт " + i.ToString());
                }
            }

            inited = true;
        }

        /// <summary>
        /// Gives every current court CourtMatchByDay empty slots, whatever round count or court
        /// selection other days use.
        /// </summary>
        private Dictionary<int, List<TimePlace>> GenerateDayTable()
        {            
            Dictionary<int, List<TimePlace>> dayTable = new Dictionary<int, List<TimePlace>>();
            foreach (KeyValuePair<int, Court> court in courts)
            {
                List<TimePlace> places = new List<TimePlace>();
                for (int round = 0; round < Settings.Instance.CourtMatchByDay; round++)
                {
                    places.Add(new TimePlace());
                }
                dayTable.Add(court.Key, places);
            }
            return dayTable;
        }

        public Dictionary<int, Dictionary<int, List<TimePlace>>> TimeGrid 
        {
            get { return timeGrid; }
        }

        /// <summary>
        /// Placing a match into the slot it already occupies is allowed; any other occupied slot is
        /// refused.
        /// </summary>
        internal void SetMatchToTime(int matchId, int dayId, int courtId, int num)
        {
            if (!inited)
                throw new Exception("Розклад не проініціалізовано");
            // A slot number outside the court's list makes the List indexer throw
            // ArgumentOutOfRangeException, rethrown here with a generic message.
            try
            {
                if (timeGrid[dayId][courtId][num].MatchId != 0 && timeGrid[dayId][courtId][num].MatchId != matchId)
                    throw new Exception("Ця комірка розкладу вже зайнята");
            }
            catch (IndexOutOfRangeException)
            {
                throw new Exception("Неможливо додати матч до розкладу");
            }
            catch (ArgumentOutOfRangeException)
            {
                throw new Exception("Неможливо додати матч до розкладу");
            }
            // Removing the match from its old slot before writing the new one keeps each match id
            // in at most one slot; when the target is its current slot, it is cleared and set
            // again.
            try
            {
                DelMatchFromTimeGrid(matchId);
                timeGrid[dayId][courtId][num].MatchId = matchId;
            }
            catch
            {
                throw new Exception("Неможливо додати матч до розкладу");
            }
        }

        internal Dictionary<int, List<TimePlace>> GetMatchesForDay(int dayId)
        {
            if (!timeGrid.ContainsKey(dayId))
                throw new Exception("Такого дня не існує в розкладі");
            return timeGrid[dayId];
        }

        internal bool DelMatchFromTimeGrid(int matchId)
        {
            int dummy;
            return DelMatchFromTimeGrid(matchId, out dummy);
        }

        internal void ClearAllAnnouncement()
        {
            foreach (KeyValuePair<int, Dictionary<int, List<TimePlace>>> d in timeGrid)
            {                
                foreach (KeyValuePair<int, List<TimePlace>> c in d.Value)
                {
                    for (int i = 0; i < c.Value.Count; i++)
                    {
                        if (c.Value[i].Announcement != "")
                            c.Value[i].Clear();
                    }
                }

            }
        }

        /// <summary>
        /// Scans days in dictionary order and clears only the first slot holding matchId. When
        /// nothing is found, dayId holds the key of the last day scanned and is -1 only for an
        /// empty grid, so check the return value first.
        /// </summary>
        internal bool DelMatchFromTimeGrid(int matchId, out int dayId)
        {
            bool found = false;
            dayId = -1;
            foreach (KeyValuePair<int, Dictionary<int, List<TimePlace>>> d in timeGrid)
            {
                dayId = d.Key;
                foreach (KeyValuePair<int, List<TimePlace>> c in d.Value)
                {
                    for (int i = 0; i < c.Value.Count; i++)
                    {
                        if (c.Value[i].MatchId == matchId)
                        {
                            c.Value[i].MatchId = 0;                            
                            found = true;
                            break;
                        }
                    }
                    if (found == true)
                        break;
                }
                if (found == true)
                    break;
            }
            return found;
        }

        /// <summary>
        /// True when any day that includes this court has a non-zero match id in one of its slots.
        /// </summary>
        internal bool CheckMatchesForCourt(int courtId)
        {
            if (!inited)
                return false;
            foreach (KeyValuePair<int, Dictionary<int, List<TimePlace>>> d in timeGrid)
            {
                if (d.Value.ContainsKey(courtId))
                {
                    foreach (TimePlace tp in d.Value[courtId])
                    {
                        if (tp.MatchId != 0)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An unknown day and an uninitialized table both count as having no matches.
        /// </summary>
        internal bool CheckMatchesForDay(int dayId)
        {
            if (!inited)
                return false;
            if (timeGrid.ContainsKey(dayId))
            {
                foreach (KeyValuePair<int, List<TimePlace>> c in timeGrid[dayId])
                {                    
                        for (int i = 0; i < c.Value.Count; i++)
                        {
                            if (c.Value[i].MatchId != 0)
                                return true;
                        }                    
                }                
            }
            return false;
        }


        /// <summary>
        /// The new id is one above what Settings.GetLastDictKey returns for courts. Before
        /// initialization timeGrid is empty, so only courts changes and Initialize later creates
        /// the slots.
        /// </summary>
        internal void AddCourt(string name)
        {
            int courtId = Settings.GetLastDictKey<Court>(courts) + 1;
            courts.Add(courtId, new Court(courtId, name));

            foreach (KeyValuePair<int, Dictionary<int, List<TimePlace>>> d in timeGrid)
            {
                List<TimePlace> places;
                // The first court gets CourtMatchByDay slots; later ones copy the day's current
                // round count, so all courts in a day keep the same length.
                if (courts.Count == 1) //в первом корте нет раундов                
                    places = GenerateMatchList();
                else
                {
                    places = GenerateMatchList(GetDayRounds(d.Key));
                }
                d.Value.Add(courtId, places);
            }
        }
        private static List<TimePlace> GenerateMatchList(int numRounds)
        {
            List<TimePlace> places = new List<TimePlace>();
            for (int i = 0; i < numRounds; i++)
            {
                places.Add(new TimePlace());
            }
            return places;
        }


        private static List<TimePlace> GenerateMatchList()
        {
            return GenerateMatchList(Settings.Instance.CourtMatchByDay);
        }

        internal void UpdateCourt(int courtId, string name)
        {
            if (!courts.ContainsKey(courtId))
                throw new Exception("Такого корту не існує");
            if (courts.ContainsKey(courtId))
                courts[courtId].name = name;
        }

        /// <summary>
        /// Refuses while any slot of the court holds a match, then removes the court from courts
        /// and from every day's table; before initialization the check always passes.
        /// </summary>
        internal void DeleteCourt(int courtId)
        {
            if (!courts.ContainsKey(courtId))
                throw new Exception("Такого корту не існує");
            if (CheckMatchesForCourt(courtId))
                throw new Exception("Неможливо видалити корт. Для нього призначені матчі");
            if (courts.ContainsKey(courtId))
                courts.Remove(courtId);

            foreach (KeyValuePair<int, Dictionary<int, List<TimePlace>>> d in timeGrid)
            {
                if (d.Value.ContainsKey(courtId))
                    d.Value.Remove(courtId);
            }
        }

        internal void ChangeDays(DateTime startDay, DateTime endDay)
        {
            if (startDay > endDay)
                throw new Exception("Введено не вірні дати");

            // With no initialized grid to preserve, the dates go straight to Settings and a full
            // rebuild follows.
            if (!inited || days.Count == 0)
            {
                Settings.Instance.TournamentStartDate = startDay;
                Settings.Instance.TournamentEndDate = endDay;
                ReInit();
                return;
            }
            // Finds the lowest and highest existing day keys; keys may already be negative from
            // earlier changes.
            int firstPrev = 0;
            int lastPrev = 0;
            bool noPrev = true;
            List<int> dayKeys = new List<int>(days.Keys);
            dayKeys.Sort();
            foreach (int i in dayKeys)            
            {
                if (noPrev)
                {
                    firstPrev = i;
                    noPrev = false;
                }
                lastPrev = i;
            }
            if (noPrev)
            {
                inited = false;
                Settings.Instance.TournamentStartDate = startDay;
                Settings.Instance.TournamentEndDate = endDay;
                throw new Exception("Внутрішня помилка");
            }
            
            if (Settings.Instance.TournamentStartDate == startDay && Settings.Instance.TournamentEndDate == endDay)
                return;            

            //start day always in days
            try
            {
                DateTime firstDay = days[firstPrev].Date;
                DateTime lastDay = days[lastPrev].Date;

                // Positions are measured from the old ends: with keys 0 to 4 covering days D to
                // D+4, the range D+2 to D+6 gives startPos 2 and endPos 6, and D-2 to D+4 gives
                // startPos -2 and endPos 4.
                int duration = endDay.Subtract(startDay).Days;
                int startPos = startDay.Subtract(firstDay).Days + firstPrev;
                int endPos = endDay.Subtract(lastDay).Days + lastPrev;


                // Candidate days for every key in the new range, dated from the old first day;
                // only keys outside the old range are actually used.
                Dictionary<int, Day> newDays = new Dictionary<int, Day>();

                for (int i = startPos; i <= endPos; i++)
                {
                    Day d = new Day();
                    d.date = firstDay.AddHours(24 * (i - firstPrev));
                    newDays.Add(i, d);
                }

                // Every day to be dropped is checked before any is removed, so a refusal keeps all days.
                for (int i = firstPrev; i <= lastPrev; i++)
                    if ((i < startPos || i > endPos) && CheckMatchesForDay(i))
                        throw new Exception("Неможливо видалити день. Для нього призначені матчі");

                // Drops keys below startPos, such as 0 and 1 in the D+2 example; the break stops
                // early when the whole old range lies below the new one.
                for (int i = firstPrev; i < startPos; i++)
                {
                    if (i > lastPrev) // не бегать по пустым
                        break;
                    if (days.ContainsKey(i))
                        days.Remove(i);
                    if (timeGrid.ContainsKey(i))
                        timeGrid.Remove(i);
                }

                // Drops keys above endPos; starting no lower than firstPrev avoids scanning
                // nonexistent keys when the new range ends before the old one starts.
                for (int i = Math.Max(endPos + 1, firstPrev); i <= lastPrev; i++)
                {
                    if (days.ContainsKey(i))
                        days.Remove(i);
                    if (timeGrid.ContainsKey(i))
                        timeGrid.Remove(i);
                }


                // Adds keys before the old first day, such as -2 and -1 in the D-2 example, each
                // with fresh empty slots for all courts.
                for (int i = startPos; i < firstPrev; i++)
                {
                    if (i > endPos)
                        break;
                    days.Add(i, newDays[i]);
                    timeGrid.Add(i, GenerateDayTable());
                }

                // Adds keys after the old last day, or from startPos when the new range lies
                // wholly after the old one; in the D+2 example these are 5 and 6.
                for (int i = Math.Max(lastPrev + 1, startPos); i <= endPos; i++)
                {
                    days.Add(i, newDays[i]);
                    timeGrid.Add(i, GenerateDayTable());
                }
            }
            finally
            {
                /* Определяем новые границы даты турнира */
                firstPrev = 0;
                lastPrev = 0;
                noPrev = true;
                // Runs after both success and failure, so Settings is always rewritten from the
                // days actually held, even after a refused change.
                List<int> newDayKeys = new List<int>(days.Keys);
                newDayKeys.Sort();
                foreach (int i in newDayKeys)
                {
                    if (noPrev)
                    {
                        firstPrev = i;
                        noPrev = false;
                    }
                    lastPrev = i;
                }

                // An empty day set leaves the table uninitialized, and this exception replaces any
                // exception thrown in the try block.
                if (noPrev)
                {
                    inited = false;
                    throw new Exception("Внутрішня помилка");
                }
                Settings.Instance.TournamentStartDate = days[firstPrev].Date;
                Settings.Instance.TournamentEndDate = days[lastPrev].Date;
            }
        }

        /// <summary>
        /// Every court is checked before any list changes, so a refusal leaves the day untouched:
        /// shrinking 5 slots to 3 requires slots 3 and 4 to be empty on every court. Each list is
        /// then trimmed from the end or padded to exactly rounds.
        /// </summary>
        internal void SetDayRounds(int dayId, int rounds)
        {
            foreach (KeyValuePair<int, List<TimePlace>> c in timeGrid[dayId])
            {
                List<TimePlace> places = c.Value;
                for (int i = rounds; i < places.Count; i++)
                {
                    if (places[i].MatchId > 0)
                        throw new Exception("Операція неможлива");
                }
            }
            foreach (KeyValuePair<int, List<TimePlace>> c in timeGrid[dayId])
            {
                List<TimePlace> places = c.Value;

                for (int i = places.Count; i > rounds; i--)
                {
                    places.Remove(places[places.Count - 1]);
                }

                for (int i = places.Count; i < rounds; i++)
                {
                    places.Add(new TimePlace());
                }
            }
        }

        internal void SetDayFreeText(int dayId, string text)
        {
            if (!days.ContainsKey(dayId))
                throw new Exception("Такого дня не існує");
            days[dayId].freeText = text;
        }
        /// <summary>
        /// Does nothing when the court is already in the requested state. An added court gets as
        /// many slots as the day's other courts, and a removal is refused if any of its slots holds
        /// a match.
        /// </summary>
        internal void SetCourtToDay(int dayId, int courtId, bool isIn)
        {
            if (timeGrid[dayId].ContainsKey(courtId) == isIn)
                return;
            else
            {
                if (isIn)
                    timeGrid[dayId].Add(courtId, GenerateMatchList(GetDayRounds(dayId)));
                else
                {
                    foreach (TimePlace tp in timeGrid[dayId][courtId])
                    {
                        if (tp.MatchId > 0)
                            throw new Exception("Операція неможлива");
                    }
                    timeGrid[dayId].Remove(courtId);
                }
                    
            }
        }

        internal bool IsCourtInDay(int dayId, int courtId)
        {
            return (timeGrid.ContainsKey(dayId) && (timeGrid[dayId].ContainsKey(courtId)));
        }

        /// <summary>
        /// Returns the length of the first court list enumerated, relying on all courts in a day
        /// having equal counts; a day with no courts falls back to CourtMatchByDay.
        /// </summary>
        internal int GetDayRounds(int dayId)
        {
            if (!timeGrid.ContainsKey(dayId))
                throw new Exception("Такого дня не існує");
            foreach (KeyValuePair<int, List<TimePlace>> d in timeGrid[dayId])
            {
                return d.Value.Count;
            }
            return Settings.Instance.CourtMatchByDay;
        }

        internal string GetDayFreeText(int dayId)
        {
            if (!days.ContainsKey(dayId))
                throw new Exception("Такого дня не існує");
            return days[dayId].freeText;
        }

        /// <summary>
        /// Writes each day's date and courts, each court with its name and runs of announcement and
        /// match_id, in dictionary enumeration order rather than key order. Every grid key must
        /// exist in days and courts, or the lookups throw.
        /// </summary>
        internal void GenerateXml(XmlTextWriter xml)
        {
            xml.WriteStartElement("timetable");
                        
            foreach (KeyValuePair<int, Dictionary<int, List<TimePlace>>> d in timeGrid)
            {
                xml.WriteStartElement("day");
                xml.WriteElementString("date", days[d.Key].ToString());
                xml.WriteStartElement("courts");
                foreach (KeyValuePair<int, List<TimePlace>> c in d.Value)
                {
                    xml.WriteStartElement("court");
                    xml.WriteElementString("name", courts[c.Key].ToString());
                    xml.WriteStartElement("runs");
                    foreach (TimePlace r in c.Value)
                    {
                        xml.WriteStartElement("run");
                        xml.WriteElementString("announcement", r.Announcement);
                        xml.WriteElementString("match_id", r.MatchId.ToString());
                        xml.WriteEndElement();
                    }
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
                xml.WriteEndElement();
            }

            xml.WriteEndElement();
        }
    }
}
