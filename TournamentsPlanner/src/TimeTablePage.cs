/*
 * Shows one tournament day as a grid of TimeTableCell controls, with one column per court and one
 * row per time slot, court names across the top and round numbers down the left. ReloadDay
 * rebuilds the grid from the tournament singleton and wires each cell's mouse, drag and winner
 * events back to this page. It runs again after the day properties dialog closes with any result
 * but Cancel. The selected cell id is the shared state: clicks, arrow keys and drops change it
 * through SelectCell, and the context menu, Delete and Enter act on the cell it names. Placing,
 * giving a result to or removing a match raises PageChangeEvent with true or false and the match
 * id.
 */
using System.Collections.Generic;

namespace TournamentsPlanner {
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using pt;

    /// <summary>
    /// The day id passed to the constructor stays fixed for the page's lifetime and chooses which
    /// timetable, rounds and dialogs the page uses.
    /// </summary>
    internal class TimeTablePage : TabPage {
        /// <summary>
        /// Court name labels for the heading row, refilled on every reload.
        /// </summary>
        private readonly List<Label> _courtsName;
        private readonly int _dayId;

        /// <summary>
        /// Round number labels down the left edge; their count is also the column stride for left
        /// and right arrow navigation.
        /// </summary>
        private readonly List<Label> _numbers;
        /// <summary>
        /// Cells keyed by id = row + column * column length, so ids run down each column in turn:
        /// with four slots per court, column 1 row 2 is id 6.
        /// </summary>
        private readonly Dictionary<int, TimeTableCell> _timeTableCells;

        /// <summary>
        /// Holds Visible as of the last visibility change.
        /// </summary>
        private bool _isShown;

        private ContextMenuStrip _contextMenuStrip1;

        private ToolStripMenuItem _copyHeader;

        private ToolStripMenuItem _dayPrint;

        private ToolStripMenuItem _dayProperty;

        private ToolStripMenuItem _delReferee;

        private ToolStripMenuItem _deletEntry;

        private ToolStripMenuItem _freeText;

        private ToolStripMenuItem _heading;

        /// <summary>
        /// Id of the selected cell; -1 means no selection and is never a key in _timeTableCells.
        /// </summary>
        private int _selectedCell = -1;

        /// <summary>
        /// Subscribers get true when a match is placed or given a result, false when it is removed
        /// from a cell, plus the match id.
        /// </summary>
        public delegate void PageChangeEventHandler(bool action, int matchId);
        private PageChangeEventHandler _pageChange = null;
        /// <summary>
        /// Handlers are added and removed under a lock on the page so that concurrent subscriptions
        /// don't overwrite each other.
        /// </summary>
        public event PageChangeEventHandler PageChangeEvent {
            add {
                lock (this) {
                    _pageChange += value;
                }
            }
            remove {
                lock (this) {
                    _pageChange -= value;
                }
            }
        }

        /// <summary>
        /// The grid is built before the context menu because menu items are created only in
        /// InitContextMenu, and no handler can open the menu before then.
        /// </summary>
        public TimeTablePage(string name, int day) {
            this._dayId = day;
            this.Text = name;
            this.BackColor = SystemColors.Control;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Size = new Size(600, 300);
            this.DoubleBuffered = true;
            this._courtsName = new List<Label>();
            this._numbers = new List<Label>();
            this._timeTableCells = new Dictionary<int, TimeTableCell>();
            this.ReloadDay();
            this.InitContextMenu();
        }

