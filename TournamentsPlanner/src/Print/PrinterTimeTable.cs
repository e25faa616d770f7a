/*
 * Prints one day's match schedule as a grid, with one column per court and one row per time slot,
 * followed by a footer table and a sponsor strip. Each PrintTimeTables call prints one page.
 * DrawTimeGrid resumes from the court and slot offsets stored in the paging fields and advances
 * them. It pages down through a block of courts' slots first, and only then moves to the next
 * block of courts. The caller keeps calling while PrintTimeTables returns true, and calls Clear
 * before printing the document again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using pt;

namespace TournamentsPlanner.Print
{
    internal class PrinterTimeTable : Printer
    {
        /// <summary>
        /// When true, each match cell's result line also shows the match referee.
        /// </summary>
        readonly bool _isShowReferee;
        /// <summary>
        /// Height reserved for the footer table. It is used when centring a short grid vertically
        /// and when placing the footer in landscape.
        /// </summary>
        readonly int _bottomTableHeight;

        /// <summary>
        /// These four fields carry paging state between successive calls for the same document. The
        /// page counters are 1-based. _tmpCourt and _tmpNum are the court and slot offsets where
        /// the next page starts. Clear resets them for the next print.
        /// </summary>
        int _pageNumberCourt = 1;
        /// <summary>
        /// Counts pages within the current block of courts. It is reset to 1 whenever the grid
        /// moves to the next block of courts.
        /// </summary>
        int _pageNumberNum = 1;
        int _tmpCourt;
        int _tmpNum;

        /// <summary>
        /// The day id given here is replaced by the one passed to each PrintTimeTables call.
        /// </summary>
        public PrinterTimeTable(PrintDocument aPrintDocument, int dayId, bool isShowReferee)
            : base(aPrintDocument)
        {
            _isShowReferee = isShowReferee;
            _bottomTableHeight = 40;
            DayId = dayId;
        }

        /// <summary>
        /// Must run before reprinting. Otherwise the next print resumes from the offsets where the
        /// previous one stopped.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            _pageNumberCourt = 1;
            _pageNumberNum = 1;
            _tmpCourt = 0;
            _tmpNum = 0;
        }

        /// <summary>
        /// Draws the title, grid, footer and sponsors in that order on every page. Only the grid
        /// decides the return value.
        /// </summary>
        public bool PrintTimeTables(Graphics g, int dayId)
        {
            DayId = dayId;

            PrintTitle(g);
            bool hasMorePages = DrawTimeGrid(g);
            PtintBottomTimeTable(g);
            PtintSponsors(g);

            return hasMorePages;
        }

        /// <summary>
        /// Draws one page of the grid starting at (_tmpCourt, _tmpNum), then updates those offsets
        /// for the next page. Returns true while any court or slot remains unprinted.
        /// </summary>
        bool DrawTimeGrid(Graphics g)
        {
            // Counted once per page, since this method runs once per PrintTimeTables call.
            PageNumber = PageNumber + 1;

            var fontDate = new Font(new FontFamily("Arial"), 5, FontStyle.Regular);
            var fontDateBold = new Font(new FontFamily("Arial"), 5, FontStyle.Bold);

            var fontLabelCourt = new Font(new FontFamily("Arial"), 12, FontStyle.Bold);
            var fontAnnouncement = new Font(new FontFamily("Arial"), 10, FontStyle.Regular);

            var fontSolidBrush = new SolidBrush(Color.Black);
            var penDark = new Pen(Color.Black);
            var format = new StringFormat(StringFormatFlags.NoClip)
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            Dictionary<int, Court> courts = Singleton.Instance.Tournament.GetCourts();
            Dictionary<int, List<TimePlace>> timeTable = Singleton.Instance.Tournament.GetTimeTable(DayId);

            // One text line. Each cell holds eight lines, and the font is scaled together with the
            // cell width.
            float height = fontDate.Height;
            int yStart = HeaderSize + 20;
            int cellWidth = 93;
            // Portrait holds at most 8 courts by 14 slots per page, and landscape holds 12 courts
            // by 8 slots.
            int maxColCountOnPage = 8;
            int maxColNumOnPage = 14;

            if (IsLandscape)
            {
                maxColCountOnPage = 12;
                maxColNumOnPage = 8;
            }

            int colCount = 0;
            int columns = 0;

            // The grid is read court by court. The slot count used for paging comes from the first
            // court's list alone.
            Dictionary<int, List<TimePlace>>.Enumerator e = timeTable.GetEnumerator();
            int slotsOnPage = 0;
            int slotCount = 0;
            int courtCount = timeTable.Count;

            if (e.MoveNext())
            {
                slotCount = e.Current.Value.Count;
                int courtsLeft = courtCount - _tmpCourt;
                int slotsLeft = slotCount - _tmpNum;
                // When the rest of the grid fits with room to spare in both directions, cells and
                // fonts grow by the smaller of the two spare ratios. For example, in portrait with
                // 7 slots and 4 courts left, factor = min(14/7, 8/4) = 2, so cells are 186 wide
                // and the fonts double.
                if (slotsLeft < maxColNumOnPage && courtsLeft < maxColCountOnPage)
                {
                    float factor = Math.Min(maxColNumOnPage / (float)slotsLeft,
                        maxColCountOnPage / (float)courtsLeft);
                    cellWidth = (int)(93 * factor);
                    fontDate = new Font(new FontFamily("Arial"), 5 * factor, FontStyle.Regular);
                    fontDateBold = new Font(new FontFamily("Arial"), 5 * factor, FontStyle.Bold);
                    fontAnnouncement = new Font(new FontFamily("Arial"), 10 * factor, FontStyle.Bold);
                    height = fontDate.Height;
                }

                // Eight lines per cell: heading, category, two lines per side, the separator line,
                // and the result line.
                int cellHeihgt = (int)(height * 8);

                // When the day has fewer slots than a page holds, the grid is centred vertically.
                // The space reserved below it covers the bottom table and the sponsor strip.
                if (slotCount < maxColNumOnPage)
                    yStart = HeaderSize + ((PageHeight - slotsLeft * cellHeihgt - SponsorImageHeight - _bottomTableHeight -
                        HeaderSize - 20) / 2);
                else if (IsLandscape)
                    yStart = HeaderSize + 20;

                int xStart;
                // With fewer courts left than a page holds, the grid is centred on the remaining
                // court count. Otherwise it is centred on a full page of columns. The extra 25 is
                // the slot-number column.
                if (courtsLeft < maxColCountOnPage)
                    xStart = LeftMargin + ((PageWidth - (courtsLeft * cellWidth) - 25 - LeftMargin - RightMargin) / 2);
                else
                    xStart = LeftMargin +
                        ((PageWidth - (maxColCountOnPage * cellWidth) - 25 - LeftMargin - RightMargin) / 2);

                // colCount counts every court seen, including ones skipped from earlier pages.
                // columns counts only the courts drawn on this page and gives their x position.
                do
                {
                    // Skips courts already printed on earlier court pages.
                    if (colCount < _tmpCourt)
                    {
                        colCount++;
                        continue;
                    }

                    // The bound reduces to colCount >= maxColCountOnPage * _pageNumberCourt. With
                    // 8 columns on court page 2 (_tmpCourt = 8), courts 8 to 15 are drawn and
                    // court 16 stops the page.
                    if (colCount > (maxColCountOnPage - 1) * _pageNumberCourt + _pageNumberCourt - 1)
                        break;

                    // Reset for every court, so after the loop it holds the number of slots drawn
                    // for the last court. The paging check below relies on this.
                    slotsOnPage = 0;

                    // Court header cell, sitting 20 units above the grid and shifted past the
                    // 25-wide slot-number column.
                    Rectangle rect = new Rectangle(xStart + (columns * cellWidth) + 25, yStart - 20,
                        cellWidth, 20);
                    g.DrawRectangle(penDark, rect);
                    string label = courts[e.Current.Key].ToString();
                    var rectF = (RectangleF)rect;
                    g.DrawString(label, fontLabelCourt, fontSolidBrush, rectF, format);

                    // Index of the slot within the court's full list, including slots skipped
                    // because earlier pages printed them.
                    int numPerCourt = 0;
                    foreach (var t in e.Current.Value)
                    {
                        if (numPerCourt < _tmpNum)
                        {
                            numPerCourt++;
                            continue;
                        }

                        // Reduces to numPerCourt >= maxColNumOnPage * _pageNumberNum. In portrait
                        // on slot page 2 (_tmpNum = 14), slots 14 to 27 may be drawn.
                        if (numPerCourt > (maxColNumOnPage - 1) * _pageNumberNum + _pageNumberNum - 1)
                            break;
                        // The slot-number column is drawn only beside the first court drawn on the
                        // page. The number shown is 1-based.
                        if (colCount == 0 || colCount == _tmpCourt)
                        {
                            rect = new Rectangle(xStart + (columns * cellWidth), yStart + (slotsOnPage * cellHeihgt),
                                25, cellHeihgt);
                            g.DrawRectangle(penDark, rect);
                            label = (numPerCourt + 1).ToString();
                            rectF = new RectangleF(xStart + (columns * cellWidth), yStart + (slotsOnPage * cellHeihgt),
                                25, cellHeihgt);
                            g.DrawString(label, fontLabelCourt, fontSolidBrush, rectF, format);
                        }

                        if (t.IsMatch)
                        {
                            //Таблиця розкладу
                            bool isMain;
                            string team1Player1 = "";
                            string team1Player2 = "";
                            string team2Player1 = "";
                            string team2Player2 = "";

                            Match match = Singleton.Instance.Tournament.GetMatch(t.MatchId);
                            int orderNum;
                            var categoryId = Singleton.Instance.Tournament.GetMatchCategory(match.MatchId, out isMain, out orderNum);
                            var ageCategory = Singleton.Instance.Tournament.GetAgeCategory(categoryId);
                            bool bold1 = false;
                            bool bold2 = false;
                            // Pairs have their team string split across two lines. For singles,
                            // the name is placed on one line. A side whose player is not yet set
                            // and whose team text lists alternatives separated by " або " shows
                            // the first alternative, then the second with the separator prefixed
                            // back.
                            if (!ageCategory.IsSingle)
                            {
                                if (match.Player1 == string.Empty)
                                {
                                    if (match.Team1.Contains(" або "))
                                    {
                                        string[] separators = new[] { "або" };
                                        string[] subStrings = match.Team1.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                                        team1Player1 = subStrings[0].Trim();
                                        // The split drops the separator word itself, and Trim
                                        // removes the surrounding spaces. That is why it is added
                                        // back before the second name.
                                        team1Player2 = "або " + subStrings[1].Trim();
                                    }
                                }
                                else
                                {
                                    // A known side is printed bold when its player is the match
                                    // winner.
                                    if (match.Player1 == match.Winner)
                                        bold1 = true;
                                    if (match.Team1.Contains("/"))
                                    {
                                        char[] spliter = "/".ToCharArray();
                                        // Splits at the first "/" only. For example, "A / B" gives
                                        // "A" and "B". A string with a single name leaves both
                                        // lines empty.
                                        string[] subStrings = match.Team1.Split(spliter, 2);
                                        if (subStrings.Length > 1)
                                        {
                                            team1Player1 = subStrings[0].Trim();
                                            team1Player2 = subStrings[1].Trim();
                                        }
                                    }
                                }

                                if (match.Player2 == string.Empty)
                                {
                                    if (match.Team2.Contains(" або "))
                                    {
                                        string[] separators = new[] { "або" };
                                        string[] subStrings = match.Team2.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                                        team2Player1 = subStrings[0].Trim();
                                        team2Player2 = "або " + subStrings[1].Trim();
                                    }
                                }
                                else
                                {
                                    if (match.Player2 == match.Winner)
                                        bold2 = true;
                                    if (match.Team2.Contains("/"))
                                    {
                                        char[] spliter = "/".ToCharArray();
                                        string[] subStrings = match.Team2.Split(spliter, 2);
                                        if (subStrings.Length > 1)
                                        {
                                            team2Player1 = subStrings[0].Trim();
                                            team2Player2 = subStrings[1].Trim();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (match.Team1.Contains(" або "))
                                {
                                    string[] separators = new[] { "або" };
                                    string[] subStrings = match.Team1.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                                    team1Player1 = subStrings[0].Trim();
                                    team1Player2 = "або " + subStrings[1].Trim();
                                }
                                else
                                {
                                    team1Player1 = match.Team1;
                                    if (match.Player1 == match.Winner)
                                        bold1 = true;
                                }

                                if (match.Team2.Contains(" або "))
                                {
                                    string[] separators = new[] { "або" };
                                    string[] subStrings = match.Team2.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                                    team2Player1 = subStrings[0].Trim();
                                    team2Player2 = "або " + subStrings[1].Trim();
                                }
                                else
                                {
                                    team2Player2 = match.Team2;
                                    if (match.Player2 == match.Winner)
                                        bold2 = true;
                                }
                            }

                            string heading = match.heading;
                            string category = Singleton.Instance.Tournament.GetAgeCategory(categoryId).ToString();
                            // A positive order number is appended with the " ВТ" prefix.
                            // Otherwise, matches outside the main draw are marked "(Q)".
                            if (orderNum > 0)
                                category = category + $" ВТ{orderNum}";
                            else
                                category = category + " " + (isMain ? "" : "(Q)");

                            // The referee name is added only when the constructor flag asks for
                            // it.
                            string resultLine = match.ResultString() + " " + match.matchStatus + " "
                                + (_isShowReferee
                                    ? Singleton.Instance.Tournament.GetReferee(match.RefereeId)._toString()
                                    : "");

                            // The eight text lines are drawn one line height apart from the top of
                            // the cell, each centred in the cell width.
                            rectF = new RectangleF(xStart + (columns * cellWidth) + 25,
                                yStart + (slotsOnPage * cellHeihgt) + 0 * height, cellWidth, height);
                            g.DrawString(heading, fontDate, fontSolidBrush, rectF, format);
                            rectF.Y = rectF.Y + height;
                            g.DrawString(category, fontDate, fontSolidBrush, rectF, format);
                            rectF.Y = rectF.Y + height;
                            g.DrawString(team1Player1, bold1 ? fontDateBold : fontDate, fontSolidBrush, rectF, format);
                            rectF.Y = rectF.Y + height;
                            g.DrawString(team1Player2, bold1 ? fontDateBold : fontDate, fontSolidBrush, rectF, format);
                            rectF.Y = rectF.Y + height;
                            g.DrawString(Properties.Resources.TimeTableCell_vs, fontDate, fontSolidBrush, rectF, format);
                            rectF.Y = rectF.Y + height;
                            g.DrawString(team2Player1, bold2 ? fontDateBold : fontDate, fontSolidBrush, rectF, format);
                            rectF.Y = rectF.Y + height;
                            g.DrawString(team2Player2, bold2 ? fontDateBold : fontDate, fontSolidBrush, rectF, format);
                            rectF.Y = rectF.Y + height;
                            g.DrawString(resultLine, fontDate, fontSolidBrush, rectF, format);
                        }
                        else
                        {
                            // Non-match slots fill the whole cell with the announcement text.
                            rectF = new RectangleF(xStart + (columns * cellWidth) + 25,
                                yStart + slotsOnPage * cellHeihgt, cellWidth, cellHeihgt);
                            g.DrawString(t.Announcement, fontAnnouncement, fontSolidBrush, rectF, format);
                        }

                        // The border is drawn after the contents so it frames both matches and
                        // announcements.
                        rect = new Rectangle(xStart + (columns * cellWidth) + 25, yStart + (slotsOnPage * cellHeihgt),
                            cellWidth, cellHeihgt);
                        g.DrawRectangle(penDark, rect);

                        slotsOnPage++;
                        numPerCourt++;
                    }

                    colCount++;
                    columns++;
                } while (e.MoveNext());
            }

            // Paging works slots first. For example, with 20 slots in portrait, page 1 draws slots
            // 0 to 13 and stores _tmpNum = 14. Page 2 draws 6 slots, and since 6 + 14 is not below
            // 20, it falls through to the court check.
            if (slotsOnPage + _tmpNum < slotCount)
            {
                _tmpNum = slotsOnPage + _tmpNum;
                _pageNumberNum++;
                return true;
            }

            // All slots of this court block are done, so the next page starts the following block
            // of courts from slot 0.
            if (_tmpCourt + columns < courtCount)
            {
                _tmpNum = 0;
                _tmpCourt = _tmpCourt + columns;
                _pageNumberCourt++;
                _pageNumberNum = 1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws a two-row footer table. The first row holds fixed labels, and the second row holds
        /// the day's note, the print time and the main referee. The table is one wide column (2 ×
        /// 185 + 25) plus two columns of 185, so it is 765 wide in total and centred between the
        /// margins.
        /// </summary>
        void PtintBottomTimeTable(Graphics g)
        {
            var fontTimeTable = new Font(new FontFamily("Arial"), 8, FontStyle.Regular);
            var fontBrush = new SolidBrush(Color.Black);
            var minColumnWidth = 185;
            var bigColumnWidth = minColumnWidth * 2 + 25;

            var pen = new Pen(Color.Black);

            int x = LeftMargin + ((PageWidth - 25 - (minColumnWidth * 4) - LeftMargin - RightMargin) / 2);
            // In portrait, the footer sits at a fixed y of 990.
            int y = 1000 - 10;
            if (IsLandscape)
            {
                // In landscape, the footer is placed just above the sponsor strip and the bottom
                // margin.
                y = PageHeight - _bottomTableHeight - SponsorImageHeight - BottomMargin;
                x = (PageWidth - 25 - (minColumnWidth * 4)) / 2;
            }

            int sx = x;
            var r = new Rectangle(sx, y, bigColumnWidth, 13);
            g.DrawRectangle(pen, r);
            var s = "Останній матч на будь-якому корті може бути перенесений";
            g.DrawString(s, fontTimeTable, fontBrush, sx, y);
            sx = sx + bigColumnWidth;
            r = new Rectangle(sx, y, minColumnWidth, 13);
            g.DrawRectangle(pen, r);
            s = "Розклад оприлюднений";
            g.DrawString(s, fontTimeTable, fontBrush, sx, y);
            sx += minColumnWidth;
            r = new Rectangle(sx, y, minColumnWidth, 13);
            g.DrawRectangle(pen, r);
            s = "Підпис";
            g.DrawString(s, fontTimeTable, fontBrush, sx, y);

            sx = x;
            y = y + 13;
            r = new Rectangle(sx, y, bigColumnWidth, 26);
            g.DrawRectangle(pen, r);
            // The day's own note replaces the default two-line text whenever it is non-empty.
            s = Singleton.Instance.Tournament.GetDayFreeText(DayId);
            if (s == "")
                s = "Запис на Lucky Loser до:\n" +
                    "Запис альтернативи пари до:";
            // Drawn into the 26-high cell rectangle so the two-line default wraps inside it.
            g.DrawString(s, fontTimeTable, fontBrush, (RectangleF)r, new StringFormat(StringFormatFlags.NoClip));
            sx = sx + bigColumnWidth;
            r = new Rectangle(sx, y, minColumnWidth, 26);
            g.DrawRectangle(pen, r);
            // Time of printing, not of scheduling, drawn in the lower half of the cell.
            s = DateTime.Now.ToString("dd.MM.yy HH:mm");
            g.DrawString(s, fontTimeTable, fontBrush, sx, y + 13);
            sx += minColumnWidth;
            r = new Rectangle(sx, y, minColumnWidth, 26);
            g.DrawRectangle(pen, r);
            s = Singleton.Instance.Tournament.GetMainReferee().ToString();
            g.DrawString(s, fontTimeTable, fontBrush, sx, y + 13);
        }
    }
}
