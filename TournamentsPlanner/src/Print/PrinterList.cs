/*
 * Prints a DataGridView's rows as a bordered table over as many pages as needed, with an optional
 * leading row-number column and optional image columns. On the first page, Calculate measures
 * every header and cell in the list font to get per-column widths and per-row heights. If the
 * table is wider than the printable area, Calculate also splits the columns into slices that each
 * fit the page width. Each DrawDataGridView call prints one page: title, the current slice's
 * header, as many rows as fit above the sponsor area, then sponsors. The row cursor and slice
 * index carry over between calls, so every row is printed for one slice before the next slice
 * restarts at row 0.
 */
#region Using

using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

#endregion

namespace TournamentsPlanner.Print
{
    /// <summary>
    /// The collections are created by Clear, not the constructor, so Clear must run before the
    /// first page is drawn.
    /// </summary>
    class PrinterList : Printer
    {
        #region для хранения в памяти списка соответствующих номерам строк высот строк

        /// <summary>
        /// Index of the next grid row to print. It is static, so it keeps its value between pages
        /// and is shared by every instance; the constructor resets it to 0.
        /// </summary>
        private static int _currentRow;

        private readonly Font _listFont = new Font(new FontFamily("Arial"), 10, FontStyle.Regular);
        private readonly DataGridView _theDataGridView;
        private float _rowHeaderHeight;
        /// <summary>
        /// Height of each row, keyed by grid row index: the tallest cell in that row across all
        /// measured columns.
        /// </summary>
        private Dictionary<int, float> _rowsHeight;
        /// <summary>
        /// One width per grid column, in grid order. When the number column is on, its width sits
        /// at index 0 and grid column c is at c + 1. Columns that are not measured still get an
        /// entry of 0.
        /// </summary>
        private List<float> _columnsWidth;
        /// <summary>
        /// Column slices, each a {start, end} pair of grid column indexes with end exclusive. One
        /// slice is printed per pass over all rows.
        /// </summary>
        private List<int[]> _mColumnPoints;
        /// <summary>
        /// Total width of each slice in _mColumnPoints, at the same index. It sets the width of the
        /// gray header band.
        /// </summary>
        private List<float> _mColumnPointsWidth;
        /// <summary>
        /// Index of the slice currently being printed.
        /// </summary>
        private int _mColumnPoint;
        /// <summary>
        /// Vertical drawing position on the current page. DrawHeader sets it, and DrawRows advances
        /// it by each row's height.
        /// </summary>
        private float _currentY;
        private readonly bool _needNumberColumn;
        private readonly bool _printImages;

        #endregion

        #region Constructor and clearing fields

        public PrinterList(DataGridView aDataGridView, PrintDocument aPrintDocument,
            int ageCategory, int list, bool needNumberColumn, bool printImages)
            : base(aPrintDocument)
        {
            AgeCategory = ageCategory;
            List = list;
            _theDataGridView = aDataGridView;
            _currentRow = 0;
            _needNumberColumn = needNumberColumn;
            _printImages = printImages;
        }

        /// <summary>
        /// Recreates the measurement and slice collections so that Calculate starts from empty
        /// lists for a new print run.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            _rowsHeight = new Dictionary<int, float>();
            _columnsWidth = new List<float>();
            _mColumnPoints = new List<int[]>();
            _mColumnPointsWidth = new List<float>();
        }

        #endregion