        /// <summary>
        /// Rebuilds everything from scratch: old cells and labels are disposed along with their
        /// event wiring, so any cell reference held elsewhere no longer belongs to the page.
        /// </summary>
        private void ReloadDay() {
            this._courtsName.Clear();
            this._numbers.Clear();
            this._timeTableCells.Clear();

            // Disposing a control also takes it off the page.
            while (this.Controls.Count > 0)
                this.Controls[0].Dispose();

            // Court names are looked up with each timetable key, so the key only picks the heading
            // text.
            var courts = Singleton.Instance.Tournament.GetCourts();
            var matchOnCourts = Singleton.Instance.Tournament.GetTimeTable(this._dayId);

            // colm counts columns in the timetable's enumeration order, independent of the court
            // key values.
            int colm = 0;
            foreach (var keyVal in matchOnCourts) {
                int row = 0;
                foreach (var timePlace in keyVal.Value) {
                    var matchText = new TimeTableCell(colm, keyVal.Key, row, row + (colm * keyVal.Value.Count), this._dayId, timePlace);

                    // The id is the same value passed to the cell, so cell.Id can be used to look
                    // the cell up here.
                    this._timeTableCells.Add(row + (colm * keyVal.Value.Count), matchText);
                    row++;

                    Label courtName = new Label { Font = new Font("Arial", 20F, FontStyle.Bold), Text = Convert.ToString(courts[keyVal.Key]) };
                    courtName.Size = courtName.PreferredSize;
                    // Centres the name in its 200 pixel column after a 45 pixel left margin: a 60
                    // pixel wide name in column 1 lands at 45 + 200 + 70 = 315.
                    courtName.Location = new Point(45 + (colm * 200) + (200 - courtName.PreferredWidth) / 2, 0);

                    this._courtsName.Add(courtName);
                }

                colm++;
            }

            // One label per round of the day, numbered from 1.
            for (int r = 1; r <= Singleton.Instance.Tournament.GetDayRounds(this._dayId); r++) {
                Label num = new Label { Font = new Font("Arial", 20F, FontStyle.Bold), Text = Convert.ToString(r) };
                num.Size = num.PreferredSize;
                // Rows are 110 pixels tall below a 33 pixel heading band, with the label centred:
                // round 2 with a 32 pixel high label sits at 33 + 110 + 39 = 182.
                num.Location = new Point(0, 33 + ((r - 1) * 110) + (110 - num.PreferredHeight) / 2);

                this._numbers.Add(num);
            }

            foreach (Label lbl in this._courtsName) {
                this.Controls.Add(lbl);
            }

            foreach (Label lbl in this._numbers) {
                this.Controls.Add(lbl);
            }

            // Every cell's events go to this page's handlers, including clicks on the cell's inner
            // labels and its winner changes.
            foreach (var cell in this._timeTableCells.Values) {
                cell.MouseClick += this.PanelMouseClick;
                cell.DoubleClick += this.PanelDoubleClick;
                cell.MouseMove += this.PanelMouseMove;
                cell.LabelsClicked += this.LabelClick;
                cell.DragDrop += this.PanelDragDrop;
                cell.ChangeMatchWinnerEvent += ChangeMatchWinner;
                this.Controls.Add(cell);
            }

            // The old selection id belongs to the removed cells, so the new cell 0 is selected anew.
            this._selectedCell = -1;
            // If the day has no cells, SelectCell finds no id 0 and the selection stays at -1.
            this.SelectCell(0);
        }

        /// <summary>
        /// The items are built once. OnMouseClick and PanelMouseClick switch the cell-related items
        /// on or off for each right click but never touch DayProperty. DayPrint and FreeText start
        /// hidden.
        /// </summary>
        private void InitContextMenu() {
            this._contextMenuStrip1 = new ContextMenuStrip();

            this._copyHeader = new ToolStripMenuItem();
            this._dayPrint = new ToolStripMenuItem();
            this._dayProperty = new ToolStripMenuItem();
            this._delReferee = new ToolStripMenuItem();
            this._deletEntry = new ToolStripMenuItem();
            this._freeText = new ToolStripMenuItem();
            this._heading = new ToolStripMenuItem();

            this._contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this._freeText, this._heading, this._copyHeader, this._dayProperty, this._dayPrint, this._deletEntry, this._delReferee });
            this._contextMenuStrip1.Name = "TimeTableMenuStrip";

            this._heading.Name = "SignedToolStripMenuItem";
            this._heading.Text = Properties.Resources.TimeTablePage_ContextMenu_Heading;
            this._heading.Click += this.HeadingClick;

            this._dayProperty.Name = "DayProperty";
            this._dayProperty.Text = Properties.Resources.TimeTablePage_ContextMenu_DayProperty;
            this._dayProperty.Click += this.DayPropertyClick;

            this._deletEntry.Name = "DeletEntry";
            this._deletEntry.Text = Properties.Resources.TimeTablePage_ContextMenu_DeletEntry;
            this._deletEntry.Click += this.DeletEntryClick;

            this._dayPrint.Name = "DayPrint";
            this._dayPrint.Text = Properties.Resources.TimeTablePage_ContextMenu_DayPrint;
            this._dayPrint.Click += this.DayPrintClick;
            this._dayPrint.Visible = false;

            this._copyHeader.Name = "CopyHeader";
            this._copyHeader.Text = Properties.Resources.TimeTablePage_ContextMenu_CopyHearer;
            this._copyHeader.Click += this.CopyHeaderClick;

            this._delReferee.Name = "DelReferee";
            this._delReferee.Text = Properties.Resources.TimeTablePage_ContextMenu_DelReferee;
            this._delReferee.Click += this.DelRefereeClick;

