/*
 * Shows the tournament held in Singleton.Instance.Tournament on the tournament tab and writes the
 * user's edits back into that model. RefreshTournamentTab fills each section in turn (details,
 * category rows and settings, referees, courts, report texts, fouls) while
 * _tournamentTabRefreshing is set. Handlers that check the flag return instead of writing a
 * half-filled form back. Each click handler calls model methods inside try/catch and shows any
 * exception through GenericMetod.ErrorMessage. It then rereads the affected list, and where other
 * tabs depend on the change it refreshes the timetable, players or draws tab. Category settings
 * are addressed by the selected index of categorySettingsChoice, used as the position in
 * GetAgeCategories().
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Print;

namespace TournamentsPlanner
{
    /// <summary>
    /// Вкладка "Турнір": реквізити, категорії, судді, корти, звіти.
    /// Ідентифікатор категорії - її індекс у GetAgeCategories().
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Поки вкладка зчитується з моделі, обробники змін нічого не записують.
        /// </summary>
        private bool _tournamentTabRefreshing;

        /// <summary>
        /// Any exception stops the filling at the failing section; the sections after it keep their
        /// previous contents and the message is shown.
        /// </summary>
        partial void RefreshTournamentTab()
        {
            var t = Singleton.Instance.Tournament;
            // Assigning Text, Value, Checked and SelectedIndex below raises the controls' change
            // events, so the flag must be set before the first assignment.
            _tournamentTabRefreshing = true;
            try
            {
                infoName.Text = t.GetTournamentName();
                infoCity.Text = t.GetTournamentCity();
                var dates = t.GetTournamentDates();
                // An unset date such as DateTime.MinValue is below the picker's minimum, and
                // assigning it would throw; today's date is shown instead. Only the lower bound is
                // checked.
                infoStart.Value = dates[0] < DateTimePicker.MinimumDateTime ? DateTime.Today : dates[0];
                infoEnd.Value = dates[1] < DateTimePicker.MinimumDateTime ? DateTime.Today : dates[1];
                infoKey.Text = t.GetTournamentKey();
                ShowValidity();

                BuildCategoryRows();
                // Clearing Items resets SelectedIndex to -1, so the old index is kept first.
                int selected = categorySettingsChoice.SelectedIndex;
                categorySettingsChoice.Items.Clear();
                categorySettingsChoice.Items.AddRange(t.GetAgeCategories().ToArray());
                // Keeps the same category selected across refreshes: with index 3 and five
                // categories it stays 3; if the list shrank to two, it falls back to 0.
                categorySettingsChoice.SelectedIndex = selected >= 0 && selected < categorySettingsChoice.Items.Count ? selected : 0;
                ShowCategory();

                RefreshRefereeList();
                RefreshCourtList();

                reportViolation.Text = t.ReportViolation;
                reportHardViolation.Text = t.ReportHardViolation;
                reportMainReferee.Text = t.ReportMainReferee;
                reportDirector.Text = t.ReportDirector;
                // A null sponsor list shows as an empty box.
                sponsorsText.Lines = (t.Sponsor ?? new List<string>()).ToArray();
                ballSponsorImage.Text = t.BallSponsorImage;
                // Called directly with a null sender so the player list is filled before the user
                // first opens it.
                FoulPlayerDropDown(null, EventArgs.Empty);
                RefreshFoulList();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefreshTournamentTab");
            }
            finally
            {
                // Clearing the flag in finally keeps a failed refresh from leaving the change
                // handlers permanently silenced.
                _tournamentTabRefreshing = false;
            }
        }

        #region Реквізити

        private void ShowValidity()
        {
            // The label only reflects the model's own check; nothing on this tab blocks saving an
            // unregistered tournament.
            bool isValid = Singleton.Instance.Tournament.IsValidTournament();
            infoValid.Text = isValid
                ? "Турнір зареєстрований"
                : "Турнір не зареєстрований: перевірте назву, місто, дати та ключ";
            infoValid.ForeColor = isValid ? Color.DarkGreen : Color.DarkRed;
        }

        /// <summary>
        /// Записати реквізити; дні розкладу йдуть за датами.
        /// </summary>
        internal void InfoSaveClick(object sender, EventArgs e)
        {
            try
            {
                // .Date drops the time part the pickers may carry.
                Singleton.Instance.Tournament.SetTournamentInfo(infoName.Text, infoCity.Text,
                    infoStart.Value.Date, infoEnd.Value.Date, infoKey.Text);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "InfoSaveClick");
                // After a rejected save, the fields are reloaded from the model so they show what
                // it kept, not the rejected input.
                RefreshTournamentTab();
            }
            // Validity and the timetable are refreshed whether or not the save succeeded.
            ShowValidity();
            RefreshTimeTableTab();
        }

        #endregion

        #region Категорії

        /// <summary>
        /// Рядок на кожну категорію: участь і важливість пишуть у саму категорію.
        /// </summary>
        private void BuildCategoryRows()
        {
            // Layout is suspended so that adding two controls per category does not re-lay out the
            // panel each time.
            categoriesPanel.SuspendLayout();
            // Disposing a control removes it from the panel's Controls, so index 0 is taken until
            // the collection is empty.
            while (categoriesPanel.Controls.Count > 0)
                categoriesPanel.Controls[0].Dispose();
            // With auto-scroll, Location is relative to the scrolled view; resetting the scroll
            // makes the row coordinates below start from the top.
            categoriesPanel.AutoScrollPosition = new Point(0, 0);
            var categories = Singleton.Instance.Tournament.GetAgeCategories();
            for (int i = 0; i < categories.Count; i++)
            {
                var isIn = new AgeCategoryCheckBox();
                // Rows are 26 pixels apart, so for i = 2 the check box sits at y = 56 and the
                // combo box at y = 55.
                isIn.Location = new Point(6, 4 + i * 26);
                isIn.Name = "categoryIn" + i;
                isIn.Size = new Size(150, 20);
                isIn.Text = categories[i].ToString();
                isIn.AgeCat = categories[i];
                // Only the check box gets a handler here; the combo box is tied to its category
                // through AgeCat alone.
                isIn.CheckedChanged += new EventHandler(CategoryCheckedChanged);
                var importance = new AgeCategoryComboBox();
                importance.Location = new Point(160, 3 + i * 26);
                importance.Name = "categoryImportance" + i;
                importance.Size = new Size(50, 21);
                importance.AgeCat = categories[i];
                categoriesPanel.Controls.Add(isIn);
                categoriesPanel.Controls.Add(importance);
            }
            categoriesPanel.ResumeLayout();
        }

        /// <summary>
        /// Категорію ввімкнено або вимкнено: інші вкладки оновлюють вибір категорій.
        /// </summary>
        internal void CategoryCheckedChanged(object sender, EventArgs e)
        {
            // Events raised while the tab is being filled must not move the selection or refresh
            // other tabs.
            if (_tournamentTabRefreshing)
                return;
            var box = (AgeCategoryCheckBox)sender;
            // Checking a category selects it in the settings chooser so its settings can be edited
            // next; unchecking leaves the selection unchanged.
            if (box.Checked)
                categorySettingsChoice.SelectedIndex = Singleton.Instance.Tournament.GetAgeCategories().IndexOf(box.AgeCat);
            // Players and draws tabs reread so their category choices follow the change.
            RefreshPlayersTab();
            RefreshDrawsTab();
        }

        /// <summary>
        /// No refresh guard is needed because ShowCategory only reads the model.
        /// </summary>
        internal void CategorySettingsChoiceChanged(object sender, EventArgs e)
        {
            ShowCategory();
        }

        /// <summary>
        /// Показати розміри сіток і правила вибраної категорії, як їх зберігає модель.
        /// </summary>
        private void ShowCategory()
        {
            int catId = categorySettingsChoice.SelectedIndex;
            // -1 means nothing is selected, and there is nothing to show.
            if (catId < 0)
                return;
            try
            {
                var t = Singleton.Instance.Tournament;
                // Numeric boxes throw if a model value is outside their Minimum/Maximum; the catch
                // then leaves the remaining fields unchanged.
                categoryMainSize.Value = t.GetTournamentMainDrawSize(catId);
                categoryQualSize.Value = t.GetTournamentQualDrawSize(catId);
                categoryQualWin.Value = t.GetTournamentQualWinSize(catId);
                int round = t.GetTournamentMaxConsolationRound(catId);
                // If no item's ToInt equals the stored round, FirstOrDefault gives null and the
                // combo box shows no selection.
                categoryConsolation.SelectedItem = categoryConsolation.Items.Cast<ComboItem>().FirstOrDefault(c => c.ToInt() == round);
                categoryShortSets.Checked = t.IsShortSets(catId);
                categoryLongTieBreak.Checked = t.IsLongTieBreak(catId);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "ShowCategory");
            }
        }

        /// <summary>
        /// Записати розміри сіток і правила вибраної категорії; показати, що прийняла модель.
        /// </summary>
        internal void CategoryApplyClick(object sender, EventArgs e)
        {
            int catId = categorySettingsChoice.SelectedIndex;
            if (catId < 0)
                return;
            try
            {
                var t = Singleton.Instance.Tournament;
                // Each setter runs separately, so if one throws, earlier ones stay applied and
                // later ones are skipped. For the qualifier count passed next: qual size 16 and
                // win 0 give Max(0, Min(16, 1)) = 1; qual size 0 and win 0 give 0.
                t.SetTournamentMainDrawSize(catId, (int)categoryMainSize.Value);
                // A qualifying draw needs at least one qualifier; the model never ends on 0.
                t.SetTournamentQualDrawSize(catId, (int)categoryQualSize.Value, (int)Math.Max(categoryQualWin.Value, Math.Min(categoryQualSize.Value, 1)));
                var round = categoryConsolation.SelectedItem as ComboItem;
                // No selected item is sent as round 0.
                t.SetTournamentMaxConsolationRound(catId, round == null ? 0 : round.ToInt());
                t.SetShortSets(catId, categoryShortSets.Checked);
                t.SetLongTieBreak(catId, categoryLongTieBreak.Checked);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "CategoryApplyClick");
            }
            // Rereading after the attempt shows the values the model accepted, which may differ
            // from what was entered.
            ShowCategory();
        }

        #endregion

        #region Судді

        /// <summary>
        /// Each item pairs the referee's text with its key from GetReferees, which the handlers
        /// below read back through ToInt.
        /// </summary>
        private void RefreshRefereeList()
        {
            var t = Singleton.Instance.Tournament;
            refereeEditList.Items.Clear();
            foreach (var pair in t.GetReferees())
                refereeEditList.Items.Add(new ComboItem(pair.Value.ToString(), pair.Key));
            var main = t.GetMainReferee();
            // With no main referee, only the prefix is shown.
            refereeMainLabel.Text = "Головний суддя: " + (main == null ? "" : main.ToString());
        }

        /// <summary>
        /// Вибраний суддя або -1 (тоді показано помилку).
        /// </summary>
        private int SelectedRefereeId(string handlerName)
        {
            var item = refereeEditList.SelectedItem as ComboItem;
            if (item == null)
                GenericMetod.ErrorMessage("Виберіть суддю у списку", handlerName);
            // Callers treat a negative result as "stop"; the message has already been shown here.
            return item == null ? -1 : item.ToInt();
        }

        internal void RefereeEditListChanged(object sender, EventArgs e)
        {
            var item = refereeEditList.SelectedItem as ComboItem;
            // The list fires this with no selection after it is cleared on refresh.
            if (item == null)
                return;
            // Copies the selected referee into the edit fields so Update starts from the stored
            // names.
            var referee = Singleton.Instance.Tournament.GetReferee(item.ToInt());
            refereeLastName.Text = referee.LastName;
            refereeFirstName.Text = referee.FirstName;
        }

        internal void RefereeAddClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.AddReferee(refereeLastName.Text, refereeFirstName.Text);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefereeAddClick");
            }
            // The list and timetable are reread even after a failed add, so the form always
            // matches the model.
            RefreshRefereeList();
            RefreshTimeTableTab();
        }

        internal void RefereeUpdateClick(object sender, EventArgs e)
        {
            int refId = SelectedRefereeId("RefereeUpdateClick");
            if (refId < 0)
                return;
            try
            {
                Singleton.Instance.Tournament.UpdateReferee(refId, refereeLastName.Text, refereeFirstName.Text);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefereeUpdateClick");
            }
            RefreshRefereeList();
            RefreshTimeTableTab();
        }

        /// <summary>
        /// Суддю, якому призначені матчі, не видаляють.
        /// </summary>
        internal void RefereeDeleteClick(object sender, EventArgs e)
        {
            int refId = SelectedRefereeId("RefereeDeleteClick");
            if (refId < 0)
                return;
            try
            {
                // The check runs first; if it throws, DeleteReferee is never reached and the
                // message is shown.
                Singleton.Instance.Tournament.CheckForDeleteReferee(refId);
                Singleton.Instance.Tournament.DeleteReferee(refId);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefereeDeleteClick");
            }
            RefreshRefereeList();
            RefreshTimeTableTab();
        }

        /// <summary>
        /// Головний суддя - прізвище та ім'я з полів введення.
        /// </summary>
        internal void RefereeMainClick(object sender, EventArgs e)
        {
            try
            {
                // The main referee is set from the name fields, not from the selected list item.
                Singleton.Instance.Tournament.SetMainReferee(refereeLastName.Text, refereeFirstName.Text);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefereeMainClick");
            }
            RefreshRefereeList();
            RefreshTimeTableTab();
        }

        #endregion

        #region Корти

        private void RefreshCourtList()
        {
            courtEditList.Items.Clear();
            // Items pair the court's text with its key from GetCourts, read back by
            // SelectedCourtId.
            foreach (var pair in Singleton.Instance.Tournament.GetCourts())
                courtEditList.Items.Add(new ComboItem(pair.Value.ToString(), pair.Key));
        }

        /// <summary>
        /// Вибраний корт або -1 (тоді показано помилку).
        /// </summary>
        private int SelectedCourtId(string handlerName)
        {
            var item = courtEditList.SelectedItem as ComboItem;
            if (item == null)
                GenericMetod.ErrorMessage("Виберіть корт у списку", handlerName);
            return item == null ? -1 : item.ToInt();
        }

        internal void CourtEditListChanged(object sender, EventArgs e)
        {
            var item = courtEditList.SelectedItem as ComboItem;
            if (item != null)
                courtName.Text = item.ToString();
        }

        internal void CourtAddClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.AddCourt(courtName.Text);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "CourtAddClick");
            }
            // Court list and timetable are reread after every attempt, successful or not.
            RefreshCourtList();
            RefreshTimeTableTab();
        }

        internal void CourtUpdateClick(object sender, EventArgs e)
        {
            int courtId = SelectedCourtId("CourtUpdateClick");
            if (courtId < 0)
                return;
            try
            {
                // The court is renamed by key, so its place in the timetable is kept.
                Singleton.Instance.Tournament.UpdateCourt(courtId, courtName.Text);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "CourtUpdateClick");
            }
            RefreshCourtList();
            RefreshTimeTableTab();
        }

        /// <summary>
        /// Корт, на якому стоять матчі розкладу, не видаляють.
        /// </summary>
        internal void CourtDeleteClick(object sender, EventArgs e)
        {
            int courtId = SelectedCourtId("CourtDeleteClick");
            if (courtId < 0)
                return;
            try
            {
                // DeleteCourt refuses a court while CheckMatchesForCourt finds matches on it.
                Singleton.Instance.Tournament.DeleteCourt(courtId);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "CourtDeleteClick");
            }
            // A refused delete leaves the court in the reread list.
            RefreshCourtList();
            RefreshTimeTableTab();
        }

        #endregion

        #region Звіти

        /// <summary>
        /// Тексти звітів, спонсори (по одному в рядку) і зображення спонсора м'ячів пишуться в
        /// модель при кожній зміні.
        /// </summary>
        internal void ReportsTextChanged(object sender, EventArgs e)
        {
            // Filling the boxes during refresh would otherwise write each partly filled state into
            // the model.
            if (_tournamentTabRefreshing)
                return;
            // Every field is written on any change, so one handler can serve all the report boxes.
            var t = Singleton.Instance.Tournament;
            t.ReportViolation = reportViolation.Text;
            t.ReportHardViolation = reportHardViolation.Text;
            t.ReportMainReferee = reportMainReferee.Text;
            t.ReportDirector = reportDirector.Text;
            // Blank and whitespace-only lines are dropped: lines "A", "", "  ", "B" are stored as
            // [A, B].
            t.Sponsor = sponsorsText.Lines.Where(s => s.Trim() != "").ToList();
            t.BallSponsorImage = ballSponsorImage.Text;
        }

        /// <summary>
        /// Гравці всіх заявок: список оновлюється при кожному розкритті.
        /// </summary>
        internal void FoulPlayerDropDown(object sender, EventArgs e)
        {
            // The selection is kept before Clear and restored by BasePass rather than by
            // reference; if no player matches, nothing is selected.
            var selected = foulPlayer.SelectedItem as PlayerExt;
            foulPlayer.Items.Clear();
            foreach (var player in Singleton.Instance.Tournament.GetAllPlayers())
            {
                foulPlayer.Items.Add(player);
                if (selected != null && player.BasePass == selected.BasePass)
                    foulPlayer.SelectedItem = player;
            }
        }

        private void RefreshFoulList()
        {
            var t = Singleton.Instance.Tournament;
            // Players are fetched once and reused for every lookup in the loop.
            var players = t.GetAllPlayers();
            foulList.Items.Clear();
            foreach (var pair in t.FoulsReport)
            {
                // Fouls are keyed by BasePass; a key with no matching player is shown as the raw
                // key.
                var player = players.Find(p => p.BasePass == pair.Key);
                foreach (var foul in pair.Value)
                    foulList.Items.Add((player == null ? pair.Key : player.ToString()) + ": " + foul);
            }
        }

        internal void FoulAddClick(object sender, EventArgs e)
        {
            var player = foulPlayer.SelectedItem as PlayerExt;
            if (player == null)
            {
                GenericMetod.ErrorMessage("Виберіть гравця", "FoulAddClick");
                return;
            }
            try
            {
                Singleton.Instance.Tournament.AddFoulReport(player.BasePass, foulText.Text);
                // The text is cleared only after a successful add, so rejected text stays for
                // correction.
                foulText.Clear();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "FoulAddClick");
            }
            // The list is reread after every attempt, so it shows only what the model holds.
            RefreshFoulList();
        }

        internal void FoulClearClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.ClearFoulReport();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "FoulClearClick");
            }
            // Rereading shows whatever the model still holds, even if clearing failed.
            RefreshFoulList();
        }

        #endregion
    }
}