        /// <summary>
        /// Measures the table and builds the column slices. It runs only while PageNumber is 0,
        /// that is before DrawHeader has counted the first page, so later pages reuse these
        /// results.
        /// </summary>
        private void Calculate(Graphics g)
        {
            if (PageNumber == 0)
            {
                float tableWidth = 0;
                if (_needNumberColumn)
                {
                    // The "№" header sets the starting width and height of the number column. Each
                    // row number below can widen it.
                    SizeF rowheaderSize = g.MeasureString("№", _listFont);
                    float rowHeaderWidth = rowheaderSize.Width;
                    _rowHeaderHeight = rowheaderSize.Height;

                    for (var r = 0; r < _theDataGridView.Rows.Count; r++)
                    {
                        rowheaderSize = g.MeasureString((r + 1).ToString(), _listFont);
                        float rowHeight = rowheaderSize.Height;
                        if (rowheaderSize.Width > rowHeaderWidth)
                        {
                            rowHeaderWidth = rowheaderSize.Width;
                        }

                        // When the number column is on, every row gets a height here, including
                        // invisible rows. Later columns can only raise it.
                        _rowsHeight.Add(r, rowHeight);
                    }

                    tableWidth += rowHeaderWidth;
                    _columnsWidth.Add(rowHeaderWidth);
                }

                for (var c = 0; c < _theDataGridView.Columns.Count; c++)
                {
                    float columnWidth = 0;
                    // Because && binds tighter than ||, an image column is measured whenever
                    // images are printed, even if it is hidden. Other columns are measured only
                    // when visible.
                    if (_theDataGridView.Columns[c].Visible && _theDataGridView.Columns[c].ValueType.Name != "Bitmap" 
                        || _printImages && _theDataGridView.Columns[c].ValueType.Name == "Bitmap")
                    {
                        SizeF currentColumnHeaderSize = g.MeasureString(_theDataGridView.Columns[c].HeaderText, _listFont);
                        columnWidth = currentColumnHeaderSize.Width;

                        if (currentColumnHeaderSize.Height > _rowHeaderHeight)
                        {
                            _rowHeaderHeight = currentColumnHeaderSize.Height;
                        }

                        for (var r = 0; r < _theDataGridView.Rows.Count; r++)
                        {
                            // Hidden rows get no measurement from data columns. DrawRows never
                            // reads a height for them.
                            if (!_theDataGridView.Rows[r].Visible) continue;
                            {
                                float rowCurrentheight;

                                if (_theDataGridView.Columns[c].CellType.Name == "DataGridViewImageCell")
                                {
                                    // Image cells are sized by the bitmap's own pixel width and
                                    // height rather than by text. The cell value must be an Image.
                                    Image img = ((Image)(_theDataGridView.Rows[r].Cells[c].EditedFormattedValue));
                                    rowCurrentheight = img.Height;
                                    if (img.Width > columnWidth)
                                    {
                                        columnWidth = img.Width;
                                    }
                                }
                                else
                                {
                                    currentColumnHeaderSize = g.MeasureString(
                                        _theDataGridView.Rows[r].Cells[c].EditedFormattedValue.ToString(), _listFont);
                                    rowCurrentheight = currentColumnHeaderSize.Height;
                                    if (currentColumnHeaderSize.Width > columnWidth)
                                    {
                                        columnWidth = currentColumnHeaderSize.Width;
                                    }
                                }

                                // Keeps the largest height seen for row r across columns. For
                                // example, a 16-unit text height and a 40-pixel image in the same
                                // row give 40.
                                if (_rowsHeight.ContainsKey(r))
                                {
                                    if (rowCurrentheight > _rowsHeight[r])
                                    {
                                        _rowsHeight[r] = rowCurrentheight;
                                    }
                                }
                                else
                                {
                                    _rowsHeight.Add(r, rowCurrentheight);
                                }
                            }
                        }
                        tableWidth += columnWidth;
                    }
                    // Added even for skipped columns (width 0), so _columnsWidth indexes stay
                    // aligned with grid column indexes.
                    _columnsWidth.Add(columnWidth);
                }

                // The first and last visible columns bound the single slice used when everything
                // fits on one page.
                int start = 0;
                for (int c = 0; c < _theDataGridView.Columns.Count; c++)
                {
                    if (_theDataGridView.Columns[c].Visible)
                    {
                        start = c;
                        break;
                    }
                }

                int end = _theDataGridView.Columns.Count;
                for (int c = _theDataGridView.Columns.Count - 1; c >= 0; c--)
                {
                    if (_theDataGridView.Columns[c].Visible)
                    {
                        end = c + 1;
                        break;
                    }
                }

                float startwidth = tableWidth;
                float pageWidth = PageWidth - LeftMargin - RightMargin;
                if (tableWidth > pageWidth)
                {
                    // Greedy split: visible columns are added until the next one would exceed the
                    // page width, and the slice closes before it. Example with page width 500 and
                    // visible widths 200, 200, 200: the third column brings the total to 600.
                    // Slice [0,2] with width 400 is stored, and the next slice starts at column 2
                    // with width 200.
                    startwidth = 0;
                    int startIndex = 0;
                    if (_needNumberColumn)
                    {
                        // The number column's width counts only toward the first slice. Later
                        // slices start from the width of their first column.
                        startwidth += _columnsWidth[0];
                        startIndex = 1;
                    }

                    for (int c = 0; c < _theDataGridView.Columns.Count; c++)
                    {
                        if (_theDataGridView.Columns[c].Visible)
                        {
                            startwidth += _columnsWidth[c + startIndex];
                            if (startwidth > pageWidth)
                            {
                                startwidth -= _columnsWidth[c + startIndex];
                                _mColumnPoints.Add(new[] { start, end });
                                _mColumnPointsWidth.Add(startwidth);
                                start = c;
                                startwidth = _columnsWidth[c + startIndex];
                            }
                        }
                        
                        // Set for every column, so a slice ends after the last column scanned
                        // before the break. After the loop, end equals the column count.
                        end = c + 1;
                    }
                }

                // Stores the last open slice, or the only slice when the table fits. Printing then
                // starts from the first slice.
                _mColumnPoints.Add(new[] { start, end });
                _mColumnPointsWidth.Add(startwidth);
                _mColumnPoint = 0;
            }
        }