            this._freeText.Name = "FreeText";
            this._freeText.Text = Properties.Resources.TimeTablePage_ContextMenu_FreeText;
            this._freeText.Visible = false;
            this._freeText.Click += this.FreeTexClick;
        }

        /// <summary>
        /// A rebuild also resets the selection to cell 0. Errors from the dialog or the rebuild are
        /// shown as a message instead of propagating.
        /// </summary>
        private void DayPropertyClick(object sender, EventArgs e) {
            try {
                var dp = new DayPropety(this._dayId);
                var res = dp.ShowDialog();
                dp.Dispose();
                if (res == DialogResult.Cancel) {
                    return;
                }

                this.ReloadDay();
            } catch (Exception ert) {
                GenericMetod.ErrorMessage(ert.Message, string.Empty);
            }
        }

        private void HeadingClick(object sender, EventArgs e) {
            // Indexes with _selectedCell directly; the menu item is shown only after a right click
            // has selected a cell.
            var cell = this._timeTableCells[this._selectedCell];
            cell.SetHeading();
        }

        private void DelRefereeClick(object sender, EventArgs e) {
            var cell = this._timeTableCells[this._selectedCell];
            cell.DelReferee();
        }

        private void FreeTexClick(object sender, EventArgs e) {
            this.EnterCell();
        }

        /// <summary>
        /// Copies the selected cell's header to every cell with the same Num and Day, the source
        /// included; an empty cell copies nothing.
        /// </summary>
        private void CopyHeaderClick(object sender, EventArgs e) {
            var cell = this._timeTableCells[this._selectedCell];
            if (!cell.IsFill) {
                return;
            }

            foreach (var item in this._timeTableCells.Values) {
                if (item.Num != cell.Num) {
                    continue;
                }

                if (item.Day != cell.Day) {
                    continue;
                }

                item.Header = cell.Header;
            }
        }

        /// <summary>
        /// Moving with the left button held starts a move drag that carries the cell itself,
        /// selecting it first; PanelDragDrop then swaps it with the drop target.
        /// </summary>
        private void PanelMouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                var cell = (TimeTableCell)sender;
                if (!this._timeTableCells[cell.Id].IsSelected) {
                    this.SelectCell(cell.Id);
                }

                cell.DoDragDrop(this._timeTableCells[cell.Id], DragDropEffects.Move);
            }
        }

        /********
         * Hanterar tangentbordet
         * Del-Tangenten raderar match och kan anvandas pa alla media
         * Enter-Tangenten ger mojlighet att mata in resultat och lagga in text
         * Uppat Neder Vänster Höger Tangentbordet förflyttar sig mellan fälten.*/
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e) {
            // Key values are Windows key codes: 40 down, 38 up, 37 left, 39 right, 46 Delete, 13
            // Enter.
            int cellid = this._selectedCell;
            switch (e.KeyValue) {
                // Up and down step one id; past a column's end this reaches the next column's
                // first cell, or a missing id after the last cell, which SelectCell ignores.
                case 40:
                    cellid += 1;
                    break;

                case 38:
                    cellid -= 1;
                    break;

                // Left and right jump by the number of round labels, which matches the column-wise
                // ids when every court has one slot per round.
                case 37:
                    cellid -= this._numbers.Count;
                    break;

                case 39:
                    cellid += this._numbers.Count;
                    break;

                // After the delete, cellid still equals _selectedCell, so SelectCell below returns
                // at once.
                case 46:
                    this.DeletCell();
                    break;

                case 13:
                    this.EnterCell();
                    return;

                default:
                    return;
            }

            // Negative ids are dropped here; ids past the end are dropped by SelectCell.
            if (cellid >= 0) {
                this.SelectCell(cellid);
            }
        }

        /**********
         * Hanterar mus kommandoer i Pagen sjalv
         * Hogerklick ger mojligheten att anvanda dagproperty
         * Klick i metoden "PanelMouseClick". */
        protected override void OnMouseClick(MouseEventArgs e) {
            // Double clicks on the page background do nothing.
            if (e.Clicks != 1) {
                return;
            }

            // Hoger
            if (e.Button == MouseButtons.Right) {
                // A right click on the page background hides all cell items, leaving only
                // DayProperty visible.
                this._freeText.Visible = false;
                this._heading.Visible = false;
                this._copyHeader.Visible = false;
                this._deletEntry.Visible = false;
                this._delReferee.Visible = false;
                this._contextMenuStrip1.Show(this, e.X, e.Y);
            }
        }

        /***************
         * Hanterar knappklick i Pagens paneler
         * Vanster klick senderar pa Panelen
         * Vanster klick senderar pa labelen parentesenderar pa Panelen
         * Hoger klick senderar pa Panelen
         * Hoger klick senderar pa labelen parentesenderar pa Panelen */
        private void PanelMouseClick(object sender, MouseEventArgs e) {
            // Only an exact Panel type is ignored; a TimeTableCell passes on.
            if (sender.GetType() == typeof(Panel)) {
                return;
            }

            if (e.Clicks != 1) {
                return;
            }

            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
                var cell = (TimeTableCell)sender;

                this.SelectCell(cell.Id);

                if (e.Button == MouseButtons.Right) {
                    this._freeText.Visible = false;
                    this._heading.Visible = false;
                    this._copyHeader.Visible = false;
                    this._deletEntry.Visible = false;
                    this._delReferee.Visible = false;

                    // An empty cell offers free text; a filled one offers heading, entry deletion
                    // and referee deletion, and header copying only when its header is not empty.
                    if (!cell.IsFill) {
                        this._freeText.Visible = true;
                    } else {
                        this._heading.Visible = true;
                        if (cell.Header != string.Empty) {
                            this._copyHeader.Visible = true;
                        }

                        this._deletEntry.Visible = true;
                        this._delReferee.Visible = true;
                    }

                    this._contextMenuStrip1.Show(cell, e.X, e.Y);
                }
            }

            // Focus returns to the page so its OnPreviewKeyDown receives the following keys.
            this.Focus();
        }

        private void PanelDoubleClick(object sender, EventArgs e) {
            // The cell's double click arrives as EventArgs and is cast to MouseEventArgs to read
            // the button.
            if (((MouseEventArgs)e).Button == MouseButtons.Left) {
                this.EnterCell();
            }
        }

        private void DeletEntryClick(object sender, EventArgs e) {
            this.DeletCell();
        }

        /// <summary>
        /// raderar infromationcell eller match och skickar information till rankingen
        /// </summary>
        private void DeletCell() {
            // Without a selected cell nothing happens.
            if (!this._timeTableCells.TryGetValue(this._selectedCell, out TimeTableCell cell)) return;
            if (cell.IsFill) {
                // Subscribers are told with false before the match is cleared, while the id is
                // still available.
                _pageChange(false, cell.Match);
                cell.Match = -1;

                foreach (var item in this._timeTableCells) {
                    // Every cell's back colour is refreshed, not only the emptied one.
                    item.Value.RefreshBackColor();
                }
            } else {
                cell.Announcement = string.Empty;
            }
        }

        /// <summary>
        /// ger anvanadare nmojligheten att mata in resultat eller infotext
        /// skickar infromation till rankingen
        /// anropas av flera metoder
        /// </summary>
        private void EnterCell() {
            if (!this._timeTableCells.TryGetValue(this._selectedCell, out TimeTableCell cell)) return;
            if (cell.IsFill) {
                // Only OK from the result dialog raises the event; an empty cell gets its
                // announcement edited instead.
                if (cell.SetResultToMatch() == DialogResult.OK) {
                    _pageChange(true, cell.Match);
                }
            } else {
                cell.SetAnnouncement();
            }
        }

        /**********
         * Oppnar Printdialogen for aktuell dag */
        private void DayPrintClick(object sender, EventArgs e) {
            // The print dialog for this day is disposed once it closes.
            var printDialog = new PrintTimeTable(this._dayId);
            printDialog.ShowDialog();
            printDialog.Dispose();
        }

        /// <summary>
        /// hanterar text klick och meny anrop fran de lablar i panelerna.
        /// source ser till att ratt panel far information till sig.
        /// </summary>
        private void LabelClick(object sender, EventArgs e) {
            var mouse = (MouseEventArgs)e;
            var label = (Label)sender;

            if (mouse.Button == MouseButtons.Right) {
                // The menu opens with whatever item visibility the last right click on a cell or
                // the page left behind.
                this._contextMenuStrip1.Show(label, mouse.X, mouse.Y);
            } else {
                // The label's parent is taken to be the cell that owns it, which becomes the
                // selection.
                var source = (TimeTableCell)label.Parent;
                this.SelectCell(source.Id);

                // Highlights on all cells are cleared first so only the last clicked player stays
                // marked; a label without a Tag only clears.
                foreach (var item in this._timeTableCells.Values) {
                    item.ClearLabelFont();
                }

                if (label.Tag != null) {
                    foreach (var item in this._timeTableCells.Values) {
                        item.IlluminatePlayer(label.Tag);
                    }
                }

                this.Focus();
            }
        }

        /// <summary>
        /// ger panelerna mojligheten att faa ett fokus.
        /// </summary>
        private void SelectCell(int id) {
            // Reselecting the current id does nothing; an unknown id leaves the old cell selected
            // and _selectedCell unchanged.
            if (id == this._selectedCell) {
                return;
            }

            if (this._timeTableCells.TryGetValue(id, out TimeTableCell selectedCell)) {
                if (this._timeTableCells.TryGetValue(this._selectedCell, out TimeTableCell oldSelectedCel)) {
                    oldSelectedCel.IsSelected = false;
                }

                this._selectedCell = id;
                selectedCell.IsSelected = true;
                this.ScrollControlIntoView(selectedCell);
            }
        }

        /// <summary>
        /// Hanterar slapp av match, domare eller cell pa en panel.
        /// </summary>
        private void PanelDragDrop(object sender, DragEventArgs e) {
            try {
                var cell = (TimeTableCell)sender;
                // Drop data is distinguished by its first format: Int32 is a match id, String a
                // referee id, and TimeTableCell a cell dragged within the page.
                if (e.Data.GetFormats()[0] == "System.Int32") {
                    Int32 match = (Int32)e.Data.GetData("System.Int32");
                    // Negative match ids are ignored; otherwise the match replaces whatever the
                    // cell held and subscribers are told with true.
                    if (match >= 0) {
                        cell.Match = match;
                        _pageChange(true, match);
                    }
                } else if (e.Data.GetFormats()[0] == "System.String") {
                    // Referees apply only to filled cells; after assigning, the cell's Match is
                    // set again to the same id.
                    if (cell.IsFill) {
                        int matchId = cell.Match;
                        // A non-numeric string makes Convert.ToInt32 throw, which the catch below
                        // shows as a message.
                        Int32 refereeId = Convert.ToInt32((string)e.Data.GetData("System.String"));
                        Singleton.Instance.Tournament.SetRefereeToMatch(matchId, refereeId);
                        cell.Match = matchId;
                    }
                }
                else if (e.Data.GetFormats()[0] == "TournamentsPlanner.TimeTableCell") {
                    TimeTableCell sourceCell = (TimeTableCell)e.Data.GetData("TournamentsPlanner.TimeTableCell");
                    // Dropping a cell on itself returns before the selection reset below.
                    if (sourceCell == cell) {
                        return;
                    }

                    // tar hand om targetinformation
                    int targetMatchId = sourceCell.Match;
                    bool targetIsFill = sourceCell.IsFill;
                    string targetAnnouncement = sourceCell.Announcement;
                    sourceCell.Match = -1;

                    if (cell.IsFill) {
                        sourceCell.Match = cell.Match;
                        cell.Match = -1;
                    } else {
                        sourceCell.Announcement = cell.Announcement;
                    }

                    if (targetIsFill) {
                        cell.Match = targetMatchId;
                    } else {
                        cell.Announcement = targetAnnouncement;
                    }
                }

                // Selection is cleared across the page, and SelectCell below then marks only the
                // drop target, also when it was the selected cell.
                foreach (var item in this._timeTableCells.Values) {
                    // The selection is cleared on all cells, not only the previously selected one.
                    item.IsSelected = false;
                    item.ClearLabelFont();
                }

                // Setting -1 makes SelectCell run even when the drop target was already the
                // selected cell.
                this._selectedCell = -1;
                this.SelectCell(cell.Id);

            } catch (Exception ug) {
                GenericMetod.ErrorMessage(ug.Message, string.Empty);
            }

        }

        /// <summary>
        /// Recursively follows the chain of next matches: if cell B holds match 5 with NextMatchId
        /// 9 and cell C holds 9, a change for 5 first updates C's chain, then reprints C and then
        /// B. Cells deeper in the chain print first, and the sender itself is skipped.
        /// </summary>
        internal void ChangeMatchWinner(object sender, int matchId) {
            foreach (var item in _timeTableCells.Values) {
                if (item != sender && item.IsFill && matchId == item.Match) {
                    ChangeMatchWinner(item, item.NextMatchId);
                    item.PrintMatchInfo();
                }
            }
        }

        protected override void OnVisibleChanged(EventArgs e) {
            // The refresh runs only when the page becomes visible.
            this._isShown = this.Visible;
            base.OnVisibleChanged(e);
            if (this._isShown) {
                // Reprinting on each show picks up changes made while another page was active.
                this.RefreshDay();
                this.Focus();
            }
        }

        /// <summary>
        /// Reprints every cell's match info without rebuilding the grid, so the selection and
        /// layout are kept.
        /// </summary>
        public void RefreshDay() {
            foreach (var cell in this._timeTableCells) {
                cell.Value.PrintMatchInfo();
            }
        }
    }
}
