/*
 * Draws one slot of a timetable grid as a WinForms control: a cell for a given day, court and row
 * that holds either a scheduled match or free announcement text. The constructor places the cell
 * by court column and row, adds four name labels, and loads the match through ReloadMatch and then
 * PrintMatchInfo. Later changes go through the Match property, which writes to the tournament via
 * the Singleton and repeats that reload-then-print sequence. PrintMatchInfo fills the labels and
 * the cached event line, and OnPaint draws the heading, event, "vs" and result line around them.
 * Drag-over, selection and player highlighting only change colors, and RefreshBackColor recomputes
 * the background from the match color, the default setting and the selection state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner.TimeTable
{
    /// <summary>
    /// Child labels Name11 and Name12 show the first side and Name21 and Name22 the second; their
    /// Tag holds the player identifier that IlluminatePlayer compares against.
    /// </summary>
    internal sealed class TimeTableCell : Control
    {
        public event EventHandler LabelsClicked;
        public event ChangeMatchWinner ChangeMatchWinnerEvent;
        /// <summary>
        /// _courtId, _day and _num are the slot coordinates passed to SetMatchToTime; _num is also
        /// the row used for the vertical position.
        /// </summary>
        private readonly int _courtId;
        private readonly int _day;
        private readonly int _id;
        private readonly int _num;
        private readonly TimePlace _timePlace;
        private readonly Color _selectedColor = Color.FromArgb(183,211,239);
        /// <summary>
        /// Holds the unselected color last computed by RefreshBackColor, so selection can be turned
        /// off without recomputing it.
        /// </summary>
        private Color _backColor;
        private bool _isSelected;
        private Match _match;
        /// <summary>
        /// Cached category line built by PrintMatchInfo and drawn by OnPaint at y = 14.
        /// </summary>
        private string _event;

        public TimeTableCell(int court, int courtId, int num, int id, int day, TimePlace timePlace, Size size)
        {
            DoubleBuffered = true;
            Font = DefaultFont;
            _id = id;
            _day = day;
            _courtId = courtId;
            _num = num;
            _backColor = pt.Settings.Instance.defaultColor;
            _timePlace = timePlace;
            Name = $"id = {id}, day = {day}, courtId = {courtId}, num = {num}";
            SuspendLayout();

            AllowDrop = true;
            Size = size;
            // court is only the column index used for placement, unlike courtId; e.g. size
            // 150x110, court 2, num 3 gives location (300, 330).
            Location = new Point(court * Size.Width, num * Size.Height);
            BackColor = _backColor;

            // Skipping i == 2 leaves a gap in the label rows: the labels sit at y = 27, 40, 66 and
            // 79, and the gap at 53 is where OnPaint draws the "vs" text.
            for (var i = 0; i < 5; i++)
            {
                if (i == 2)
                    i++;
                var label = new Label { AutoSize = true, Location = new Point(1, 27 + i * 13) };
                switch (i)
                {
                    case 0:
                        label.Name = "Name11";
                        break;
                    case 1:
                        label.Name = "Name12";
                        break;
                    case 3:
                        label.Name = "Name21";
                        break;
                    case 4:
                        label.Name = "Name22";
                        break;
                }
                Controls.Add(label);
                // The labels cover most of the cell, so their mouse events are forwarded to the
                // cell's own handlers.
                label.MouseDoubleClick += MouseLabelDoubleClick;
                label.MouseClick += MouseLabelClick;
                label.MouseMove += MouseLabelMove;
            }
            ResumeLayout(false);
            // PrintMatchInfo needs _match, so ReloadMatch must run first.
            ReloadMatch();
            PrintMatchInfo();
        }

        #region Properties

        public int Id => _id;
        public int NextMatchId => _match.NextMatchId;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                RefreshBackColor();
            }
        }

        public bool IsFill => _timePlace.IsMatch;
        public int Num => _num;

        public string Announcement
        {
            get { return _timePlace.Announcement; }
            set
            {
                _timePlace.Announcement = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Getter returns the id stored in the TimePlace. A positive value schedules that match
        /// here. -1 clears the cell and also removes the current match from the tournament grid. 0
        /// or other negatives only clear the cell locally.
        /// </summary>
        public int Match
        {
            get { return _timePlace.MatchId; }
            set
            {
                try
                {
                    if (value > 0)
                    {
                        // An occupied cell is wiped first so names from the previous match do not
                        // stay on the labels.
                        if (IsFill)
                            ClearLabls();
                        Singleton.Instance.Tournament.SetMatchToTime(value, _day, _courtId, _num);
                        // ReloadMatch reads the id from _timePlace, not from value.
                        ReloadMatch();
                        Announcement = string.Empty;
                        PrintMatchInfo();
                    }
                    else
                    {
                        ClearLabls();
                        // Set through the field rather than the Announcement property, so no
                        // Invalidate happens here; the finally block repaints instead.
                        _timePlace.Announcement = "";
                        if (value == -1) 
                            if (_timePlace.IsMatch)
                                Singleton.Instance.Tournament.DelMatchFromTimeGrid(_timePlace.MatchId);
                        _match = null;
                    }
                }
                catch (Exception ex)
                {
                    GenericMetod.ErrorMessage(ex.Message, "MatchSet");
                }
                finally
                {
                    PrintMatchInfo();
                    // RefreshBackColor returns false when the color did not change; in that case
                    // no repaint was triggered by BackColor, so the cell is invalidated
                    // explicitly.
                    if (!RefreshBackColor())
                        Invalidate();
                }
            }
        }

        public string Header
        {
            get { return _match?.heading; }
            // Empty text and a cell without a loaded match are both ignored, so an empty heading
            // cannot be stored through this setter.
            set
            {
                if (_match == null) return;
                if (value == string.Empty) return;
                _match.heading = value;
                Invalidate();
            }
        }

        #endregion

        internal void PrintMatchInfo()
        {
            try
            {
                // Both early returns still run the finally block, which recenters the labels and
                // refreshes the background.
                if (!_timePlace.IsMatch) return;
                if (_match == null) return;
                ClearLabls();
                // Установка номера категории по матчу
                var category = Singleton.Instance.Tournament.GetMatchCategory(_match.MatchId, out bool isMainDraw, out int tournamentType);

                // Doubles branch: each side spans two labels, one per partner.
                if (!Singleton.Instance.Tournament.GetAgeCategory(category).IsSingle)
                {
                    // An empty Player1 means the side is not decided yet; the tags take both
                    // candidate identifiers so either can be highlighted.
                    if (_match.Player1 == string.Empty)
                    {
                        Controls["Name12"].Tag = _match.Pretender1stPlayer2;
                        Controls["Name11"].Tag = _match.Pretender1stPlayer1;
                        // A text such as "A або B" is split on "або" into "A" and "B"; the second
                        // line gets the resource prefix before "B".
                        if (_match.Team1.Contains(" або "))
                        {
                            string[] separator = { "або" };
                            var names = _match.Team1.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                            Controls["Name11"].Text = names[0].Trim();
                            Controls["Name12"].Text = Resources.TimeTableCell_PrintMatchInfo_або_ + names[1].Trim();
                        }
                    }
                    else
                    {
                        var player = Singleton.Instance.Tournament.GetPlayerByPass(category, _match.Player1);
                        Controls["Name12"].Tag = player.BasePassDbl1;
                        Controls["Name11"].Tag = player.BasePassDbl2;
                        // The side that matches Winner is drawn bold on both partner labels.
                        Controls["Name12"].Font = new Font(Font, _match.Player1 == _match.Winner ? FontStyle.Bold : FontStyle.Regular);
                        Controls["Name11"].Font = new Font(Font, _match.Player1 == _match.Winner ? FontStyle.Bold : FontStyle.Regular);
                        if (_match.Team1.Contains("/"))
                        {
                            // Splitting at most into two parts breaks "X / Y" at the first slash
                            // only; without a slash the labels keep the empty text from
                            // ClearLabls.
                            var names = _match.Team1.Split("/".ToCharArray(), 2);
                            if (names.Length > 1)
                            {
                                Controls["Name11"].Text = names[0].Trim();
                                Controls["Name12"].Text = names[1].Trim();
                            }
                        }
                    }
                    if (_match.Player2 == string.Empty)
                    {
                        Controls["Name22"].Tag = _match.Pretender2ndPlayer2;
                        Controls["Name21"].Tag = _match.Pretender2ndPlayer1;
                        if (_match.Team2.Contains(" або "))
                        {
                            string[] separator = { "або" };
                            var names = _match.Team2.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                            Controls["Name21"].Text = names[0].Trim();
                            Controls["Name22"].Text = Resources.TimeTableCell_PrintMatchInfo_або_ + names[1].Trim();
                        }
                    }
                    else
                    {
                        var player = Singleton.Instance.Tournament.GetPlayerByPass(category, _match.Player2);
                        Controls["Name22"].Tag = player.BasePassDbl1;
                        Controls["Name21"].Tag = player.BasePassDbl2;
                        Controls["Name22"].Font = new Font(Font, _match.Player2 == _match.Winner ? FontStyle.Bold : FontStyle.Regular);
                        Controls["Name21"].Font = new Font(Font, _match.Player2 == _match.Winner ? FontStyle.Bold : FontStyle.Regular);
                        if (_match.Team2.Contains("/"))
                        {
                            var names = _match.Team2.Split("/".ToCharArray(), 2);
                            if (names.Length > 1)
                            {
                                Controls["Name21"].Text = names[0].Trim();
                                Controls["Name22"].Text = names[1].Trim();
                            }
                        }
                    }
                }
                else
                {
                    // Singles branch: the first side is written on Name11 and the second on
                    // Name22, the outer rows, unless an "або" text needs both rows of a side.
                    if (_match.Player1 == string.Empty)
                    {
                        Controls["Name12"].Tag = _match.Pretender1stPlayer2;
                        Controls["Name11"].Tag = _match.Pretender1stPlayer1;
                    }
                    else
                    {
                        Controls["Name11"].Tag = _match.Player1;
                        Controls["Name11"].Font = new Font(Font, _match.Player1 == _match.Winner ? FontStyle.Bold : FontStyle.Regular);
                    }
                    if (_match.Player2 == string.Empty)
                    {
                        Controls["Name22"].Tag = _match.Pretender2ndPlayer2;
                        Controls["Name21"].Tag = _match.Pretender2ndPlayer1;
                    }
                    else
                    {
                        Controls["Name22"].Tag = _match.Player2;
                        Controls["Name22"].Font = new Font(Font, _match.Player2 == _match.Winner ? FontStyle.Bold : FontStyle.Regular);
                    }
                    if (_match.Team1.Contains(" або "))
                    {
                        string[] separator = { "або" };
                        var names = _match.Team1.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                        Controls["Name11"].Text = names[0].Trim();
                        Controls["Name12"].Text = Resources.TimeTableCell_PrintMatchInfo_або_ + names[1].Trim();
                    }
                    else
                        Controls["Name11"].Text = _match.Team1;
                    if (_match.Team2.Contains(" або "))
                    {
                        string[] separator = { "або" };
                        var names = _match.Team2.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                        Controls["Name21"].Text = names[0].Trim();
                        Controls["Name22"].Text = Resources.TimeTableCell_PrintMatchInfo_або_ + names[1].Trim();
                    }
                    else
                        Controls["Name22"].Text = _match.Team2;
                }
                // E.g. a category printed as "U14" gives "U14 ВТ2" when tournamentType is 2, "U14
                // (Q)" for a qualifying draw, and "U14 " with a trailing space for the main draw.
                var eventName = Singleton.Instance.Tournament.GetAgeCategory(category).ToString();
                if (tournamentType > 0)
                    eventName += $" ВТ{tournamentType}";
                else
                    eventName = eventName + " " + (isMainDraw ? "" : "(Q)");
                _event = eventName;
            }
            catch (Exception ex)
            {
                // Errors are reported, not rethrown, so a cell with broken match data still lays
                // out and colors itself.
                GenericMetod.ErrorMessage(ex.Message, "PrintMatchInfo");
            }
            finally
            {
                CentralLabels();
                RefreshBackColor();
            }
        }

        public DialogResult SetResultToMatch()
        {
            var ret = DialogResult.Abort;
            if (_timePlace.IsMatch)
            {
                // A match that failed to load or still holds a Q or LL placeholder cannot take a
                // result, and the call returns Abort.
                if (_match == null || _match.Player1 == "Q" || _match.Player1 == "LL" || _match.Player2 == "Q" || _match.Player2 == "LL") 
                    return ret;
                // The winner is captured before the dialog so a change can be detected afterwards.
                var winner = _match.Winner;
                var category = Singleton.Instance.Tournament.GetMatchCategoryId(Match, out bool isMainDraw);
                ret = Singleton.Instance.SetResultToMatch(_match, category, isMainDraw);
                // When the winner changes the cell itself is not repainted here; handlers of
                // ChangeMatchWinnerEvent receive the next match id to update the bracket;
                // otherwise only this cell is refreshed.
                if (winner != _match.Winner)
                    ChangeMatchWinnerEvent(this, _match.NextMatchId);
                else
                {
                    PrintMatchInfo();
                    Invalidate();
                }
            }
            return ret;
        }

        public void SetAnnouncement()
        {
            // Free text is only edited on cells without a match; the dialog returns the entered
            // text in its Tag.
            if (!_timePlace.IsMatch)
            {
                var header = new Heading(Announcement, "Вільний текст");
                if (header.ShowDialog() == DialogResult.OK)
                    Announcement = header.Tag.ToString();
            }
        }

        public void SetHeading()
        {
            if (!_timePlace.IsMatch) return;
            var header = new Heading(Header, "Заголовок");
            if (header.ShowDialog() == DialogResult.OK)
                Header = header.Tag.ToString();
        }

        /// <summary>
        /// Three drag formats are told apart: player strings may only land on match cells, match
        /// numbers only on empty cells with no announcement, and another cell anywhere except onto
        /// itself. Accepted targets turn yellow until OnDragLeave.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            // Якщо таскаються гравці
            if (e.Data.GetDataPresent("System.String"))
            {
                if (_timePlace.IsMatch)
                {
                    e.Effect = DragDropEffects.Move;
                    BackColor = Color.Yellow;
                }
                else
                    e.Effect = DragDropEffects.None;
                return;
            }
            // Якщо таскаються номера матчів 
            if (e.Data.GetDataPresent("System.Int32"))
            {
                if (_timePlace.IsMatch || _timePlace.Announcement != "")
                    e.Effect = DragDropEffects.None;
                else
                {
                    e.Effect = DragDropEffects.Move;
                    BackColor = Color.Yellow;
                }
                return;
            }
            // Якщо таскаються інші матчі
            if (e.Data.GetDataPresent(typeof(TimeTableCell)))
            {
                if (((TimeTableCell) e.Data.GetData(typeof (TimeTableCell))).Id == _id)
                    e.Effect = DragDropEffects.Scroll;
                else
                {
                    e.Effect = DragDropEffects.Move;
                    BackColor = Color.Yellow;
                }
                return;
            }
            // Any other data format is accepted as Move without highlighting.
            e.Effect = DragDropEffects.Move;
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            // Only the yellow drag highlight is undone; other colors are left alone.
            if (BackColor == Color.Yellow)
                RefreshBackColor();
        }

        public bool RefreshBackColor()
        {
            // Uses the match color only when the slot is a match and the match is loaded;
            // otherwise the default color from settings.
            var color = _timePlace.IsMatch ? _match != null ? _match.matchColor : pt.Settings.Instance.defaultColor : pt.Settings.Instance.defaultColor;
            _backColor = color;
            // Selection overrides the computed color but does not replace _backColor.
            if (_isSelected)
                color = _selectedColor;
            if (color == BackColor) return false;
            BackColor = color;
            return true;
        }

        private void ReloadMatch()
        {
            try
            {
                _match = _timePlace.IsMatch
                    ? Singleton.Instance.Tournament.GetMatch(_timePlace.MatchId)
                    : null;
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "ReloadMatch");
            }
        }

        /// <summary>
        /// Resets every child control, not just the four name labels, and drops any bold winner
        /// font.
        /// </summary>
        private void ClearLabls()
        {
            foreach (Control label in Controls)
            {
                label.Text = "";
                label.Font = new Font(label.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Undoes IlluminatePlayer by returning all labels to black.
        /// </summary>
        public void ClearLabelFont()
        {
            foreach (var label in Controls)
            {
                if (label.GetType() == typeof (Label))
                    ((Label) label).ForeColor = Color.Black;
            }
            CentralLabels();
        }

        public void CentralLabels()
        {
            foreach (var label in Controls)
            {
                if (label.GetType() == typeof (Label))
                    CentralLabel((Label)label);
            }
        }

        private void CentralLabel(Label l)
        {
            // E.g. a cell 150 wide and a label preferring 60 puts the label at x = 45; only the
            // horizontal position changes.
            l.Location = new Point((Size.Width - l.PreferredWidth) / 2, l.Location.Y);
        }

        public void DelReferee()
        {
            // IsFill checks the TimePlace only, so _match is assumed loaded whenever the slot is a
            // match.
            if (!IsFill)
                return;
            _match.RefereeId = -1;
            Invalidate();
        }

        #region Mouse events

        private void MouseLabelClick(object sender, EventArgs e)
        {
            // The sender passed on is the clicked label, not this cell.
            LabelsClicked(sender, e);
        }

        private void MouseLabelDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void MouseLabelMove(object sender, MouseEventArgs e)
        {
            // The event arguments are passed on unchanged, so the coordinates stay relative to the
            // label.
            OnMouseMove(e);
        }

        #endregion

        /// <summary>
        /// Compares each label's Tag with object.Equals, so both player and candidate identifiers
        /// set by PrintMatchInfo can match; ClearLabelFont resets the red.
        /// </summary>
        public void IlluminatePlayer(object basePass)
        {
            if (!IsFill)
                return;
            foreach (Control label in Controls)
                if (Equals(label.Tag, basePass))
                    label.ForeColor = Color.Red;
            CentralLabels();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Black, 0, 0, Size.Width, Size.Height);
            base.OnPaint(e);
            if (!_timePlace.IsMatch)
            {
                // Announcements are drawn bold, four points larger than the cell font, centered
                // and wrapped to the cell.
                if (!string.IsNullOrEmpty(_timePlace.Announcement))
                {
                    using (var announcementFont = new Font(Font.FontFamily, Font.Size + 4.0f, FontStyle.Bold))
                    TextRenderer.DrawText(e.Graphics, _timePlace.Announcement, announcementFont,
                        new Rectangle(new Point(0, 0), Size),
                        Color.Black,
                        TextFormatFlags.HorizontalCenter |
                        TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                }
            }
            if (_match != null)
            {
                // Fixed rows: heading at y = 1, event at 14, "vs" at 53 and the result line at 92,
                // each centered by measuring its text.
                if (!string.IsNullOrEmpty(_match.heading))
                    TextRenderer.DrawText(e.Graphics, _match.heading, Font,
                        new Point((Size.Width - TextRenderer.MeasureText(_match.heading, Font).Width) / 2, 1), Color.Black);

                string bottomStr;
                var refName = "";
                try
                {
                    refName = Singleton.Instance.Tournament.GetReferee(_match.RefereeId)._toString();
                }
                finally
                {
                    // The bottom line joins the result, match status and referee name with spaces.
                    bottomStr = _match.ResultString() + " " + _match.matchStatus + " " + refName;
                }
                if (!string.IsNullOrEmpty(bottomStr))
                    TextRenderer.DrawText(e.Graphics, bottomStr, Font,
                        new Point((Size.Width - TextRenderer.MeasureText(bottomStr, Font).Width) / 2, 92), Color.Black);

                if (!string.IsNullOrEmpty(_event))
                    TextRenderer.DrawText(e.Graphics, _event, Font,
                        new Point((Size.Width - TextRenderer.MeasureText(_event, Font).Width) / 2, 14), Color.Black);

                TextRenderer.DrawText(e.Graphics, Resources.TimeTableCell_vs, Font,
                    new Point((Size.Width - TextRenderer.MeasureText(Resources.TimeTableCell_vs, Font).Width) / 2, 53),
                    Color.Black);
            }
        }

        public new void Dispose()
        {
            // Child labels are disposed after the base control.
            base.Dispose();
            foreach (Control label in Controls)
                label.Dispose();
        }
    }


    /// <summary>
    /// Plain pair of a label text and its position.
    /// </summary>
    internal class NameLocation
    {
        public string Text;
        public Point Location;

        public NameLocation(string text, Point location)
        {
            Text = text;
            Location = location;
        }
    }
}