        /// <summary>
        /// Starts a page by drawing the header row of the current slice, from the top below the
        /// title area.
        /// </summary>
        private void DrawHeader(Graphics g)
        {
            // Начинается новая страница
            PageNumber++; 

            _currentY = HeaderSize;
            float curentX = LeftMargin;
            // The gray band spans the whole slice width before the header cells and their borders
            // are drawn over it.
            var table = new RectangleF(curentX, _currentY, _mColumnPointsWidth[_mColumnPoint], _rowHeaderHeight);
            g.FillRectangle(Brushes.LightGray, table);
            var stringFormat = new StringFormat
                                   {
                                       Trimming = StringTrimming.Word,
                                       Alignment = StringAlignment.Near,
                                       LineAlignment = StringAlignment.Center,
                                       FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip
                                   };
            bool numberColumnDrawn = false;
            for (int column = (int)_mColumnPoints[_mColumnPoint].GetValue(0); column < (int)_mColumnPoints[_mColumnPoint].GetValue(1); column++)
            {
                // i is the column's position in _columnsWidth, shifted by one when the number
                // column takes index 0.
                int i = _needNumberColumn ? column + 1 : column;
                if (_needNumberColumn && column == 0 && !numberColumnDrawn)
                {
                    float currentWidth = _columnsWidth[0];
                    var rect = new RectangleF(curentX, _currentY, currentWidth, _rowHeaderHeight);
                    g.DrawString("№", _listFont, Brushes.Black, rect, stringFormat);
                    g.DrawRectangle(Pens.Black, curentX, _currentY, currentWidth, _rowHeaderHeight);
                    curentX += currentWidth;
                    // Decrementing makes the loop visit column 0 again for its own header. The
                    // flag prevents the number cell from being drawn twice.
                    column--;
                    numberColumnDrawn = true;
                }
                else if (_theDataGridView.Columns[column].Visible)
                {
                    // Image columns are left out of the header when images are not printed. The x
                    // position does not advance for them.
                    if (!_printImages && _theDataGridView.Columns[column].ValueType.Name == "Bitmap")
                    {
                        continue;
                    }

                    float currentWidth = _columnsWidth[i];
                    var rect = new RectangleF(curentX, _currentY, currentWidth, _rowHeaderHeight);
                    g.DrawString(_theDataGridView.Columns[column].HeaderText, _listFont, Brushes.Black, rect, stringFormat);
                    g.DrawRectangle(Pens.Black, curentX, _currentY, currentWidth, _rowHeaderHeight);
                    curentX += currentWidth;
                }
            }

            _currentY += _rowHeaderHeight;
        }

