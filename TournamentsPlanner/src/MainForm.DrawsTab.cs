/*
 * Fills the draws tab from the tournament singleton and runs the draw, replace-player and print
 * commands from the menus. Two combo boxes pick a category and a draw code. RefreshDrawsView turns
 * that pair into a DataTable of matches, plus a group table when the groups code is chosen. The
 * _isDrawsFilling flag is raised whenever code refills the combo boxes, so their change events do
 * not rebuild the grid mid-fill; the view is then rebuilt once at the end. After a result,
 * replacement or draw, the players and timetable tabs are refreshed too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
    /// <summary>
    /// Вкладка "Сітки": матчі обраної сітки категорії по колах, результати, заміна гравця,
    /// таблиці груп; меню "Жеребкування" та друк сіток.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Коди вибору сітки поряд з раундами втішних сіток (-2, 3, 5, 7, 9, 17 ...), які
        /// обираються своїм номером.
        /// </summary>
        private const int DrawMainCode = 0, DrawQualCode = 1, DrawGroupsCode = 2;

        /// <summary>
        /// Списки вибору заповнюються кодом: їх події тоді не перечитують вигляд.
        /// </summary>
        private bool _isDrawsFilling;

        /// <summary>
        /// Обрана категорія: її індекс у GetAgeCategories(), -1 коли нічого не обрано.
        /// </summary>
        internal int DrawsCategoryId
        {
            // The index is looked up in the full GetAgeCategories list, not in the combo box,
            // which holds only the active categories.
            get
            {
                // The category is compared to the selected item with ==, which is reference
                // equality against an object, so only the same instance matches; a category not in
                // the list also yields -1.
                return drawsCategory.SelectedItem == null ? -1
                    : Singleton.Instance.Tournament.GetAgeCategories().FindIndex(a => a == drawsCategory.SelectedItem);
            }
        }

        /// <summary>
        /// Null when the draw list is empty or nothing is chosen; otherwise the code stored in the
        /// chosen ComboItem, such as 0 for the main draw.
        /// </summary>
        private int? DrawsDrawCode
        {
            get { return drawsDraw.SelectedItem == null ? (int?)null : ((Print.ComboItem)drawsDraw.SelectedItem).ToInt(); }
        }

        partial void RefreshDrawsTab()
        {
            // The current choices are read before the lists are cleared, because clearing drops
            // the selection.
            int catId = DrawsCategoryId;
            int? draw = DrawsDrawCode;
            _isDrawsFilling = true;
            try
            {
                // The category is restored by its index in the full list, which is what
                // DrawsCategoryId returns.
                var categories = Singleton.Instance.Tournament.GetAgeCategories();
                drawsCategory.Items.Clear();
                foreach (var category in Singleton.Instance.Tournament.GetActiveAgeCategories())
                {
                    drawsCategory.Items.Add(category);
                    if (categories.IndexOf(category) == catId)
                        drawsCategory.SelectedItem = category;
                }
                // If the previous category is no longer active, or nothing was chosen, the first
                // active category is picked.
                if (drawsCategory.SelectedIndex < 0 && drawsCategory.Items.Count > 0)
                    drawsCategory.SelectedIndex = 0;
                // Rebuilds the draw list for the chosen category and re-selects the previous draw
                // code if that category still offers it.
                FillDrawsList(draw);
            }
            catch (Exception ex)
            {
                // An error is only reported; the finally block still clears the flag, so later
                // user selections refresh the view again.
                GenericMetod.ErrorMessage(ex.Message, "RefreshDrawsTab");
            }
            finally
            {
                _isDrawsFilling = false;
            }
            // Runs after the flag is cleared, so the grid is rebuilt exactly once, even when
            // filling failed.
            RefreshDrawsView();
        }

        /// <summary>
        /// Сітки категорії: основна, кваліфікація, втішні раунди, групи; обирається draw, якщо є.
        /// </summary>
        private void FillDrawsList(int? draw)
        {
            // With no category the list stays empty, so DrawsDrawCode becomes null and the view
            // shows no matches.
            drawsDraw.Items.Clear();
            int catId = DrawsCategoryId;
            if (catId < 0)
                return;
            drawsDraw.Items.Add(new Print.ComboItem(Resources.String_Draw_Main, DrawMainCode));
            drawsDraw.Items.Add(new Print.ComboItem(Resources.String_Draw_Qual, DrawQualCode));
            // Each consolation round is listed under its own round number as the code. The round
            // equal to Consolations.Alternative gets its own label instead of the numbered text.
            foreach (int round in Singleton.Instance.Tournament.GetConsolationRounds(catId))
                drawsDraw.Items.Add(new Print.ComboItem(round == (int)Consolations.Alternative
                    ? Resources.String_Draw_Plus2
                    : string.Format(Resources.NetsNew_ConsolationDraw, round), round));
            // The groups entry is offered only when the category is played in groups.
            if (Singleton.Instance.Tournament.IsGroup(catId))
                drawsDraw.Items.Add(new Print.ComboItem("Групи", DrawGroupsCode));
            // Selecting index 0 falls back to the main draw. When draw is null, no item matches in
            // the loop below, because comparing an int with a null int? is false.
            drawsDraw.SelectedIndex = 0;
            foreach (Print.ComboItem item in drawsDraw.Items)
                if (item.ToInt() == draw)
                    drawsDraw.SelectedItem = item;
        }

        /// <summary>
        /// Кола обраної сітки; для груп - груповий етап, перше коло GetMainLegs.
        /// </summary>
        private List<Leg> GetDrawsLegs(int catId, int draw)
        {
            // Codes 0, 1 and 2 are handled first; any other value is passed on as a consolation
            // round number.
            var t = Singleton.Instance.Tournament;
            switch (draw)
            {
                case DrawMainCode:
                    return t.GetMainLegs(catId);
                case DrawQualCode:
                    return t.GetQualLegs(catId);
                case DrawGroupsCode:
                    // Only the first main leg, the group stage, is taken. If the main draw has no
                    // legs, GetRange throws, and RefreshDrawsView reports the error.
                    return t.GetMainLegs(catId).GetRange(0, 1);
                default:
                    return t.GetConsolationLegs(catId, draw);
            }
        }

        /// <summary>
        /// Стовпець з матчем прихований; Mono відновлює стовпці, коли вкладка з'являється.
        /// </summary>
        private void DrawsMatchesBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // The name must match the first column built in RefreshDrawsView.
            drawsMatches.Columns["Матч"].Visible = false;
        }

        /// <summary>
        /// Перечитати матчі обраної сітки (та таблиці груп), зберігши обраний рядок.
        /// </summary>
        private void RefreshDrawsView()
        {
            try
            {
                int catId = DrawsCategoryId;
                int? draw = DrawsDrawCode;
                var table = new DataTable();
                // The Match object itself rides in the row, so CurrentDrawsMatch and the
                // double-click handler can read it back from the bound row.
                table.Columns.Add("Матч", typeof(Match));
                table.Columns.Add("Коло", typeof(string));
                table.Columns.Add("Гравець 1", typeof(string));
                table.Columns.Add("Гравець 2", typeof(string));
                table.Columns.Add("Рахунок", typeof(string));
                table.Columns.Add("Переможець", typeof(string));
                // One row per match, leg by leg. The winner holds a player's pass and is shown as
                // that side's team text. For example, a winner equal to Player2 shows Team2, an
                // empty winner stays blank, and any other value is shown as it is.
                if (catId >= 0 && draw != null)
                    foreach (var leg in GetDrawsLegs(catId, draw.Value))
                        foreach (var m in leg.GetAllMatches())
                            table.Rows.Add(m, leg.ToString(), m.Team1, m.Team2, m.ResultString(),
                                m.Winner == "" ? "" : m.Winner == m.Player1 ? m.Team1 : m.Winner == m.Player2 ? m.Team2 : m.Winner);

                // The current row and scroll position are saved before rebinding, because setting
                // DataSource resets both.
                int row = drawsMatches.CurrentCell == null ? -1 : drawsMatches.CurrentCell.RowIndex;
                int firstRow = drawsMatches.FirstDisplayedScrollingRowIndex;
                drawsMatches.DataSource = table;
                // The position is restored only if that row still exists in the new table; a
                // refresh that shrinks the table leaves the grid at its default position.
                if (drawsMatches.Visible && row >= 0 && row < table.Rows.Count)
                {
                    // The visible "Коло" column is used, because the hidden match column cannot
                    // hold the current cell.
                    drawsMatches.CurrentCell = drawsMatches.Rows[row].Cells["Коло"];
                    if (firstRow >= 0 && firstRow < table.Rows.Count)
                        drawsMatches.FirstDisplayedScrollingRowIndex = firstRow;
                }

                // A null draw code is never equal to the groups code, so the group grid stays
                // hidden when no draw is chosen.
                bool isGroups = draw == DrawGroupsCode;
                drawsGroups.Visible = isGroups;
                drawsGroups.DataSource = isGroups ? GetGroupsTable(catId) : null;
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefreshDrawsView");
            }
        }

        /// <summary>
        /// Таблиці груп одна під одною: гравець, його результати проти кожного (1 - виграв,
        /// 0 - програв), очки та місце.
        /// </summary>
        private DataTable GetGroupsTable(int catId)
        {
            var t = Singleton.Instance.Tournament;
            var groups = new List<Group>();
            // The width is the largest group. For groups of 4 and 3 players, columns "1" to "4"
            // are made, and the rows of the 3-player group leave column "4" empty.
            int size = 0;
            for (int i = 0; i < t.GetGroupsNum(catId); i++)
            {
                // groups[i] is the group just added, because groups are added in index order.
                groups.Add(t.GetGroup(catId, i));
                size = Math.Max(size, groups[i].NumPlayers);
            }
            var table = new DataTable();
            table.Columns.Add("Група", typeof(string));
            table.Columns.Add("Гравець", typeof(string));
            for (int k = 1; k <= size; k++)
                table.Columns.Add(k.ToString(), typeof(string));
            table.Columns.Add("Очки", typeof(int));
            table.Columns.Add("Місце", typeof(int));
            foreach (var group in groups)
                for (int j = 0; j < group.NumPlayers; j++)
                {
                    var row = table.NewRow();
                    // An empty pass, or a pass with no player found, is shown as the raw pass
                    // after the position number.
                    var pass = group.GetBasePass(j);
                    var player = pass == "" ? null : t.GetPlayerByPass(catId, pass);
                    row["Група"] = group.ToString();
                    row["Гравець"] = (j + 1) + ". " + (player == null ? pass : player.ToString());
                    for (int k = 0; k < group.NumPlayers; k++)
                        row[(k + 1).ToString()] = k == j ? "—" : group.GetGroupCell(j, k).Point;
                    row["Очки"] = group.GetPointPlace(j).Point;
                    row["Місце"] = group.GetPointPlace(j).Place;
                    table.Rows.Add(row);
                }
            return table;
        }

        /// <summary>
        /// Матч поточного рядка сітки або null.
        /// </summary>
        internal Match CurrentDrawsMatch
        {
            get
            {
                // Relies on DataSource being the DataTable set in RefreshDrawsView, whose rows are
                // exposed as DataRowView.
                var row = drawsMatches.CurrentRow;
                return row == null ? null : (Match)((DataRowView)row.DataBoundItem)["Матч"];
            }
        }

        private void DrawsCategorySelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while RefreshDrawsTab is refilling; otherwise the flag is raised so that
            // FillDrawsList's selection does not trigger a second refresh through
            // DrawsDrawSelectedIndexChanged.
            if (_isDrawsFilling)
                return;
            _isDrawsFilling = true;
            try
            {
                // Null means the new category opens on its main draw.
                FillDrawsList(null);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "DrawsCategorySelectedIndexChanged");
            }
            finally
            {
                _isDrawsFilling = false;
            }
            RefreshDrawsView();
        }

        private void DrawsDrawSelectedIndexChanged(object sender, EventArgs e)
        {
            // During a code refill the caller refreshes once afterwards.
            if (!_isDrawsFilling)
                RefreshDrawsView();
        }

        /// <summary>
        /// Результат матчу (діалог MatchResult); переможці переходять далі.
        /// </summary>
        private void DrawsMatchesCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the column header was double-clicked.
            if (e.RowIndex < 0)
                return;
            try
            {
                var match = (Match)((DataRowView)drawsMatches.Rows[e.RowIndex].DataBoundItem)["Матч"];
                // The last argument is true for every draw except qualification, including when no
                // draw is chosen. The views refresh only when the dialog returns OK.
                if (Singleton.Instance.SetResultToMatch(match, DrawsCategoryId, DrawsDrawCode != DrawQualCode) == DialogResult.OK)
                {
                    RefreshDrawsView();
                    RefreshTimeTableTab();
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "DrawsMatchesCellDoubleClick");
            }
        }

        /// <summary>
        /// Права кнопка обирає рядок, до якого відкривається контекстне меню.
        /// </summary>
        private void DrawsMatchesCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Column 0 is the hidden match column and -1 is the row header; neither can hold the
            // current cell, so column 1 is used. The menu and ReplacePlayerClick then act on the
            // clicked row.
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                drawsMatches.CurrentCell = drawsMatches.Rows[e.RowIndex].Cells[e.ColumnIndex > 0 ? e.ColumnIndex : 1];
        }

        /// <summary>
        /// Заміна можлива в основній сітці та в групах: пункти меню - два гравці матчу.
        /// </summary>
        private void DrawsMatchMenuOpening(object sender, CancelEventArgs e)
        {
            var match = CurrentDrawsMatch;
            // Cancelling stops the menu from opening at all for qualification, consolation draws
            // or an empty grid.
            if (match == null || (DrawsDrawCode != DrawMainCode && DrawsDrawCode != DrawGroupsCode))
            {
                e.Cancel = true;
                return;
            }
            drawsReplace1Item.Text = match.Team1;
            // A slot with an empty pass has no player to replace, so its item is disabled.
            drawsReplace1Item.Enabled = match.Player1 != "";
            drawsReplace2Item.Text = match.Team2;
            drawsReplace2Item.Enabled = match.Player2 != "";
        }

        /// <summary>
        /// Both replace items share this handler; the Tag set in the designer, 1 or 2, picks the
        /// player slot.
        /// </summary>
        private void ReplacePlayerClick(object sender, EventArgs e)
        {
            try
            {
                // The dialog is null when there is no match or category, or the slot is empty. A
                // using on null skips Dispose, and the null check skips ShowDialog.
                using (var dialog = NewReplacePlayerDialog((int)((ToolStripItem)sender).Tag))
                {
                    if (dialog != null && dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        RefreshDrawsView();
                        RefreshPlayersTab();
                        RefreshTimeTableTab();
                    }
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "ReplacePlayerClick");
            }
        }

        /// <summary>
        /// Діалог заміни гравця place (1 чи 2) поточного матчу гравцем зі списку очікування.
        /// Матч групи передається номером 0: так Tournament.ReplacePlayer шукає гравця в групах.
        /// </summary>
        internal ReplacePlayerInNets NewReplacePlayerDialog(int place)
        {
            var t = Singleton.Instance.Tournament;
            var match = CurrentDrawsMatch;
            int catId = DrawsCategoryId;
            if (match == null || catId < 0)
                return null;
            // A place other than MatchPlayers.Player1 takes the second player.
            var pass = place == (int)MatchPlayers.Player1 ? match.Player1 : match.Player2;
            if (pass == "")
                return null;
            // A match counts as a group match only if the category has groups and the match is in
            // the first main leg, the same leg GetDrawsLegs shows for groups.
            bool isGroupMatch = t.IsGroup(catId) && t.GetMainLegs(catId)[0].GetAllMatches().Contains(match);
            // The last argument is true when the category's IsSingle is false.
            return new ReplacePlayerInNets(catId, isGroupMatch ? 0 : match.MatchId, pass, !t.GetAgeCategory(catId).IsSingle);
        }

        #region Меню "Жеребкування" та "Друк"

        /// <summary>
        /// Категорія вкладки "Сітки", для якої проводиться жеребкування.
        /// </summary>
        private int CheckedDrawsCategory()
        {
            int catId = DrawsCategoryId;
            // The exception is caught by each menu handler and shown through ErrorMessage under
            // that handler's name.
            if (catId < 0)
                throw new Exception("Оберіть категорію на вкладці \"Сітки\"");
            return catId;
        }

        private void DrawQualClick(object sender, EventArgs e)
        {
            OpenDrawForm((int)Lists.Qual, "DrawQualClick");
        }

        private void DrawMainClick(object sender, EventArgs e)
        {
            OpenDrawForm((int)Lists.Main, "DrawMainClick");
        }

        private void DrawConsolationClick(object sender, EventArgs e)
        {
            OpenDrawForm((int)Lists.Consolation, "DrawConsolationClick");
        }

        /// <summary>
        /// Форма Draw для списку list (2, 1 чи 7) обраної категорії, після перевірки дозволу.
        /// </summary>
        private void OpenDrawForm(int list, string handlerName)
        {
            try
            {
                // The permission check comes first, so a refused draw fails before a category is
                // required.
                Singleton.Instance.Tournament.CheckDrawingPermission();
                int catId = CheckedDrawsCategory();
                // The entry count is the number of players in that list for the category, handed
                // to the Draw form.
                int entries = Singleton.Instance.Tournament.GetPlayersFromTournament(catId, list).Count;
                using (var draw = new Draw(catId, entries, list))
                {
                    // The consolation draw is made in the constructor, with nothing to ask.
                    if (list != (int)Lists.Consolation)
                    {
                        draw.Text += " - " + drawsCategory.SelectedItem;
                        draw.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, handlerName);
            }
            // Runs outside the try, so the tabs are refreshed even after an error or a cancelled
            // dialog.
            AfterDraw();
        }

        private void Draw2ndStageClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.CheckDrawingPermission();
                int catId = CheckedDrawsCategory();
                // The second stage is allowed only for a group category that also has a second
                // stage.
                if (!Singleton.Instance.Tournament.IsGroup(catId) || !Singleton.Instance.Tournament.Is2ndStage(catId))
                    throw new Exception("Другий етап непередбачено");
                using (var form = new AddPlayersTo2NdStage(catId))
                    form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "Draw2ndStageClick");
            }
            AfterDraw();
        }

        private void AfterDraw()
        {
            // Shows the draws tab. The refresh keeps the chosen category and draw where they still
            // exist.
            tabControl.SelectedTab = drawsPage;
            RefreshDrawsTab();
            RefreshPlayersTab();
            RefreshTimeTableTab();
        }

        private void DrawsHistoryClick(object sender, EventArgs e)
        {
            try
            {
                // Opens modally; nothing is refreshed afterwards.
                using (var form = new DrawsHistory())
                    form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "DrawsHistoryClick");
            }
        }

        private void PrintNetsClick(object sender, EventArgs e)
        {
            try
            {
                // Opens modally, with no category check; nothing is refreshed afterwards.
                using (var form = new Print.PrintNets())
                    form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "PrintNetsClick");
            }
        }

        #endregion
    }
}
