/*
 * Builds the timetable tab from the tournament held by Singleton.Instance: one TimeTablePage per
 * day, ordered by day key, plus side lists of matches not yet placed and of referees. Rows in both
 * side lists keep an id in their Tag, and a left mouse press starts a drag carrying that id. Pages
 * report back through two events: a placement change only refills the unplaced list, while a
 * changed winner refreshes every day page, the unplaced list and the draws tab. Errors caught in
 * try blocks are shown through GenericMetod.ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Print;
using TournamentsPlanner.TimeTable;

namespace TournamentsPlanner
{
    public partial class MainForm
    {
        /// <summary>
        /// Будує заново сторінки днів (після зміни дат, кортів або властивостей дня) і списки
        /// матчів поза розкладом та суддів.
        /// </summary>
        partial void RefreshTimeTableTab()
        {
            try
            {
                // The old index is restored after the rebuild only if that many days still exist.
                int selected = timeTableDays.SelectedIndex;
                // While the Tag is set, a page skips the refresh it does on becoming visible.
                timeTableDays.Tag = true;
                // The pages are copied to a list first, so the loop does not enumerate a
                // collection that disposing may change.
                foreach (TimeTablePage page in timeTableDays.TabPages.OfType<TimeTablePage>().ToList())
                    page.Dispose();
                timeTableDays.TabPages.Clear();
                // Each page gets the day key as its id, and both of its events are handled by this
                // form.
                foreach (KeyValuePair<int, pt.Day> day in Singleton.Instance.Tournament.GetDays().OrderBy(d => d.Key))
                {
                    var page = new TimeTablePage(day.Value.ToString(), day.Key);
                    page.PageChangeEvent += TimeTablePageChange;
                    page.PageChangeMatchWinnerEvent += TimeTablePageChangeMatchWinner;
                    timeTableDays.TabPages.Add(page);
                }
                if (selected >= 0 && selected < timeTableDays.TabCount)
                    timeTableDays.SelectedIndex = selected;
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefreshTimeTableTab");
            }
            finally
            {
                // Clearing in finally means a failed rebuild does not leave pages skipping their
                // refresh.
                timeTableDays.Tag = null;
            }
            // These run outside the try; FillUnplacedMatches has its own error handling.
            FillUnplacedMatches();
            FillTimeTableReferees();
        }

        /// <summary>
        /// Матчі активних категорій, яких немає в розкладі: повні або з претендентами на обидва
        /// місця (матчі з X вже вважаються розставленими).
        /// </summary>
        private void FillUnplacedMatches()
        {
            try
            {
                unplacedMatches.Rows.Clear();
                TournamentsManager t = Singleton.Instance.Tournament;
                List<AgeCategory> categories = t.GetAgeCategories();
                // The list index doubles as the category id passed to every tournament getter.
                for (int catId = 0; catId < categories.Count; catId++)
                {
                    if (!categories[catId].IsIn)
                        continue;
                    string name = categories[catId].ToString();
                    // Qualifying matches get a " (Q)" suffix after the category name, so they can
                    // be told apart from main-draw rows.
                    AddUnplacedMatches(t.GetQualMatches(catId), name + " (Q)");
                    AddUnplacedMatches(t.GetMainMatches(catId), name);
                    // Round 17 is the consolation draw of list 7 (StartConsolationDraw).
                    foreach (int round in t.GetConsolationRounds(catId).Union(new[] { (int)Consolations.C17 }))
                        AddUnplacedMatches(t.GetConsolationMatches(catId, round), $"{name} ВТ{round}");
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "FillUnplacedMatches");
            }
        }

        private void AddUnplacedMatches(List<Match> matches, string category)
        {
            foreach (Match m in matches)
            {
                // && binds tighter than ||, so a side counts as empty only when its player and
                // both pretenders are all "". A match with no Player1 but a Pretender1stPlayer1 is
                // still listed.
                if (m.IsInTimeTable
                    || m.Player1 == "" && m.Pretender1stPlayer1 == "" && m.Pretender1stPlayer2 == ""
                    || m.Player2 == "" && m.Pretender2ndPlayer1 == "" && m.Pretender2ndPlayer2 == "")
                    continue;
                // Rows.Add returns the new row's index; the MatchId kept in Tag is cast back to
                // int when the row is dragged.
                unplacedMatches.Rows[unplacedMatches.Rows.Add(category, m.Team1, m.Team2)].Tag = m.MatchId;
            }
        }

        private void FillTimeTableReferees()
        {
            timeTableReferees.Rows.Clear();
            // The referee key goes into Tag and is sent as a string when dragged.
            foreach (KeyValuePair<int, Referee> referee in Singleton.Instance.Tournament.GetReferees())
                timeTableReferees.Rows[timeTableReferees.Rows.Add(referee.Value.ToString())].Tag = referee.Key;
        }

        /// <summary>
        /// Матч тягнуть на комірку як його номер (int).
        /// </summary>
        private void UnplacedMatchesCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells report RowIndex -1, so presses on them start no drag.
            if (e.Button != MouseButtons.Left || e.RowIndex < 0)
                return;
            try
            {
                // DoDragDrop does not return until the drop ends.
                unplacedMatches.DoDragDrop((int)unplacedMatches.Rows[e.RowIndex].Tag, DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "UnplacedMatchesCellMouseDown");
            }
        }

        /// <summary>
        /// Суддю тягнуть на матч як його номер у рядку (string).
        /// </summary>
        private void TimeTableRefereesCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0)
                return;
            try
            {
                // The string type separates referee drags from the int data sent for matches.
                timeTableReferees.DoDragDrop(timeTableReferees.Rows[e.RowIndex].Tag.ToString(), DragDropEffects.Move);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "TimeTableRefereesCellMouseDown");
            }
        }

        /// <summary>
        /// Матч поставлено в розклад або знято з нього.
        /// </summary>
        internal void TimeTablePageChange(bool action, int matchId)
        {
            // Both arguments are ignored; only the unplaced list is refilled, and the day pages
            // stay as they are.
            FillUnplacedMatches();
        }

        /// <summary>
        /// Результат з комірки змінив сітку: оновити всі дні, список матчів і сітки.
        /// </summary>
        internal void TimeTablePageChangeMatchWinner()
        {
            // Invalidate(true) also repaints the page's child controls.
            foreach (TimeTablePage page in timeTableDays.TabPages.OfType<TimeTablePage>())
            {
                page.RefreshDay();
                page.Invalidate(true);
            }
            FillUnplacedMatches();
            RefreshDrawsTab();
        }

        internal void ClearTimeTableClick(object sender, EventArgs e)
        {
            try
            {
                // The tab is rebuilt after this even if clearing fails, so it shows whatever state
                // remains.
                Singleton.Instance.Tournament.ClearTimeTable();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "ClearTimeTableClick");
            }
            RefreshTimeTableTab();
        }

        private void PrintTimeTableClick(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts from the print document's default page settings and is
                // disposed once ShowDialog returns.
                using (var form = new PrintTimeTable(timeTablePrintDocument.DefaultPageSettings))
                    form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "PrintTimeTableClick");
            }
        }
    }
}