        /// <summary>
        /// Prints rows of the current slice from _currentRow until the page fills or the rows run
        /// out. It returns true if another page is needed, either for more rows or for the next
        /// slice.
        /// </summary>
        private bool DrawRows(Graphics g)
        {
            var stringFormat = new StringFormat
                                   {
                                       Trimming = StringTrimming.Word,
                                       FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip,
                                       Alignment = StringAlignment.Near,
                                       LineAlignment = StringAlignment.Center
                                   };
            while (_currentRow < _theDataGridView.Rows.Count)
            {
                float curentX = LeftMargin;
                if (_theDataGridView.Rows[_currentRow].Visible)
                {
                    // Heights come from Calculate. Only visible rows reach this lookup.
                    float currentHeight = _rowsHeight[_currentRow];
                    bool numberColumnDrawn = false;
                    for (int column = (int)_mColumnPoints[_mColumnPoint].GetValue(0);
                         column < (int)_mColumnPoints[_mColumnPoint].GetValue(1);
                         column++)
                    {
                        int i = _needNumberColumn ? column + 1 : column;
                        if (_needNumberColumn && column == 0 && !numberColumnDrawn)
                        {
                            float currentWidth = _columnsWidth[0];
                            var rect = new RectangleF(curentX, _currentY, currentWidth, currentHeight);
                            // The printed number is the grid row index plus 1, so hidden rows
                            // still use up a number.
                            g.DrawString((_currentRow + 1).ToString(), _listFont, Brushes.Black, rect, stringFormat);
                            g.DrawRectangle(Pens.Black, curentX, _currentY, currentWidth, currentHeight);
                            curentX += currentWidth;
                            column--;
                            numberColumnDrawn = true;
                        }
                        else if (_theDataGridView.Columns[column].Visible)
                        {
                            float currentWidth = _columnsWidth[i];
                            if (_theDataGridView.Columns[column].CellType.Name == "DataGridViewImageCell")
                            {
                                // An image cell is skipped entirely when images are off, with no
                                // border and no x advance, matching its zero measured width.
                                if (!_printImages) continue;
                                var img = ((Image)(_theDataGridView.Rows[_currentRow].Cells[column].EditedFormattedValue));
                                // The image is centered in its cell. For example, a 40-high cell
                                // with a 30-high image starts 5 units lower.
                                float imgY = _currentY + (currentHeight - img.Height) / 2;
                                float imgX = curentX + (currentWidth - img.Width) / 2;
                                g.DrawImage(img, imgX, imgY);
                            }
                            else
                            {
                                var rect = new RectangleF(curentX, _currentY, currentWidth, currentHeight);
                                string displayString = (_theDataGridView.Rows[_currentRow].Cells[column].EditedFormattedValue).ToString();
                                g.DrawString(displayString, _listFont, Brushes.Black, rect, stringFormat);
                            }
                            g.DrawRectangle(Pens.Black, curentX, _currentY, currentWidth, currentHeight);
                            curentX += currentWidth;
                        }
                    }

                    _currentY += _rowsHeight[_currentRow];
                    // The limit is checked after the row is drawn, so the row that crosses it
                    // stays on this page. The cursor moves past that row, and the next page
                    // continues with the following row.
                    if ((int)_currentY > PageHeight - SponsorImageHeight - HeaderSize)
                    {
                        _currentRow++;
                        return true;
                    }
                }

                _currentRow++;
            }

            // All rows are done for this slice. The cursor returns to row 0 so the next slice
            // reprints every row.
            _currentRow = 0;

            _mColumnPoint++;
            // After the last slice, the index is reset and false signals the end of the document.
            if (_mColumnPoint == _mColumnPoints.Count)
            {
                _mColumnPoint = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prints one page and returns whether another page follows. Calculate must run before
        /// DrawHeader, because DrawHeader increments PageNumber, which limits Calculate to the
        /// first page.
        /// </summary>
        public bool DrawDataGridView(Graphics g)
        {
            PrintTitle(g);
            Calculate(g);
            DrawHeader(g);
            bool hasMorePages = DrawRows(g);
            PtintSponsors(g);
            return hasMorePages;
        }
    }
}
