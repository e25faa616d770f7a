/*
 * The players tab links the player base, shown on the left, to the entries of one category and
 * list chosen in two combo boxes. SelectedCategoryId and SelectedList read those boxes on every
 * call, so adding, each context-menu action, seeding and printing all act on whatever category and
 * list are shown at that moment. Players come from the base by double click, Enter or drag and
 * drop; in a pair category a first pass waits in _pairPasses until a second one arrives. Entry
 * changes go through the tournament via Singleton.Instance, report failures through
 * GenericMetod.ErrorMessage and then reread the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Print;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
    /// <summary>
    /// Вкладка "Гравці": база гравців і заявки категорій (списки, пари, посів, друк списку).
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Списки заявок категорії, як їх показують вибір списку та контекстне меню.
        /// </summary>
        private static readonly ComboItem[] EntryLists =
        {
            new ComboItem("Основна сітка", (int)Lists.Main),
            new ComboItem("Кваліфікація", (int)Lists.Qual),
            new ComboItem("Список очікування", (int)Lists.Waiting),
            new ComboItem("Втішний турнір", (int)Lists.Consolation)
        };

        /// <summary>
        /// У парній категорії: вибраний гравець, що чекає на партнера.
        /// </summary>
        private readonly List<string> _pairPasses = new List<string>();

        /// <summary>
        /// Built anew by PrepareListPrint for each preview, then drawn page by page in
        /// ListPrintPage.
        /// </summary>
        private PrinterList _listPrinter;

        /// <summary>
        /// Ідентифікатор вибраної категорії (індекс у GetAgeCategories()), -1 - не вибрана.
        /// </summary>
        internal int SelectedCategoryId
        {
            get
            {
                // The box holds only active categories, but the index is taken in the full
                // GetAgeCategories list. For example, with categories A, B and C where only B and
                // C are active, choosing C gives 2. A selected category absent from the full list
                // also yields -1.
                return categoryChoice.SelectedItem == null ? -1
                    : Singleton.Instance.Tournament.GetAgeCategories().IndexOf((AgeCategory)categoryChoice.SelectedItem);
            }
        }

        internal int SelectedList
        {
            // The designer sets SelectedIndex to 0, so a list is chosen from the start.
            get { return ((ComboItem)listChoice.SelectedItem).ToInt(); }
        }

        private bool IsDoubleCategory
        {
            // With no category selected, the tab behaves as a single-player category.
            get { return SelectedCategoryId >= 0 && !Singleton.Instance.Tournament.GetAgeCategory(SelectedCategoryId).IsSingle; }
        }

        /// <summary>
        /// Підменю списків та статусів контекстного меню заявок.
        /// </summary>
        private void FillEntriesMenu()
        {
            // Each list gets one move item and one copy item, and its Tag holds the list code. One
            // handler serves all sub-items and reads the target from the sender's Tag.
            foreach (ComboItem list in EntryLists)
            {
                moveToListItem.DropDownItems.Add(new ToolStripMenuItem(list.ToString(), null, MoveToListClick) { Tag = list.ToInt() });
                copyToListItem.DropDownItems.Add(new ToolStripMenuItem(list.ToString(), null, CopyToListClick) { Tag = list.ToInt() });
            }
            // There is one sub-item per Statuses value, and its Tag carries the int value that
            // StatusClick passes to ChangePlayerStatus.
            foreach (int status in Enum.GetValues(typeof(Statuses)))
                statusItem.DropDownItems.Add(new ToolStripMenuItem(PlayerStatus.ToString(status), null, StatusClick) { Tag = status });
        }

        partial void RefreshPlayersTab()
        {
            // The base grid is reread before the category box is rebuilt.
            RefreshBasePlayers();
            // Категорія вибирається знову за назвою: після відкриття файлу це вже інші об'єкти.
            string shownCategory = categoryChoice.Text;
            categoryChoice.Items.Clear();
            foreach (AgeCategory category in Singleton.Instance.Tournament.GetActiveAgeCategories())
            {
                categoryChoice.Items.Add(category);
                if (category.ToString() == shownCategory)
                    categoryChoice.SelectedItem = category;
            }
            // If the previously shown name no longer exists, the first active category is taken.
            // With no active categories nothing is selected, and RefreshEntries then unbinds the
            // grid.
            if (categoryChoice.SelectedItem == null && categoryChoice.Items.Count > 0)
                categoryChoice.SelectedIndex = 0;
            // This is called explicitly so the pair reset, the base control's pair mode and the
            // grid reload run on every refresh, whatever events the item changes did or did not
            // raise.
            CategoryChoiceChanged(categoryChoice, EventArgs.Empty);
        }

        /// <summary>
        /// Вкладка перечитується щоразу, коли її відкривають: Mono створює колонки сіток заново
        /// при першому показі, а інші вкладки могли змінити категорії та списки.
        /// </summary>
        private void PlayersPageVisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the tab is hidden, and only showing it rereads.
            if (playersPage.Visible)
                RefreshPlayersTab();
        }

        private void RefreshBasePlayers()
        {
            try
            {
                // Two image columns are put first at ordinals 0 and 1. Sex and AgeCategoryId are
                // removed before binding, and the control recalculates its columns after binding.
                var table = GenericMetod.ToDataTable(Singleton.Instance.Tournament.GetAllBasePlayers());
                table.Columns.Add("IsMaleImg", typeof(Bitmap)).SetOrdinal(0);
                table.Columns.Add("IsAuthorizedImg", typeof(Bitmap)).SetOrdinal(1);
                table.Columns.Remove("Sex");
                table.Columns.Remove("AgeCategoryId");
                basePlayersControl.BasePlayersDataSource = table;
                basePlayersControl.BasePlayersRecalcColumns();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefreshBasePlayers");
            }
        }

        /// <summary>
        /// Заявки вибраного списку вибраної категорії.
        /// </summary>
        private void RefreshEntries()
        {
            int catId = SelectedCategoryId;
            // With no category selected, the grid is unbound and nothing is read.
            if (catId < 0)
            {
                entriesGrid.DataSource = null;
                return;
            }
            try
            {
                var table = GenericMetod.ToDataTable(Singleton.Instance.Tournament.GetPlayersFromTournament(catId, SelectedList));
                // These eight columns are moved to fixed leading positions, and any other columns
                // keep their relative order after them.
                table.Columns["LastName"].SetOrdinal(0);
                table.Columns["FirstName"].SetOrdinal(1);
                table.Columns["BirthDate"].SetOrdinal(2);
                table.Columns["Rating"].SetOrdinal(3);
                table.Columns["Signed"].SetOrdinal(4);
                table.Columns["DrawStatus"].SetOrdinal(5);
                table.Columns["SeedNumber"].SetOrdinal(6);
                table.Columns["City"].SetOrdinal(7);
                // Age and AgeCategoryId are dropped from the table. The columns below are only
                // hidden, because BasePass must stay in each row for ForSelectedEntries to read.
                table.Columns.Remove("Age");
                table.Columns.Remove("AgeCategoryId");
                entriesGrid.DataSource = table;
                entriesGrid.Columns["LastName"].HeaderText = Resources.Players_LastName;
                entriesGrid.Columns["FirstName"].HeaderText = Resources.Players_FirstName;
                entriesGrid.Columns["City"].HeaderText = Resources.City_Name;
                entriesGrid.Columns["BirthDate"].HeaderText = Resources.BirthDate_Name;
                entriesGrid.Columns["Sex"].HeaderText = Resources.Sex_Name;
                entriesGrid.Columns["Rating"].HeaderText = Resources.Rating_Name;
                entriesGrid.Columns["DrawStatus"].HeaderText = Resources.DrawStatus_Name;
                entriesGrid.Columns["Signed"].HeaderText = Resources.Signed_Name;
                entriesGrid.Columns["SeedNumber"].HeaderText = Resources.SeedNumber_Name;
                entriesGrid.Columns["Priority"].HeaderText = Resources.MainForm_TournamentPlayers_Priority;
                entriesGrid.Columns["BasePass"].Visible = false;
                entriesGrid.Columns["IsMale"].Visible = false;
                entriesGrid.Columns["List"].Visible = false;
                entriesGrid.Columns["IsAuthorized"].Visible = false;
                // In a pair category, birth date and city are hidden, the priority column is
                // shown, and the two name columns take the pair's header texts.
                bool isDouble = IsDoubleCategory;
                entriesGrid.Columns["BirthDate"].Visible = !isDouble;
                entriesGrid.Columns["City"].Visible = !isDouble;
                entriesGrid.Columns["Priority"].Visible = isDouble;
                if (isDouble)
                {
                    entriesGrid.Columns["LastName"].HeaderText = Resources.MainForm_TournamentPlayers_FIO_1;
                    entriesGrid.Columns["FirstName"].HeaderText = Resources.MainForm_TournamentPlayers_FIO_2;
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RefreshEntries");
            }
        }

        private void CategoryChoiceChanged(object sender, EventArgs e)
        {
            // Switching category discards a half-formed pair, so a waiting first player is never
            // paired with a player of another category.
            _pairPasses.Clear();
            ShowPairPending();
            basePlayersControl.IsDoubleCat = IsDoubleCategory;
            RefreshEntries();
        }

        private void ListChoiceChanged(object sender, EventArgs e)
        {
            RefreshEntries();
        }

        /// <summary>
        /// Гравець, що чекає на партнера, показаний у назві вкладки.
        /// </summary>
        private void ShowPairPending()
        {
            // The waiting player is looked up by pass, and the result is joined into the caption
            // by string concatenation.
            playersPage.Text = _pairPasses.Count == 0 ? "Гравці"
                : "Гравці (пара: " + Singleton.Instance.Tournament.GetPlayer(_pairPasses[0]) + " + ?)";
        }

        #region Гравці з бази до списку

        /// <summary>
        /// Подвійний клік або Enter у базі гравців.
        /// </summary>
        internal void BasePlayersAdd(string basePass)
        {
            // A single pass goes through the same path as a drop, so the pairing rules apply to it
            // too.
            AddBasePlayers(new List<string> { basePass });
        }

        private void EntriesGridDragEnter(object sender, DragEventArgs e)
        {
            // Only a List<string> of passes is accepted, and it is shown as a copy.
            e.Effect = e.Data.GetDataPresent(typeof(List<string>)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void EntriesGridDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(List<string>)))
                AddBasePlayers((List<string>)e.Data.GetData(typeof(List<string>)));
        }

        /// <summary>
        /// Гравці бази - до вибраного списку вибраної категорії; у парній категорії кожні два
        /// вибрані (і за кілька кліків) утворюють пару.
        /// </summary>
        internal void AddBasePlayers(List<string> basePasses)
        {
            var errors = new List<string>();
            // Each pass is tried on its own. Failures are collected, so one bad pass does not stop
            // the others.
            foreach (string basePass in basePasses)
            {
                try
                {
                    int catId = SelectedCategoryId;
                    if (!IsDoubleCategory)
                        Singleton.Instance.Tournament.InsPlayerToTournament(basePass, catId, SelectedList);
                    else
                    {
                        // Example: dropping p1, p2 and p3 buffers p1, pairs p1 with p2, and leaves
                        // p3 waiting. A later double click on p4 then pairs p3 with p4.
                        _pairPasses.Add(basePass);
                        if (_pairPasses.Count < 2)
                            continue;
                        string firstPass = _pairPasses[0];
                        // The buffer is cleared before the insert, so a failed pair insert leaves
                        // no player waiting.
                        _pairPasses.Clear();
                        Singleton.Instance.Tournament.InsDoublePlayerToTournament(firstPass, basePass, catId, SelectedList);
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(ex.Message);
                }
            }
            // The caption and the grid are refreshed once after all passes. All errors are shown
            // together, one per line.
            ShowPairPending();
            RefreshEntries();
            if (errors.Count > 0)
                GenericMetod.ErrorMessage(string.Join(Environment.NewLine, errors), "AddBasePlayers");
        }

        #endregion

        #region Контекстне меню заявок

        /// <summary>
        /// Дія над кожною вибраною заявкою (код гравця), потім список перечитується.
        /// </summary>
        private void ForSelectedEntries(string handlerName, Action<int, string> action)
        {
            try
            {
                // All passes are read from the selected rows before any action runs. The hidden
                // BasePass column supplies the player code.
                var basePasses = new List<string>();
                foreach (DataGridViewRow row in entriesGrid.SelectedRows)
                    basePasses.Add(row.Cells["BasePass"].Value.ToString());
                // The first exception ends the loop, so the remaining entries are left untouched.
                // Changes already made stay in place.
                foreach (string basePass in basePasses)
                    action(SelectedCategoryId, basePass);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, handlerName);
            }
            // This runs outside the try, so the grid also shows partial changes after a failure.
            RefreshEntries();
        }

        internal void MoveToListClick(object sender, EventArgs e)
        {
            // The sender is the clicked sub-item, and its Tag holds the target list code set by
            // FillEntriesMenu.
            ForSelectedEntries("MoveToListClick", (catId, basePass) =>
                Singleton.Instance.Tournament.MovePlayerToOtherList(catId, basePass, (int)((ToolStripItem)sender).Tag));
        }

        internal void CopyToListClick(object sender, EventArgs e)
        {
            ForSelectedEntries("CopyToListClick", (catId, basePass) =>
                Singleton.Instance.Tournament.CopyPlayerToOtherList(catId, basePass, (int)((ToolStripItem)sender).Tag));
        }

        internal void SignInClick(object sender, EventArgs e)
        {
            // Signing in and signing out share SignInPlayer and differ only in the final flag.
            ForSelectedEntries("SignInClick", (catId, basePass) =>
                Singleton.Instance.Tournament.SignInPlayer(catId, basePass, true));
        }

        internal void SignOutClick(object sender, EventArgs e)
        {
            ForSelectedEntries("SignOutClick", (catId, basePass) =>
                Singleton.Instance.Tournament.SignInPlayer(catId, basePass, false));
        }

        internal void StatusClick(object sender, EventArgs e)
        {
            // The Tag holds the chosen Statuses value, and the currently shown list is passed
            // along with it.
            ForSelectedEntries("StatusClick", (catId, basePass) =>
                Singleton.Instance.Tournament.ChangePlayerStatus(catId, basePass, SelectedList, (int)((ToolStripItem)sender).Tag));
        }

        internal void DeleteClick(object sender, EventArgs e)
        {
            // The entry is removed only from the list now shown.
            ForSelectedEntries("DeleteClick", (catId, basePass) =>
                Singleton.Instance.Tournament.DelPlayerFromTournament(basePass, catId, SelectedList));
        }

        internal void SeedingClick(object sender, EventArgs e)
        {
            try
            {
                // The seed count comes from the numeric box, which the designer limits to at most
                // 64. The grid is reread even when seeding fails.
                Singleton.Instance.Tournament.StartSeeding(SelectedCategoryId, SelectedList, (int)seedsCount.Value);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "SeedingClick");
            }
            RefreshEntries();
        }

        #endregion

        #region Меню "Гравці" та "Друк"

        private void LoadBaseClick(object sender, EventArgs e)
        {
            if (openFileDialogBase.ShowDialog() == DialogResult.OK)
                LoadBase(openFileDialogBase.FileName);
        }

        internal void LoadBase(string filePath)
        {
            try
            {
                Singleton.Instance.Tournament.LoadPlayersFromBase(filePath);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "LoadBase");
            }
            // The base grid is reread even when loading fails, so it shows whatever the tournament
            // now holds.
            RefreshBasePlayers();
        }

        private void LoadFromTournamentClick(object sender, EventArgs e)
        {
            if (openFileDialogTournament.ShowDialog() == DialogResult.OK)
                LoadFromTournament(openFileDialogTournament.FileName);
        }

        /// <summary>
        /// Заявки вибраної категорії з іншого файлу турніру.
        /// </summary>
        internal void LoadFromTournament(string filePath)
        {
            try
            {
                // Players are loaded into the currently selected category, with -1 passed when
                // none is chosen. Both grids are then reread.
                Singleton.Instance.Tournament.LoadPlayersFromFile(filePath, SelectedCategoryId);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "LoadFromTournament");
            }
            RefreshBasePlayers();
            RefreshEntries();
        }

        private void NewPlayerClick(object sender, EventArgs e)
        {
            // The dialog is disposed by using, and a player is added only when it closes with OK.
            using (var dialog = new NewPlayer())
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    AddNewPlayer(dialog.Player);
        }

        internal void AddNewPlayer(Player player)
        {
            try
            {
                Singleton.Instance.Tournament.NewPlayerToTournament(player);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "AddNewPlayer");
            }
            // Only the base grid is reread, because a new player enters no list here.
            RefreshBasePlayers();
        }

        private void PrintListClick(object sender, EventArgs e)
        {
            try
            {
                // The document is rebuilt each time, so it reflects the grid, category and list
                // shown now.
                listPrintPreview.Document = PrepareListPrint();
                // Mono's preview window has a ToolBar whose print button (tag 0) does nothing.
                foreach (var bar in listPrintPreview.Controls.OfType<ToolBar>())
                {
                    // Removing before adding keeps a single subscription across repeated previews,
                    // so one click prints once.
                    bar.ButtonClick -= ListPreviewButtonClick;
                    bar.ButtonClick += ListPreviewButtonClick;
                }
                listPrintPreview.ShowDialog(this);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "PrintListClick");
            }
        }

        private void ListPreviewButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Only the button tagged with the int 0 prints. Any other toolbar button is left to
            // its own behaviour.
            if (!Equals(e.Button.Tag, 0))
                return;
            try
            {
                // StandardPrintController prints without the status dialog that the default
                // controller shows.
                listPrintDocument.PrintController = new StandardPrintController();
                listPrintDocument.Print();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "PrintListClick");
            }
        }

        /// <summary>
        /// Документ друку показаного списку заявок.
        /// </summary>
        internal PrintDocument PrepareListPrint()
        {
            _listPrinter = new PrinterList(entriesGrid, listPrintDocument, SelectedCategoryId, SelectedList, true, false);
            return listPrintDocument;
        }

        /// <summary>
        /// Each PrintPage event draws the next part of the grid. DrawDataGridView returns true
        /// while rows remain, which asks for another page. After an exception is reported,
        /// HasMorePages stays false, so printing stops at that page.
        /// </summary>
        private void ListPrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Після останньої сторінки друкар очищується, щоб наступний показ почався знову.
                if (_listPrinter.DrawDataGridView(e.Graphics))
                    e.HasMorePages = true;
                else
                    _listPrinter.Clear();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "ListPrintPage");
            }
        }

        #endregion
    }
}
