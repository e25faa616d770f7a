/*
 * Shows one tournament day as a grid of match cells, with one column per court and one row per
 * round, on a tab page. The cells sit in a scrolling panel offset from the page's top-left corner,
 * and the page paints the court names and round numbers in the margins outside that panel,
 * shifting them by the panel's scroll values. ReloadDay rebuilds every cell from the tournament's
 * timetable for the day. The mouse, keyboard, context menu and drag-and-drop handlers all act on
 * the cell stored by SelectCell. Placing or removing a match raises PageChangeEvent, and a
 * confirmed result raises PageChangeMatchWinnerEvent, so the list of unplaced matches outside this
 * page can stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TournamentsPlanner.Properties;
using pt;

namespace TournamentsPlanner.TimeTable
{
    /// <summary>
    /// Owns the cell list, the currently selected cell and the header label positions that the
    /// paint and key handlers read.
    /// </summary>
    sealed class TimeTablePage : TabPage
    {
        /// <summary>
        /// The bool is true when a match has been placed in a cell by dropping and false when it
        /// has been taken out of a cell.
        /// </summary>
        public delegate void PageChangeEventHandler(bool action, int matchId);

        /// <summary>
        /// Takes no arguments. It is raised only after the result dialog of a filled cell closes
        /// with OK.
        /// </summary>
        public delegate void PageChangeMatchWinnerEventHandler();

        public event PageChangeEventHandler PageChangeEvent;

        public event PageChangeMatchWinnerEventHandler PageChangeMatchWinnerEvent;

        /// <summary>
        /// Identifies the day passed to every Singleton.Instance.Tournament call and to every cell.
        /// </summary>
        private readonly int _dayId;

        /// <summary>
        /// Number of rounds of the day, counted while the row labels are built. The Left and Right
        /// arrow keys jump by this amount.
        /// </summary>
        private int _roundsCount;

        private readonly List<TimeTableCell> _timeTableCells;

        /// <summary>
        /// Court header text with its unscrolled page position. OnPaint subtracts the horizontal
        /// scroll value when it draws.
        /// </summary>
        private List<NameLocation> _courtsNameLocation;

        /// <summary>
        /// Round header text at x 0. OnPaint subtracts the vertical scroll value when it draws.
        /// </summary>
        private List<NameLocation> _roundsNameLocation;

        /// <summary>
        /// The one highlighted cell, or null after a reload. Menu, keyboard and double-click
        /// actions operate on it.
        /// </summary>
        private TimeTableCell _selectedCell;

        #region Панель с ячейками

        private readonly Panel _panelForCells;

        /// <summary>
        /// The 50-pixel left strip holds the round numbers and the 40-pixel top strip holds the
        /// court names. OnSizeChanged and OnPaint measure everything from this offset.
        /// </summary>
        private Point _panelForCellsLocation = new Point(50, 40);

        /// <summary>
        /// Fixed cell size. Header positions and separator lines are multiples of it, so cells and
        /// headers line up only while every cell uses this size.
        /// </summary>
        private Size _cellSize = new Size(200, 110);

        #endregion

        /// <summary>
        /// The cell list and the context menu are created before ReloadDay. ReloadDay disposes the
        /// existing list first and hands the menu to each new cell, so the other order would meet a
        /// null list or attach a null menu.
        /// </summary>
        public TimeTablePage(string name, int day)
        {
            _panelForCells = new Panel
            {
                AutoScroll = true,
                Location = _panelForCellsLocation,
                TabStop = false,
            };
            // The headers are painted on the page rather than inside the panel, so every panel
            // scroll must repaint the page to move them.
            _panelForCells.Scroll += PanelScroll;
            Controls.Add(_panelForCells);

            _dayId = day;
            Text = name;
            DoubleBuffered = true;
            _timeTableCells = new List<TimeTableCell>();
            InitContextMenu();
            ReloadDay();
        }

        private void PanelScroll(object sender, ScrollEventArgs e)
        {
            Invalidate();
        }
        /// <summary>
        /// перезагрузка дня (инвалидация панели)
        /// </summary>
        private void ReloadDay()
        {
            // Old cells are disposed before the list is cleared, so controls from the previous
            // load are not left behind when the day is rebuilt after its properties change.
            DisposeCell();
            _timeTableCells.Clear();
            _courtsNameLocation = new List<NameLocation>();
            _roundsNameLocation = new List<NameLocation>();
            _selectedCell = null;
            _roundsCount = 0;
            // The bold 20-point font is set before the court names are measured, so the centering
            // below uses the same font that OnPaint draws with.
            Font = new Font(Font.FontFamily, 20, FontStyle.Bold);
            // ReSharper disable once CollectionNeverUpdated.Local
            Dictionary<int, Court> courts = Singleton.Instance.Tournament.GetCourts();
            // The keys of this dictionary are court ids and are used to look up names in courts.
            // Each value lists that court's time places in row order.
            Dictionary<int, List<TimePlace>> timeTable = Singleton.Instance.Tournament.GetTimeTable(_dayId);
            /*
             * courts и timeTable одинаковой длины
             */
            int courtIndex = 0;
            foreach (KeyValuePair<int, List<TimePlace>> pair in timeTable)
            {
                int placeNumber = 0;
                foreach (TimePlace timePlace in pair.Value)
                {
                    // The fourth argument numbers cells court by court, as placeNumber +
                    // courtIndex * places. With 3 places per court, court 1 place 2 gets 5, which
                    // is also its position in _timeTableCells when every court has the same number
                    // of places.
                    _timeTableCells.Add(new TimeTableCell(courtIndex, pair.Key, placeNumber, placeNumber + courtIndex * pair.Value.Count, _dayId, timePlace, _cellSize));
                    placeNumber++;
                }
                // Centers the court name over its column. With text 80 pixels wide over column 2,
                // x = 50 + 2*200 + (200-80)/2 = 510.
                _courtsNameLocation.Add(new NameLocation(courts[pair.Key].ToString(),
                    new Point(_panelForCellsLocation.X + courtIndex * _cellSize.Width +
                              (_cellSize.Width - TextRenderer.MeasureText(courts[pair.Key].ToString(), Font).Width) / 2)));
                courtIndex++;
            }
            // There is one row label per round. _roundsCount ends equal to the round count that
            // the arrow keys use.
            for (int i = 1; i <= Singleton.Instance.Tournament.GetDayRounds(_dayId); i++)
            {
                // Round i is placed at the top of its row. Round 3 gets y = 40 + 2*110 = 260.
                _roundsNameLocation.Add(new NameLocation(i.ToString(), new Point(0, _panelForCellsLocation.Y + (i - 1) * _cellSize.Height)));
                _roundsCount++;
            }
            foreach (TimeTableCell timeTableCell in _timeTableCells)
            {
                // Every cell event is routed back to this page, which keeps the selection and the
                // cross-cell effects in one place.
                timeTableCell.MouseClick += PanelMouseClick;
                timeTableCell.DoubleClick += PanelDoubleClick;
                timeTableCell.MouseMove += PanelMouseMove;
                timeTableCell.LabelsClicked += LabelClick;
                timeTableCell.DragDrop += PanelDragDrop;
                timeTableCell.ChangeMatchWinnerEvent += ChangeMatchWinner;
                // All cells share the page's single menu. ContextMenuStripOpening reads
                // SourceControl to tell which cell was clicked.
                timeTableCell.ContextMenuStrip = ContextMenuStrip;
                _panelForCells.Controls.Add(timeTableCell);
            }
        }

        private void InitContextMenu()
        {
            // Each item is given a Name so that the opening handler can show or hide it by key.
            // DayProperty is never hidden.
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += ContextMenuStripOpening;
            ContextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                new ToolStripMenuItem(Resources.TimeTablePage_ContextMenu_FreeText, null, FreeTexClick, "FreeText"), 
                new ToolStripMenuItem(Resources.TimeTablePage_ContextMenu_Heading, null, HeadingClick, "Heading"), 
                new ToolStripMenuItem(Resources.TimeTablePage_ContextMenu_CopyHearer, null, CopyHeaderClick, "CopyHeader"), 
                new ToolStripMenuItem(Resources.TimeTablePage_ContextMenu_DeletEntry, null, DeletEntryClick, "DeletEntry"),
                new ToolStripMenuItem(Resources.TimeTablePage_ContextMenu_DelReferee, null, DelRefereeClick, "DelReferee"),
                new ToolStripSeparator(){Visible = false, Name = "Separator"}, 
                new ToolStripMenuItem(Resources.TimeTablePage_ContextMenu_DayProperty, null, DayPropertyClick, "DayProperty"),
            });
        }

        private void ContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            TimeTableCell timeTableCell;
            // The sender is chosen by the source control's runtime type name. A source of any
            // other type keeps whatever visibility the previous opening left.
            switch (ContextMenuStrip.SourceControl.GetType().Name)
            {
                case "TimeTableCell":
                    timeTableCell = (TimeTableCell)ContextMenuStrip.SourceControl;
                    DisableContextMenuItems();
                    ContextMenuStrip.Items["Separator"].Visible = true;
                    // An empty cell offers only free text. A filled cell offers heading, delete
                    // entry, delete referee and, when it already has a header, copy header.
                    if (!timeTableCell.IsFill)
                    {
                        ContextMenuStrip.Items["FreeText"].Visible = true;
                    }
                    else
                    {
                        ContextMenuStrip.Items["Heading"].Visible = true;
                        if (!string.IsNullOrEmpty(timeTableCell.Header))
                        {
                            ContextMenuStrip.Items["CopyHeader"].Visible = true;
                        }
                        ContextMenuStrip.Items["DeletEntry"].Visible = true;
                        ContextMenuStrip.Items["DelReferee"].Visible = true;
                    }
                    // Selects the right-clicked cell so that the menu handlers, which act on
                    // _selectedCell, act on this cell.
                    SelectCell(timeTableCell.Id);
                    break;

                case "Label":
                case "TimeTablePage":
                    DisableContextMenuItems();
                    break;
            }
        }

        /// <summary>
        /// Hides every cell-specific item. The day-properties item stays visible, and it is the
        /// only item left for a Label or for the page itself.
        /// </summary>
        private void DisableContextMenuItems()
        {
            ContextMenuStrip.Items["FreeText"].Visible = false;
            ContextMenuStrip.Items["Heading"].Visible = false;
            ContextMenuStrip.Items["CopyHeader"].Visible = false;
            ContextMenuStrip.Items["DeletEntry"].Visible = false;
            ContextMenuStrip.Items["DelReferee"].Visible = false;
            ContextMenuStrip.Items["Separator"].Visible = false;
        }

        /// <summary>
        /// окно редактирования параметров
        /// </summary>
        private void DayPropertyClick(object sender, EventArgs e)
        {
            try
            {
                DayPropety dialog = new DayPropety(_dayId);
                // Any result other than Cancel rebuilds the whole grid, because the dialog may
                // change the courts, the round count or the time places.
                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    ReloadDay();
                }
            }
            catch (Exception exp)
            {
                // Any exception from the dialog or from the reload is shown as a message instead
                // of being thrown out of the menu handler.
                GenericMetod.ErrorMessage(exp.Message, "DayPropertyClick");
            }

        }
        /// <summary>
        /// заголовки матчей
        /// </summary>
        private void HeadingClick(object sender, EventArgs e)
        {
            if (_selectedCell != null)
            {
                _selectedCell.SetHeading();
            }
        }
        /// <summary>
        /// Удалить судью на этой ячейке
        /// </summary>
        private void DelRefereeClick(object sender, EventArgs e)
        {
            if (_selectedCell != null)
            {
                _selectedCell.DelReferee();
            }
        }
        /// <summary>
        /// свободный текст туру
        /// </summary>
        private void FreeTexClick(object sender, EventArgs e)
        {
            // Shares EnterCell with a double-click and the Enter key, so an empty cell opens the
            // announcement editor and a filled cell opens the result dialog.
            EnterCell();
        }
        /// <summary>
        /// скопирова
        /// </summary>
        private void CopyHeaderClick(object sender, EventArgs e)
        {
            // Does nothing unless the selected cell holds a match, because the header belongs to a
            // match.
            if (_selectedCell == null || !_selectedCell.IsFill) return;//если нет выделенной ячейки
            foreach (TimeTableCell timeTableCell in _timeTableCells)
            {
                // Copies the header to every cell with the same Num, skipping cells that hold the
                // same match as the selected cell, which includes the selected cell itself.
                if (timeTableCell.Num == _selectedCell.Num && _selectedCell.Match != timeTableCell.Match)
                {
                    timeTableCell.Header = _selectedCell.Header;
                }
            }
        }
        /// <summary>
        /// удалить заполнение ячейки
        /// </summary>
        private void DeletEntryClick(object sender, EventArgs e)
        {
            DeletCell();
        }
        /// <summary>
        /// движение мыши по панели
        /// </summary>
        private void PanelMouseMove(object sender, MouseEventArgs e)
        {
            // Dragging with the left button both selects the cell and starts the drag. The cell
            // object is the drag data that PanelDragDrop recognises by its type.
            if (e.Button == MouseButtons.Left)
            {
                TimeTableCell timeTableCell = (TimeTableCell)sender;
                // The cell is looked up by list position, and SelectCell is called only when it is
                // not already selected, so scrolling into view happens once per drag.
                if (!_timeTableCells[timeTableCell.Id].IsSelected)
                {
                    SelectCell(timeTableCell.Id);
                }
                timeTableCell.DoDragDrop(_timeTableCells[timeTableCell.Id], DragDropEffects.Move);
            }
        }
        /// <summary>
        ///нажали кнопку мыши на панели 
        /// </summary>
        private void PanelMouseClick(object sender, MouseEventArgs e)
        {
            // Clicks on the bare panel are ignored. Only cell clicks change the selection.
            if (sender.GetType() == typeof(Panel)) return;//клик по самой панеле
            // Only single clicks are taken here. A double-click is handled by PanelDoubleClick.
            if (e.Clicks != 1) return;//уберем повторные нажатия на кнопку
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                TimeTableCell timeTableCell = (TimeTableCell)sender;
                SelectCell(timeTableCell.Id);
            }
            // Focus goes back to the page so that arrow, Delete and Enter keys reach
            // OnPreviewKeyDown.
            Focus();
        }
        /// <summary>
        /// двойной щелчок по панели 
        /// </summary>
        private void PanelDoubleClick(object sender, EventArgs e)
        {
            // DoubleClick delivers plain EventArgs, so the button is checked only when the
            // arguments are mouse arguments.
            var me = e as MouseEventArgs;
            if (me != null && (me.Button == MouseButtons.Left))
            {
                EnterCell();
            }
        }
        /// <summary>
        /// удаляем матч из ячейки (возвращаем в список матчей для расстановки на файзной сетке матч)
        /// </summary>
        private void DeletCell()
        {
            if (_selectedCell == null) return;
            if (_selectedCell.IsFill)
            {
                // The id is saved before Match is set to -1, the value this page uses for no
                // match, so the event can still report which match was taken out.
                int matchId = _selectedCell.Match;
                _selectedCell.Match = -1;
                // Reports false so that the listener can return the match to the list of unplaced
                // matches.
                PageChangeEvent(false, matchId);
                foreach (TimeTableCell timeTableCell in _timeTableCells)
                {
                    if (!timeTableCell.IsFill && timeTableCell.Id != _selectedCell.Id)
                    {
                        // Every other empty cell has its background recomputed, because freeing a
                        // match can change how the empty cells are coloured.
                        timeTableCell.RefreshBackColor();
                    }
                }
            }
            else
            {
                // An empty cell has no match to return, so deleting only clears its announcement
                // text.
                _selectedCell.Announcement = string.Empty;
            }
        }
        //вход в ячейку
        private void EnterCell()
        {
            if (_selectedCell == null) return;
            if (_selectedCell.IsFill)
            {
                // The winner event is raised only when the result dialog closes with OK. Other
                // results change nothing outside the cell.
                if (_selectedCell.SetResultToMatch() == DialogResult.OK)
                {
                    PageChangeMatchWinnerEvent();
                }
            }
            else
            {
                _selectedCell.SetAnnouncement();
            }
        }
        /// <summary>
        ///нажатие кнопки на заполняющем ячейку лейбле
        /// </summary>
        private void LabelClick(object sender, EventArgs e)
        {
            // Right clicks return early, leaving the selection and the highlighting to the
            // context-menu path.
            if (((MouseEventArgs)e).Button == MouseButtons.Right) return;
            Label label = (Label)sender;
            TimeTableCell parent = (TimeTableCell)label.Parent;
            SelectCell(parent.Id);
            foreach (TimeTableCell item in _timeTableCells)
            {
                // Highlighting is cleared on every cell first, so only the player on the label
                // that was clicked stays highlighted.
                item.ClearLabelFont();
            }
            // A label without a Tag only selects the cell. A tagged label has its tag highlighted
            // in every cell of the day.
            if (label.Tag != null)
            {
                foreach (TimeTableCell item in _timeTableCells)
                {
                    item.IlluminatePlayer(label.Tag);
                }
            }
            Focus();
        }
        /// <summary>
        /// выделение ячейки 
        /// </summary>
        private void SelectCell(int id)
        {
            // Indexes the list by id, so the id must be a list position between 0 and Count-1.
            if (_timeTableCells == null) return;
            TimeTableCell timeTableCell = _timeTableCells[id];
            // The previous cell is cleared only when it is a different cell. Selecting the same
            // cell again keeps it highlighted.
            if (_selectedCell != null && id != _selectedCell.Id)
            {
                _selectedCell.IsSelected = false;
            }
            _selectedCell = timeTableCell;
            _selectedCell.IsSelected = true;
            // Brings the selection into view, so moving with the arrow keys scrolls the panel
            // along with it.
            _panelForCells.ScrollControlIntoView(_selectedCell);
        }
        /// <summary>
        /// трансфер элемента пекретаскиванием
        /// </summary>
        private void PanelDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                TimeTableCell dropCell = (TimeTableCell)sender;
                // The drag data type tells the drops apart: an int is a match id from the match
                // list, a string is a referee id, and a TimeTableCell is a cell dragged from this
                // grid.
                if (e.Data.GetDataPresent(typeof(int).ToString()))//перетягивают матч из списка матчей
                {
                    int matchId = (int)e.Data.GetData(typeof(int).ToString());
                    // Negative ids are ignored, so -1 can never be placed as a match.
                    if (matchId >= 0)
                    {
                        dropCell.Match = matchId;
                        PageChangeEvent(true, matchId);
                    }
                }
                else if (e.Data.GetDataPresent(typeof(string).ToString()))
                {
                    // A referee can be dropped only on a filled cell. The string is parsed with
                    // Convert.ToInt32, and a non-numeric value throws into the catch below.
                    if (dropCell.IsFill)
                    {
                        int matchId = dropCell.Match;
                        int refereeId = Convert.ToInt32(e.Data.GetData(typeof(string).ToString()));
                        Singleton.Instance.Tournament.SetRefereeToMatch(matchId, refereeId);
                        // Assigning the same match id again lets the cell show the newly set
                        // referee.
                        dropCell.Match = matchId;//обновить матч
                    }
                }
                else if (e.Data.GetDataPresent(typeof(TimeTableCell)))//проиходит перенос ячеек
                {
                    TimeTableCell selectCell = (TimeTableCell)e.Data.GetData(typeof(TimeTableCell));
                    // A cell dropped on itself returns before the selection is cleared or the day
                    // is refreshed.
                    if (selectCell == dropCell)
                    {
                        return;
                    }
                    // Swaps the contents of the two cells. The source's match, fill state and
                    // announcement are saved before it is cleared. For example, if A holds match 7
                    // and B holds announcement x, A ends with x and B with match 7.
                    int matchId = selectCell.Match;
                    bool selectCellIsFull = selectCell.IsFill;
                    string announcement = selectCell.Announcement;
                    selectCell.Match = -1;
                    if (dropCell.IsFill)
                    {
                        selectCell.Match = dropCell.Match;
                        dropCell.Match = -1;
                    }
                    else
                    {
                        selectCell.Announcement = dropCell.Announcement;
                    }
                    if (selectCellIsFull)
                    {
                        dropCell.Match = matchId;
                    }
                    else
                    {
                        dropCell.Announcement = announcement;
                    }
                }
                // Every cell is unselected before the drop target is selected, so that after a
                // drag only the target is highlighted.
                foreach (TimeTableCell timeTableCell in _timeTableCells)//очищаем все ячейки от выделения
                {
                    timeTableCell.IsSelected = false;
                    timeTableCell.ClearLabelFont();
                }
                SelectCell(dropCell.Id);
                // Reprints every cell, because a swap or a new referee can change what other cells
                // show.
                RefreshDay();
            }
            catch (Exception exp)
            {
                GenericMetod.ErrorMessage(exp.Message, "PanelDragDrop");
            }
        }
        /// <summary>
        /// Reprints every other filled cell that shows matchId. For each such cell it first follows
        /// that cell's NextMatchId the same way, so the change passes along the chain of following
        /// matches.
        /// </summary>
        internal void ChangeMatchWinner(object sender, int matchId)
        {
            foreach (TimeTableCell timeTableCell in _timeTableCells)
            {
                if (timeTableCell != sender && timeTableCell.IsFill && matchId == timeTableCell.Match)
                {
                    ChangeMatchWinner(timeTableCell, timeTableCell.NextMatchId);
                    timeTableCell.PrintMatchInfo();
                }
            }
        }
        #region перерасчет дня при изменении извне
        /// <summary>
        /// обновить день
        /// </summary>
        public void RefreshDay()
        {
            // Redraws every cell's match text from the current tournament data without rebuilding
            // the grid.
            foreach (TimeTableCell timeTableCell in _timeTableCells)
            {
                timeTableCell.PrintMatchInfo();
            }
        }
        #endregion
        /// <summary>
        /// освобождение памяти
        /// </summary>
        public new void Dispose()
        {
            base.Dispose();
            DisposeCell();
        }

        private void DisposeCell()
        {
            foreach(TimeTableCell timeTableCell in _timeTableCells)
            {
                timeTableCell.Dispose();
            }
        }

        #region перезагрузка самой страницы, клавиши, перерисовка

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The panel fills the page minus the header strips. A page of 800x600 gives a panel of
            // 750x560.
            _panelForCells.Size = new Size(Size.Width - _panelForCellsLocation.X,
                Size.Height - _panelForCellsLocation.Y);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (_selectedCell == null) return;
            // The move starts from the selected cell's id. Up and Down step one place within a
            // court, because ids run down each court before moving to the next one.
            int to = _selectedCell.Id;
            switch (e.KeyValue)
            {
                case (int)Keys.Down:
                    to++;
                    break;
                case (int)Keys.Up:
                    to--;
                    break;
                case (int)Keys.Left:
                    // Left and Right move a whole court at a time by subtracting or adding the
                    // round count. This matches the id layout only when every court has
                    // _roundsCount places. With 3 rounds, Right from id 1 goes to id 4.
                    to -= _roundsCount;
                    break;
                case (int)Keys.Right:
                    to += _roundsCount;
                    break;
                // Delete goes on to the bounds check with the id unchanged, so the same cell is
                // selected again after it is emptied.
                case (int)Keys.Delete:
                    DeletCell();
                    break;
                // Enter returns straight away, so no reselection or repaint follows the dialog.
                case (int)Keys.Enter:
                    EnterCell();
                    return;
                default:
                    return;
            }
            // Moves past the first or last cell are ignored, and the selection stays where it was.
            if (to >= 0 && to < _timeTableCells.Count)
            {
                SelectCell(to);
                Invalidate();
            }
        }
        /// <summary>
        /// при сокрытии себя 
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The day is refreshed and focused only when the parent's Tag is null, so the data
            // shown catches up with changes made while the page was hidden.
            if (Parent != null && Parent.Tag == null)
            {
                RefreshDay();
                Focus();
            }
        }
        /// <summary>
        /// перерисовка
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int i = 0;
            foreach (NameLocation nameLocation in _courtsNameLocation)
            {
                // A court name is drawn only while its scrolled x stays at or right of the panel's
                // left edge. With a horizontal scroll of 150, court 0's name at 110 moves to -40
                // and is skipped.
                if (nameLocation.Location.X - _panelForCells.HorizontalScroll.Value >= _panelForCellsLocation.X)
                {
                    TextRenderer.DrawText(e.Graphics, nameLocation.Text, Font,
                        new Point(nameLocation.Location.X - _panelForCells.HorizontalScroll.Value, 0), Color.Black,
                        TextFormatFlags.TextBoxControl);
                }
                // The line before column i sits at 50 + i*200 minus the scroll, and it is skipped
                // once it scrolls left of x 50, so it never draws over the round strip.
                if (_panelForCellsLocation.X - _panelForCells.HorizontalScroll.Value + i * _cellSize.Width >= _panelForCellsLocation.X)
                {
                    e.Graphics.DrawLine(Pens.Black,
                        new Point(_panelForCellsLocation.X + i * _cellSize.Width - _panelForCells.HorizontalScroll.Value, 0), new Point(_panelForCellsLocation.X + i * _cellSize.Width - _panelForCells.HorizontalScroll.Value, _panelForCellsLocation.Y));
                }
                i++;
            }
            // After the loop, i equals the court count, so this draws the closing line at the
            // right edge of the last column, with no visibility check.
            e.Graphics.DrawLine(Pens.Black,
                new Point(_panelForCellsLocation.X + i * _cellSize.Width - _panelForCells.HorizontalScroll.Value, 0), new Point(_panelForCellsLocation.X + i * _cellSize.Width - _panelForCells.HorizontalScroll.Value, _panelForCellsLocation.Y));
            i = 0;
            foreach (NameLocation nameLocation in _roundsNameLocation)
            {
                // A round number is hidden once scrolling moves it above the panel's top edge at y
                // 40.
                if (nameLocation.Location.Y - _panelForCells.VerticalScroll.Value >= _panelForCellsLocation.Y)
                {
                    TextRenderer.DrawText(e.Graphics, nameLocation.Text, Font,
                        new Point(nameLocation.Location.X, nameLocation.Location.Y - _panelForCells.VerticalScroll.Value), Color.Black,
                        TextFormatFlags.TextBoxControl);
                }
                if (_panelForCellsLocation.Y - _panelForCells.VerticalScroll.Value + i * _cellSize.Height >= _panelForCellsLocation.Y)
                {
                    e.Graphics.DrawLine(Pens.Black,
                        new Point(0, _panelForCellsLocation.Y + i * _cellSize.Height - _panelForCells.VerticalScroll.Value), new Point(_panelForCellsLocation.X, _panelForCellsLocation.Y + i * _cellSize.Height - _panelForCells.VerticalScroll.Value));
                }
                i++;
            }
            // Closes the last row at 40 + rounds*110 minus the vertical scroll.
            e.Graphics.DrawLine(Pens.Black,
                new Point(0, _panelForCellsLocation.Y + i * _cellSize.Height - _panelForCells.VerticalScroll.Value), new Point(_panelForCellsLocation.X, _panelForCellsLocation.Y + i * _cellSize.Height - _panelForCells.VerticalScroll.Value));
        }
        /// <summary>
        /// обработка клавиш при перемещении по дню (пример тут http://www.cyberforum.ru/windows-forms/thread568324.html
        /// в полях для ввода теста не нажатия клавиш не передаются сдесь
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true marks the four arrow keys as input keys for this page, so they are
            // not used to move focus between controls.
            if (keyData == Keys.Down || keyData == Keys.Up || keyData == Keys.Left || keyData == Keys.Right)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            //Двигаем регион скрола в данном случае по Y
            int y = _panelForCells.AutoScrollPosition.Y + e.Delta;
            // Horizontal scroll is reset to 0 on every wheel turn.
            _panelForCells.AutoScrollPosition = new Point(0, -1 * y);
            // Repaints so that the round labels follow the new vertical scroll.
            Invalidate();

        }
        #endregion
    }
}
