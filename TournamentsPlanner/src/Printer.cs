/*
 * Draws tournament documents with System.Drawing: a DataGridView table split across pages, bracket
 * or group-table draws for one age category, and per-day court timetables. Output goes either onto
 * PrintDocument pages or, for draws, into a bitmap file. Each constructor prepares one of these
 * modes. The caller then calls DrawDataGridView, PrintNets or PrintTimeTables once per page; each
 * call draws a whole page and returns true while more pages remain. Paging state such as
 * pageNumber, currentRow, m_ColumnPoint, tmpCourt and tmpNum lives in fields between calls, so an
 * instance must be driven page by page for a single job. Every page reads its data from
 * Singleton.Instance.Tournament and shares the title, bottom-table and sponsor-strip helpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using TournamentsPlanner.Properties;
using pt;
using System.Drawing.Drawing2D;

namespace TournamentsPlanner
{
	/// <summary>
	/// Holds the layout and paging state for one printing job. Coordinates are in the units of the
	/// Graphics it is handed: page units for PrintDocument pages, and pixels for the bitmap written
	/// by SaveNets.
	/// </summary>
	class Printer
    {
        //The DataGridView to print
        DataGridView theDataGridView;
        //The Printing document to write to
        PrintDocument thePrintDocument;
        //An arraylist which holds the width of every column
        List<float> columnsWidth;
        //An arraylist which holds the height of every row in the DataGridView
        List<float> rowsHeight;
        //An arraylist which holds the colums to print in a page 
        List<int[]> m_ColumnPoints;
        //An array list which holds the width of every printed page
        List<float> m_ColumnPointsWidth;
        //The page number being printed
        int pageNumber;
        //The height of the Row Header

        readonly int headerHeight = 70;
        /// <summary>
        /// Height of the column-header row in grid mode; Calculate sets it from the Arial 10 size
        /// of the header text. The readonly headerHeight above is the y at which the body starts
        /// under the title; the bitmap constructor lowers it to 10, which a readonly field allows
        /// only inside a constructor.
        /// </summary>
        float rowHeaderHeight;
        //The width of the DataGridView
        float theDataGridViewWidth;
        //Left Margin
        int leftMargin;
        //Top Margin
        int topMargin;
        //Right Margin
        int rightMargin;
        //Bottom Margin
        int bottomMargin;
        //Current printed row
        static int currentRow;
        //The current Y position
        float currentY;
        //An intger used to print different number of columns on different pages
        int m_ColumnPoint;
        //Page width
        int pageWidth;
        //Page height
        readonly int pageHeight;

        
        /// <summary>
        /// Age category being printed; -1 means none, and PtintTitle then skips the category name
        /// and the draw subtitle.
        /// </summary>
        readonly int ageCategory = -1;
        /// <summary>
        /// Consolation round to print from the main draw; -1 selects the main bracket itself, and
        /// DrawOlimpicNet also checks for round 5 when deciding whether to draw the separate final.
        /// </summary>
        readonly int consolationRound = -1;
        /// <summary>
        /// Number of groups drawn per page in group-stage mode. The bitmap constructor sets -1, so
        /// the per-page cut-off in DrawNets never fires there.
        /// </summary>
        readonly int countGroutOnPage = 2;
        /// <summary>
        /// Kind of draw: 0 main or consolation, 1 qualifying, 2 group stage, 3 second stage. -1
        /// means no draw, as in grid and timetable mode.
        /// </summary>
        readonly int draws = -1;
        /// <summary>
        /// Index into the tournament's day list for timetables. int.MinValue marks "no day", so
        /// PtintTitle prints the schedule heading only when this has been set.
        /// </summary>
        int dayId = int.MinValue;
        /// <summary>
        /// When set, the referee name is printed under each bracket result and appended to each
        /// timetable result line.
        /// </summary>
        readonly bool isShowReferee;
        /// <summary>
        /// Set only by the bitmap constructor. It makes DrawOlimpicNet draw the whole bracket in
        /// one pass with no page split.
        /// </summary>
        readonly bool isBitmap = false;
        /// <summary>
        /// List type that picks the grid-mode subtitle (1 main, 2 qualifying, 3 LL, 4 alternates, 5
        /// supplement, 6 no show). DrawNets overwrites it with 1 or 2, and DrawBottom reads that
        /// value to choose the delegate and seed lists.
        /// </summary>
        int list = -1;
        /// <summary>
        /// Timetable paging state. pageNumberCourt counts pages across court groups, and
        /// pageNumberNum counts pages down the time slots of the current court group.
        /// </summary>
        int pageNumberCourt = 1;
        /// <summary>
        /// Courts and time slots already printed; DrawTimeGrid skips this many at the start of the
        /// next page.
        /// </summary>
        int tmpCourt = 0,tmpNum = 0;
        int pageNumberNum = 1;
        /// <summary>
        /// Height reserved above the bottom margin for the sponsor strip. Grid rows, bracket height
        /// and timetable centring all subtract it.
        /// </summary>
        const int SponsorImageHeight = 100;
        /// <summary>
        /// Height of the information table under the body: 90 for draws, 40 for timetables, and
        /// left at 0 in grid mode.
        /// </summary>
        int bottomTableHeight;
        /// <summary>
        /// print DataGridView
        /// </summary>
        /// <param name="aDataGridView">DataGridView</param>
        /// <param name="aPrintDocument">Print Document</param>
        public Printer(DataGridView aDataGridView, PrintDocument aPrintDocument, int ageCategory, int list)
        {
            // Hiding the column changes the caller's grid itself. Calculate then leaves its width
            // out of the total, and DrawHeader and DrawRows skip it.
            if( aDataGridView.Columns.Contains("Sex") )
                aDataGridView.Columns["Sex"].Visible = false;
            theDataGridView = aDataGridView;
            thePrintDocument = aPrintDocument;
            this.ageCategory = ageCategory;
            this.list = list;
            // Starts the job from empty measurement lists with pageNumber 0, so the first
            // DrawDataGridView call measures the grid.
            Clear();
            // PaperSize reports portrait dimensions, so in landscape the width and height are
            // swapped. Page size and margins are in hundredths of an inch, the unit PrintDocument
            // page graphics use by default.
            if( thePrintDocument.DefaultPageSettings.Landscape == false )
            {
                pageWidth = thePrintDocument.DefaultPageSettings.PaperSize.Width;
                pageHeight = thePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                pageHeight = thePrintDocument.DefaultPageSettings.PaperSize.Width;
                pageWidth = thePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            // Grid mode takes its margins from the document settings; the draw and timetable
            // constructors use fixed margins instead.
            leftMargin = thePrintDocument.DefaultPageSettings.Margins.Left;
            topMargin = thePrintDocument.DefaultPageSettings.Margins.Top;
            rightMargin = thePrintDocument.DefaultPageSettings.Margins.Right;
            bottomMargin = thePrintDocument.DefaultPageSettings.Margins.Bottom;
            // currentRow is static and shared by every Printer, so each new grid job sets it back
            // to the first row.
            currentRow = 0;
        }

        /// <summary>
        /// print nets
        /// </summary>
        public Printer(PrintDocument aPrintDocument, int ageCategory, int draws, int countGroutOnPage, bool isShowReferee, int consolationRound)
        {
            this.isShowReferee = isShowReferee;
            // Draws reserve a 90-unit table under the bracket; DrawBottom lays that table out in
            // nine rows of 10.
            bottomTableHeight = 90;
            thePrintDocument = aPrintDocument;
            this.ageCategory = ageCategory;
            this.draws = draws;
            this.countGroutOnPage = countGroutOnPage;
            this.consolationRound = consolationRound;
            Clear();
            if (thePrintDocument.DefaultPageSettings.Landscape == false)
            {
                pageWidth = thePrintDocument.DefaultPageSettings.PaperSize.Width;
                pageHeight = thePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                pageHeight = thePrintDocument.DefaultPageSettings.PaperSize.Width;
                pageWidth = thePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            // Fixed small margins leave room for wide brackets. PtintTitle and DrawBottom position
            // their text from these values.
            leftMargin = 20;
            topMargin = 20;
            rightMargin = 30;
            bottomMargin = 35;
        }

        /// <summary>
        /// save nets to bitmap
        /// </summary>
        public Printer(int ageCategory, int draws, bool isShowReferee)
        {
            // Bitmap mode gets no PrintDocument, so pageWidth and pageHeight stay 0. Only DrawNets
            // draws here, and isBitmap switches off its paging, which would otherwise depend on
            // the page height.
            this.isShowReferee = isShowReferee;
            bottomTableHeight = 90;
            isBitmap = true;
            this.ageCategory = ageCategory;
            this.draws = draws;
            // -1 groups per page makes the group loop in DrawNets run over every group in one
            // pass. The start index (pageNumber - 1) * -1 is 0 on the first and only call.
            countGroutOnPage = -1;
            Clear();
            leftMargin = 5;
            topMargin = 5;
            rightMargin = 5;
            bottomMargin = 5;
            // The bitmap has no title area, so the bracket starts almost at the top edge.
            headerHeight = 10;
        }

        /// <summary>
        /// print timetables
        /// </summary>
        public Printer(PrintDocument aPrintDocument, int dayId, bool isShowReferee)
        {
            this.isShowReferee = isShowReferee;
            thePrintDocument = aPrintDocument;
            // Timetables use a shorter 40-unit footer, which PtintBottomTimeTable draws in
            // landscape just above the sponsor strip.
            bottomTableHeight = 40;
            Clear();
            if( thePrintDocument.DefaultPageSettings.Landscape == false )
            {
                pageWidth = thePrintDocument.DefaultPageSettings.PaperSize.Width;
                pageHeight = thePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            else
            {
                pageHeight = thePrintDocument.DefaultPageSettings.PaperSize.Width;
                pageWidth = thePrintDocument.DefaultPageSettings.PaperSize.Height;
            }
            leftMargin = 20;
            topMargin = 20;
            rightMargin = 30;
            bottomMargin = 35;
            // PrintTimeTables sets this again on every page, so the value given here matters only
            // until the first page is printed.
            this.dayId = dayId;
        }

        /// <summary>
        /// Clear all
        /// </summary>
        internal void Clear()
        {
            // Resets the page counter and the measurement lists used in grid mode. Calculate
            // appends to these lists, so they must be fresh before a new measurement pass.
            pageNumber = 0;
            rowsHeight = new List<float>();
            columnsWidth = new List<float>();
            m_ColumnPoints = new List<int[]>();
            m_ColumnPointsWidth = new List<float>();
        }

        /// <summary>
        /// sponsors img
        /// </summary>
        private void PtintSponsors(Graphics g)
        {
            // Draws two images side by side in the strip of SponsorImageHeight above the bottom
            // margin. The second image is looked up by the resource name stored in the tournament.
            Bitmap img = Resources.MELDEMEX_sponsors;
            System.Drawing.Image img1 = (System.Drawing.Image)Properties.Resources.ResourceManager.GetObject(Singleton.Instance.Tournament.BallSponsorImage);
            // ResourceManager.GetObject returns null for an unknown name, so a tournament with no
            // matching ball-sponsor resource gets no strip at all.
            if (img1 == null)
                return;
            // This local hides the currentY field, so drawing the strip leaves the grid's running
            // y position unchanged.
            float currentY = (float)(pageHeight - (bottomMargin + SponsorImageHeight));
            float sizeImg, sizeImg1;
            int left;
            // When the two natural widths together are wider than the printable width, they are
            // squeezed to 3/4 and 1/4 of it, starting at the left margin. For example, a printable
            // width of 800 with images 500 and 400 wide gives widths 600 and 200.
            if (img.Size.Width + img1.Size.Width > pageWidth - rightMargin - leftMargin)
            {
                sizeImg = (float)(pageWidth - rightMargin - leftMargin) * 3/4;
                sizeImg1 = (pageWidth - rightMargin - leftMargin) / 4f;
                left = leftMargin;
            }
            else
            {
                sizeImg = img.Size.Width;
                sizeImg1 = img1.Size.Width;
                // Images that fit keep their natural widths and are centred. For example, a
                // printable width of 800 with images 300 and 200 wide starts at leftMargin + (800
                // - 500) / 2 = leftMargin + 150.
                left = leftMargin + (int)((pageWidth - rightMargin - leftMargin - sizeImg - sizeImg1) / 2);
            }
            // Both images are drawn at the first image's height, capped at 100 so they stay inside
            // the reserved strip.
            float height = img.Size.Height > SponsorImageHeight ? SponsorImageHeight : img.Size.Height;
            RectangleF drawRect = new RectangleF(left, currentY + 1, sizeImg, height);
            g.DrawImage(img, drawRect);
            drawRect = new RectangleF(left + sizeImg, currentY + 1, sizeImg1, height);
            g.DrawImage(img1, drawRect);
        }

        /// <summary>
        /// print title and other info to header
        /// </summary>
        private void PtintTitle(Graphics g)
        {
            // The title row starts at y 0, above the top margin, and the information rows below it
            // are placed from topMargin.
            float currentY = 0;
            float currentX = leftMargin;
            using SolidBrush myBrush = new SolidBrush(Color.Black);
            using StringFormat strFormat = new StringFormat();
            strFormat.FormatFlags = StringFormatFlags.NoClip;
            strFormat.Alignment = StringAlignment.Near;
            using Font fnt1 = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point);
            using Font fnt2 = new Font("Arial", 7, FontStyle.Bold, GraphicsUnit.Point);
            using Font fnt3 = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
            using Font fnt4 = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.Point);
            String str;
            str = Singleton.Instance.Tournament.GetTournamentName();
            RectangleF drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt4).Width, g.MeasureString(str, fnt4).Height);
            g.DrawString(str, fnt4, myBrush, drawRect, strFormat);
            // Category mode prints the category name 400 units to the right of the tournament
            // name, with a subtitle 20 units lower.
            if (ageCategory != -1)
            {
                currentX += 400;
                str = Singleton.Instance.Tournament.GetAgeCategory(ageCategory).ToString();
                drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt4).Width, g.MeasureString(str, fnt4).Height);
                g.DrawString(str, fnt3, myBrush, drawRect, strFormat);
                currentY += 20;
                str = "";
                // In grid mode draws is -1, so the subtitle comes from this list switch. An
                // unlisted value leaves the subtitle empty.
                switch (list)
                {
                    //альтернативи
                    case 4:
                        str = "Списокт альтернативи";
                        break;

                    //додаток
                    case 5:
                        str = "Лист додатку";
                        break;

                    //ll
                    case 3:
                        str = "Список LL";
                        break;

                        //основний
                    case 1:
                        str = "Основний список";
                        break;
                    //no show
                    case 6:
                        str = "Лист No Show";
                        break;

                        //кваліфідкаційний
                    case 2:
                        str = "Кваліфікаційний список";
                        break;
                }

                // For draws, this switch replaces the list subtitle. Case 0 shows either the
                // main-draw label or the consolation label formatted with the round number.
                switch( draws )
                {
                	//основна сітка
                	case 0:
                        str = consolationRound == -1 ? "Основна сітка" : string.Format(Resources.NetsNew_ConsolationDraw, consolationRound);
                		break;
                	
                	//кваліфікаційна сітка
                	case 1:
                		str = "Кваліфікаційна сітка";
                		break;
                	
                	//груповий етап
                	case 2:
                		str = "Груповий етап";
                		break;
                	
                	//2 етап
                	case 3:
                		str = "Другий етап";
                		break;
                }
                drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt3).Width, g.MeasureString(str, fnt3).Height);
                g.DrawString(str, fnt3, myBrush, drawRect, strFormat);
            }
            else if( dayId != int.MinValue )
            {
                // Timetables have no category, so the day heading takes the category's place at x
                // + 400.
                currentX += 400;
                // dayId is used directly as a position in the tournament's day list.
                str = "РОЗКЛАД НА " + Singleton.Instance.Tournament.GetDays()[dayId];
                drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt3).Width, g.MeasureString(str, fnt3).Height);
                g.DrawString(str, fnt3, myBrush, drawRect, strFormat);
            }
            currentX = leftMargin;
            currentY = topMargin + 15;
            // Grey band behind the label row. At the fixed top margin of 20 the labels, drawn at
            // topMargin + 15, land at y 35, the top of the band.
            g.FillRectangle(new SolidBrush(Color.LightGray), 0, 35, 2000, 15);
            str = "Строки";
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt2).Width, g.MeasureString(str, fnt2).Height);
            g.DrawString(str, fnt2, myBrush, drawRect, strFormat);
            currentX += 300;
            str = "Місце проведення";
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt2).Width, g.MeasureString(str, fnt2).Height);
            g.DrawString(str, fnt2, myBrush, drawRect, strFormat);
            currentX += 150;
            str = "Категорія турніру";
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt2).Width, g.MeasureString(str, fnt2).Height);
            g.DrawString(str, fnt2, myBrush, drawRect, strFormat);
            currentX = pageWidth - (rightMargin + leftMargin + 150);
            str = "Головний суддя";
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt2).Width, g.MeasureString(str, fnt2).Height);
            g.DrawString(str, fnt2, myBrush, drawRect, strFormat);
            currentX = leftMargin;
            currentY = topMargin + 30;
            List<DateTime> dates = Singleton.Instance.Tournament.GetTournamentDates();
            // The first two tournament dates are printed as start and end, so the list must hold
            // at least two entries.
            str = dates[0].ToString("dd.MM.yyyy");
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt1).Width, g.MeasureString(str, fnt1).Height);
            g.DrawString(str, fnt1, myBrush, drawRect, strFormat);
            currentX += 100;
            str = dates[1].ToString("dd.MM.yyyy");
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt1).Width, g.MeasureString(str, fnt1).Height);
            g.DrawString(str, fnt1, myBrush, drawRect, strFormat);
            currentX += 200;
            str = Singleton.Instance.Tournament.GetTournamentCity();
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt1).Width, g.MeasureString(str, fnt1).Height);
            g.DrawString(str, fnt1, myBrush, drawRect, strFormat);
            currentX += 150;
            str = "";
            // Category importance is shown for the printed category. Without one, it is shown only
            // when exactly two categories are active, using the first of them; otherwise the cell
            // is empty.
            if (ageCategory != -1){
                str = Singleton.Instance.Tournament.GetAgeCategory(ageCategory).Importance.ToString();
            }
            else if( Singleton.Instance.Tournament.GetActiveAgeCategories().Count == 2 ){
                str = Singleton.Instance.Tournament.GetActiveAgeCategories()[0].Importance.ToString();
            }
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt2).Width, g.MeasureString(str, fnt2).Height);
            g.DrawString(str, fnt2, myBrush, drawRect, strFormat);
            // The main referee's name sits 150 units plus both margins in from the right edge,
            // under the matching label above.
            currentX = pageWidth - (rightMargin + leftMargin + 150);
            str = Singleton.Instance.Tournament.GetMainReferee().ToString();
            drawRect = new RectangleF(currentX, currentY, g.MeasureString(str, fnt1).Width, g.MeasureString(str, fnt1).Height);
            g.DrawString(str, fnt1, myBrush, drawRect, strFormat);
        }

        /// <summary>
        /// do calculations
        /// </summary>
        private void Calculate(Graphics g)
        {
            // Measures only on the first page. DrawHeader raises pageNumber straight after this
            // call, so later pages reuse the band layout.
            if (pageNumber == 0)
            {
                SizeF tmpSize;
                Font arialFont = new Font(new FontFamily("Arial"), 10, FontStyle.Regular);
                theDataGridViewWidth = 0;
                for (int i = 0; i < theDataGridView.Columns.Count; i++)
                {
                    // Column width starts at the header text width and grows to the widest
                    // formatted cell value, all measured in Arial 10.
                    tmpSize = g.MeasureString(theDataGridView.Columns[i].HeaderText, arialFont);
                    float tmpWidth = tmpSize.Width;
                    rowHeaderHeight = tmpSize.Height;
                    for (int j = 0; j < theDataGridView.Rows.Count; j++)
                    {
                        tmpSize = g.MeasureString("Anything", arialFont);
                        // Every column pass appends another entry per row. DrawRows reads only
                        // indices below Rows.Count, and every entry is the same one-line height.
                        rowsHeight.Add(tmpSize.Height);//for single line height of one letter;for mulit line->tmpSize.Height*numberOfLines
                        tmpSize = g.MeasureString(
                            theDataGridView.Rows[j].Cells[i].EditedFormattedValue.ToString(), arialFont);
                        if (tmpSize.Width > tmpWidth)
                            tmpWidth = tmpSize.Width;
                    }
                    // These columns get fixed widths whatever their content measures.
                    switch( theDataGridView.Columns[i].Name )
                    {
                    	case "BirthDate":
                    		tmpWidth = 80;
                    		break;
                    	case "Rating":
                    		tmpWidth = 50;
                    		break;
                    	case "Signed":
                    		tmpWidth = 50;
                    		break;
                    	case "SeedNumber": case "DrawStatus":
                    		tmpWidth = 38;
                    		break;
                    }
                    // Hidden columns still get a columnsWidth entry so indices keep matching
                    // column indices, but they add nothing to the total width.
                    if( theDataGridView.Columns[i].Visible ){
                        theDataGridViewWidth += tmpWidth;
                    }
                    columnsWidth.Add(tmpWidth);
                }
                // Index of the first visible column; the first band starts here.
                int mColumnCounts_Start = 0;
                for (int j = 0; j < theDataGridView.Columns.Count; j++)
                {
                    if (theDataGridView.Columns[j].Visible)
                    {
                        mColumnCounts_Start = j;
                        break;
                    }
                }
                // One past the last visible column, making it the exclusive end of a band.
                int mColumnCounts_End = theDataGridView.Columns.Count;
                for (int j = theDataGridView.Columns.Count - 1; j >= 0; j--)
                {
                    if (theDataGridView.Columns[j].Visible)
                    {
                        mColumnCounts_End = j+1;
                        break;
                    }
                }
                // When the visible columns are wider than the printable width, they are cut into
                // bands that each fit one page width. For example, with a printable width of 780
                // and three visible columns of 300, adding the third gives 900, so band [start, 2)
                // of width 600 is recorded and a new band starts at column 2 with width 300.
                float m_myWidth = theDataGridViewWidth;
                float PageWidth = pageWidth - leftMargin - rightMargin;
                if (theDataGridViewWidth > PageWidth)
                {
                    m_myWidth = 0;
                    for (int j = 0; j < theDataGridView.Columns.Count; j++)
                    {
                        if (theDataGridView.Columns[j].Visible)
                        {
                            m_myWidth += columnsWidth[j];
                            if (m_myWidth > PageWidth)
                            {
                                m_myWidth -= columnsWidth[j];
                                m_ColumnPoints.Add(new int[] { mColumnCounts_Start, mColumnCounts_End });
                                m_ColumnPointsWidth.Add(m_myWidth);
                                mColumnCounts_Start = j;
                                m_myWidth = columnsWidth[j];
                            }
                        }
                        mColumnCounts_End = j+1;
                    }
                }
                // Records the last band, or the only band when everything fits. m_ColumnPoint
                // starts printing from the first band.
                m_ColumnPoints.Add(new int[] { mColumnCounts_Start, mColumnCounts_End });
                m_ColumnPointsWidth.Add(m_myWidth);
                m_ColumnPoint = 0;
            }
        }

        /// <summary>
        /// Print Header
        /// </summary>
        private void DrawHeader(Graphics g)
        {
            // Page counter for grid mode; after this first increment Calculate no longer measures.
            pageNumber++;
            currentY = headerHeight;
            float currentX = leftMargin;
            // Centres the current band in the printable width. For example, a printable width of
            // 780 with a 600-wide band indents it by 90.
            currentX += (pageWidth - rightMargin - leftMargin - m_ColumnPointsWidth[m_ColumnPoint]) / 2;
            Color tmpColor = theDataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            // An empty header style colour falls back to the grid's default cell style; the same
            // fallback follows for the background.
            if (tmpColor.IsEmpty)
                tmpColor = theDataGridView.DefaultCellStyle.ForeColor;
            SolidBrush myForeGroundBrush=new SolidBrush(tmpColor);
            tmpColor = theDataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            if (tmpColor.IsEmpty)
                tmpColor = theDataGridView.DefaultCellStyle.BackColor;
            SolidBrush myBackGroundBrush=new SolidBrush(tmpColor);
            Pen myPen = new Pen(theDataGridView.GridColor, 1);
            Font fnt;
            fnt = new Font(new FontFamily("Arial"), 8, FontStyle.Regular);
            RectangleF drawRect;
            drawRect = new RectangleF(currentX, currentY,
                m_ColumnPointsWidth[m_ColumnPoint], rowHeaderHeight);
            g.FillRectangle(myBackGroundBrush, drawRect);
            StringFormat cellFormat = new StringFormat();
            cellFormat.Trimming = StringTrimming.Word;
            cellFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
            // Only columns inside the current band are drawn, and hidden ones in that range are
            // skipped.
            for (int i = (int)m_ColumnPoints[m_ColumnPoint].GetValue(0); i < (int)m_ColumnPoints[m_ColumnPoint].GetValue(1); i++)
            {
                if (theDataGridView.Columns[i].Visible)
                {
                    // Header alignment is chosen by checking whether the alignment enum name
                    // contains Right or Center, which covers the Top, Middle and Bottom variants
                    // alike.
                    float tmpC = columnsWidth[i];
                    //Set Format of the cells

                    if (theDataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Right"))
                        cellFormat.Alignment = StringAlignment.Far;
                    else if (theDataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Center"))
                        cellFormat.Alignment = StringAlignment.Center;
                    else
                        cellFormat.Alignment = StringAlignment.Near;
                    drawRect = new RectangleF(currentX, currentY, tmpC, rowHeaderHeight);
                    g.DrawString(theDataGridView.Columns[i].HeaderText, fnt,
                        myForeGroundBrush, drawRect, cellFormat);
                    //Print Cell Border
                    if (theDataGridView.ColumnHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
                        g.DrawRectangle(myPen, currentX, currentY, tmpC, rowHeaderHeight);
                    currentX += tmpC;
                }
            }
            currentY += rowHeaderHeight;
        }

        /// <summary>
        /// Print the rows
        /// </summary>
        private bool DrawRows(Graphics g)
        {
            // Prints rows of the current column band from currentRow until the page fills. It
            // returns true when another page is needed, either for more rows or for the next band.
            Pen myPen = new Pen(theDataGridView.GridColor, 1);
            Brush cellBackground;
            Brush cellAlternateBackground;
            Font theFont = new Font(new FontFamily("Arial"), 10, FontStyle.Regular);
            Brush cellForeGround;
            Color cellForeGroundColor = Color.Black;
            Color cellBackgroundColor = Color.White;

            StringFormat cellFormat = new StringFormat();
            cellFormat.Trimming = StringTrimming.Word;
            cellFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
            // Picks up where the previous page stopped, because currentRow keeps its value between
            // calls.
            while (currentRow < theDataGridView.Rows.Count)
            {
                // Hidden rows take no space and do not count towards filling the page.
                if (theDataGridView.Rows[currentRow].Visible)
                {
                    cellForeGround = new SolidBrush(cellForeGroundColor);
                    if (cellBackgroundColor.IsEmpty)
                    {
                    	cellBackground = new SolidBrush(theDataGridView.DefaultCellStyle.BackColor);
                        cellAlternateBackground = new SolidBrush(theDataGridView.AlternatingRowsDefaultCellStyle.BackColor);
                    }
                    else
                    {
                    	cellBackground = new SolidBrush(cellBackgroundColor);
                        cellAlternateBackground = new SolidBrush(cellBackgroundColor);
                    }

                    float currentX = leftMargin;
                    // Each row is indented by the same band-centring offset as the header, so the
                    // cells line up with the header cells.
                    currentX += (pageWidth - rightMargin - leftMargin - m_ColumnPointsWidth[m_ColumnPoint]) / 2;
                    RectangleF rect = new RectangleF(currentX, currentY,
                                        m_ColumnPointsWidth[m_ColumnPoint], rowsHeight[currentRow]);
                    // Shading is chosen by the row index, so hidden rows still shift the
                    // alternation.
                    g.FillRectangle((currentRow % 2 == 0) ? cellBackground : cellAlternateBackground, rect);

                    for (int i = (int)m_ColumnPoints[m_ColumnPoint].GetValue(0); i < (int)m_ColumnPoints[m_ColumnPoint].GetValue(1); i++)
                    {
                        if (theDataGridView.Columns[i].Visible)
                        {

                            //Set Format of the cells

                            if (theDataGridView.Columns[i].DefaultCellStyle.Alignment.ToString().Contains("Right"))
                                cellFormat.Alignment = StringAlignment.Far;
                            else if (theDataGridView.Columns[i].DefaultCellStyle.Alignment.ToString().Contains("Center"))
                                cellFormat.Alignment = StringAlignment.Center;
                            else
                                cellFormat.Alignment = StringAlignment.Near;

                            float tmpC = (columnsWidth[i]);
                            RectangleF drawRect = new RectangleF(currentX, currentY,
                                                        tmpC, rowsHeight[currentRow]);
                            // Prints the same formatted value that Calculate measured, so the text
                            // fits the column width.
                            string str = theDataGridView.Rows[currentRow].Cells[i].EditedFormattedValue.ToString();
                            g.DrawString(str, theFont, cellForeGround, drawRect, cellFormat);
                            //Print Cell Border
                            if (theDataGridView.CellBorderStyle != DataGridViewCellBorderStyle.None)
                                g.DrawRectangle(myPen, currentX, currentY,
                                    tmpC, rowsHeight[currentRow]);

                            currentX = currentX + tmpC;
                        }
                    }
                    // The page is full once the row bottom passes pageHeight minus both margins,
                    // the sponsor strip and headerHeight; with a height of 1169 and margins of 100
                    // that limit is 799. The check runs after drawing, so the last row on a page
                    // may cross the limit.
                    currentY += rowsHeight[currentRow];
                    if ((int)currentY > (pageHeight - topMargin - bottomMargin - SponsorImageHeight - headerHeight))
                    {
                    	currentRow++;
                        return true;
                    }
                }
                currentRow++;
            }
            // All rows of this band are printed, so the next page restarts at row 0 with the next
            // band.
            currentRow = 0;
            m_ColumnPoint++;
            // After the last band the band index wraps to 0 and false ends the job, so printing
            // the same instance again starts from the first band.
            if (m_ColumnPoint == m_ColumnPoints.Count)
            {
                m_ColumnPoint = 0;
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// print a datagridview
        /// </summary>
        public bool DrawDataGridView(Graphics g)
        {
            // Calculate must run before DrawHeader, which raises pageNumber and needs the band
            // widths. The returned flag is meant for HasMorePages.
            this.Calculate(g);
            this.DrawHeader(g);
            PtintTitle(g);
            bool bContinue = DrawRows(g);
            PtintSponsors(g);
            return bContinue;
        }

        /// <summary>
        /// print One Page of Nets
        /// </summary>
        public bool PrintNets(Graphics g)
        {
            // DrawNets sets list before DrawBottom reads it to choose the delegate and seed lists,
            // so this order matters.
            PtintTitle(g);
            bool bContinue = DrawNets(g);
            DrawBottom(g);
            return bContinue;
        }

        /// <summary>
        /// Print nets
        /// </summary>
        private bool DrawNets(Graphics g)
        {
            // Raises the page counter that DrawOlimpicNet and the group loop use to decide what
            // belongs on this page, then branches on the draw kind.
            pageNumber++;
            if( draws == 0 || draws == 1 || draws == 3 )
            {
                // A category that is not singles is drawn as doubles, with team names split onto
                // two lines.
                bool isDoubleCat = Singleton.Instance.Tournament.GetAgeCategory(ageCategory).IsSingle == false;
                List<Leg> legs;
                IEnumerable<Match> matches;
                int countMatchsInFirstLeg;
                if( draws == 0 )
                {
                    // Marks the main list so DrawBottom prints main-draw delegates and lucky
                    // losers.
                    list = 1;
                    if (consolationRound == -1)
                    {
                        legs = Singleton.Instance.Tournament.GetMainLegs(ageCategory);
                        matches = Singleton.Instance.Tournament.GetMainMatches(ageCategory);
                        countMatchsInFirstLeg = Singleton.Instance.Tournament.GetTournamentMainDrawSize(ageCategory) / 2;
                    }
                    else
                    {
                        legs = Singleton.Instance.Tournament.GetConsolationLegs(ageCategory, consolationRound);
                        matches = Singleton.Instance.Tournament.GetConsolationMatches(ageCategory, consolationRound);
                        // Consolation brackets pass -1 as the first-round size. DrawOlimpicNet
                        // then uses the largest layout scale and never pages them.
                        countMatchsInFirstLeg = -1;
                    }
                    return DrawOlimpicNet(g, legs,matches, true, isDoubleCat,  countMatchsInFirstLeg);
                }
                else if (draws == 1)
                {
                    list = 2;
                    legs = Singleton.Instance.Tournament.GetQualLegs(ageCategory);
                    matches = Singleton.Instance.Tournament.GetQualMatches(ageCategory);
                    countMatchsInFirstLeg = Singleton.Instance.Tournament.GetTournamentQualDrawSize(ageCategory) / 2;
                    return DrawOlimpicNet(g, legs, matches, false, isDoubleCat, countMatchsInFirstLeg);
                }
                else if( draws == 3 )
                {
                    list = 1;
                    legs = Singleton.Instance.Tournament.GetMainLegs(ageCategory);
                    matches = Singleton.Instance.Tournament.GetMainMatches(ageCategory);
                    // For the second stage, first-leg matches with no next match are removed from
                    // the match list, and the first leg is dropped, so the bracket starts at the
                    // second leg. Remove returns false once Find finds nothing left, which ends
                    // the loop.
                    List<Match> match = legs[0].GetAllMatches();
                    while (((List<Match>)matches).Remove(((List<Match>)matches).Find(delegate(Match m) { return match.Exists(delegate(Match mm) { return mm.NextMatchId == -1 && mm.MatchId == m.MatchId; }); })));
                    legs.RemoveAt(0);
                    countMatchsInFirstLeg = Singleton.Instance.Tournament.GetTournamentMainDrawSize(ageCategory) / 2;
                    return DrawOlimpicNet(g, legs, matches, true, isDoubleCat, countMatchsInFirstLeg);
                }
            }
            else if (draws == 2)
            {
                // Group stage: each group is drawn as a square table of player against player,
                // with points and place columns.
                list = 1;
                int countGroups = Singleton.Instance.Tournament.GetGroupsNum(ageCategory);
                int countDraw = 0;
                int saveY = headerHeight;
                // The first group on this page follows from the page number. With 2 groups per
                // page, page 1 starts at group 0 and page 2 at group 2.
                for (int tmpInd = (pageNumber - 1) * countGroutOnPage; tmpInd < countGroups; tmpInd ++ )
                {
                    Group gr = Singleton.Instance.Tournament.GetGroup(ageCategory, tmpInd);
                    int countPlayer = gr.NumPlayers;
                    List<Match> matches = Singleton.Instance.Tournament.GetMainMatches(ageCategory);
                    SolidBrush stb = new SolidBrush(Color.Black);
                    Pen pn = new Pen(Color.Black);
                    Font f8 = new Font("Arial", 8f);
                    Font f12 = new Font("Arial", 12f, FontStyle.Bold);
                    Font f6 = new Font("Arial", 6f);
                    String draw = "";
                    Rectangle rc;
                    int Y = 0;
                    // Row height and result-cell width come from the shared settings object.
                    int dyRow = pt.Settings.Instance.heightMatchRect, dx = pt.Settings.Instance.widthGroupCell;
                    SizeF m = g.MeasureString(gr.ToString(), f12);
                    // The group title is placed at the name-column width plus one cell width from
                    // x 0, ignoring the left margin, and the table starts one title height lower.
                    Point titlePoint = new Point(nameCellWidth + dx, saveY);
                    g.DrawString(gr.ToString(), f12, stb, titlePoint);
                    // Column 0 holds names, columns 1 to countPlayer hold results, and the last
                    // two hold points and place, so there are countPlayer + 3 columns.
                    for (int i = 0; i < countPlayer + 3; i++) {
                        for (int j = 0; j < countPlayer; j++)
                        {
                            // Column 0 starts at the left margin. Column i starts after the name
                            // column plus (i - 1) result cells.
                            int dxCell = leftMargin + (i != 0 ? nameCellWidth : 0) + (i == 0 ? 0 : (i - 1) * dx);
                            Y = saveY + j * dyRow + (int)m.Height;
                            if (i == 0)
                            {
                                //name
                                rc = new Rectangle(dxCell, Y, nameCellWidth, dyRow);
                                Player pl = Singleton.Instance.Tournament.GetPlayerByPass(ageCategory, gr.GetBasePass(j));
                                draw = "";
                                if (pl != null)
                                {
                                    draw = pl.ToString();
                                    // Team names are split at the slash onto two lines so doubles
                                    // fit the name cell.
                                    draw = draw.Replace(" / ", "\n");
                                }
                                // A slot with no player prints nothing.
                                g.DrawString(draw, f8, stb, GenericMetod.CenterText(f8, g, draw, rc, true, false));
                            }
                            else
                            {
                                // The points and place for player j, used by the last two columns.
                                PointPlace pointPlace = gr.GetPointPlace(j);
                                rc = new Rectangle(dxCell, Y, dx, dyRow);
                                if (i <= countPlayer){
                                    GroupCell cell = gr.GetGroupCell(j, i - 1);
                                    draw = cell.Point;
                                    // Only cells whose Point is "1" show a result: the linked
                                    // match's score and status in 6-point blue.
                                    if (cell.Point == "1"){
                                        Match m1 = matches.Find(delegate(Match mm){ return mm.MatchId == cell.MatchId; });
                                        if (m1 != null){
                                            String str;
                                            str = m1.ResultString() + " " + m1.matchStatus;
                                            g.DrawString(str, f6, new SolidBrush(Color.Blue), GenericMetod.CenterResultText(f6, g, str, rc));
                                        }
                                    }
                                }
                                else if (i == countPlayer + 1){
                                    // Points use half a cell. The column label is drawn once,
                                    // above the first row.
                                    rc.Width /= 2;
                                    int point = pointPlace.Point;
                                    draw = point.ToString();
                                    if (j == 0){
                                        g.DrawString("Очки", f8, stb, new Point(rc.X, Y - (int)m.Height));
                                    }
                                }
                                else{
                                    // The place cell is also half width and moves back by half a
                                    // cell, so it sits right after the points cell. For example,
                                    // with countPlayer 4 the points cell starts at left + 170 +
                                    // 4dx and the place cell at left + 170 + 5dx - dx/2.
                                    rc.Width /= 2;
                                    rc.X -= rc.Width;
                                    draw = pointPlace.Place.ToString();
                                    if (j == 0){
                                        g.DrawString("Місце", f8, stb, new Point(rc.X, Y - (int)m.Height));
                                    }
                                }
                                g.DrawString(draw, f8, stb, GenericMetod.CenterText(f8, g, draw, rc, true, true));
                            }
                            // A cell where a player meets themselves, row j in column j + 1, is
                            // crossed out with two diagonals.
                            if (j == i - 1){
                                g.DrawLine(pn, rc.Left, rc.Top, rc.Right, rc.Bottom);
                                g.DrawLine(pn, rc.Left, rc.Bottom, rc.Right, rc.Top);
                            }
                            g.DrawRectangle(pn, rc);
                            Y = saveY + (j + 1) * dyRow + (int)m.Height;
                        }
                    }
                    // The next group starts directly under the last row of this one.
                    saveY = Y;
                    countDraw++;
                    // The page stops after countGroutOnPage groups and says whether groups remain.
                    // With 5 groups and 2 per page, page 1 gives 5 - 2 = 3 > 0, page 2 gives 5 - 4
                    // = 1 > 0, and page 3 draws the last group and ends the loop.
                    if (countDraw == countGroutOnPage && countGroutOnPage != -1) {
                        return (countGroups - countDraw * pageNumber) > 0;
                    }
                }
            }
            // Draw kinds with no branch, and group pages that hold every remaining group, end the
            // job.
            return false;
        }
        /// <summary>
        /// Width of the player-name column in group tables, also used to place the group title.
        /// </summary>
        int nameCellWidth = 170;
        /// <summary>
        /// draw nets
        /// </summary>
        private bool DrawOlimpicNet(Graphics graph, List<Leg> legs, IEnumerable<Match> matches, bool isMainGrid, bool isDoubleCat, int countMatchsInFirstLeg)
        {
            // Draws an elimination bracket from the match positions stored in topPoint and
            // bottomPoint. Heights are divided by the scale rz and x positions are re-packed into
            // this printer's column widths. Without isBitmap, brackets with more than 32 first-leg
            // matches are spread over three pages: top half, bottom half, then the last rounds
            // reduced.
            int marginLeft = pt.Settings.Instance.marginLeftMatchGrid;
            // Page 2 holds the second half of the first leg, so entry numbering continues at 65.
            int currentCount = pageNumber == 2 ? 64 : 0;
            // Usable body height of one page. On page 2 every y is shifted up by this amount less
            // 16, so the lower half of the bracket starts at the top.
            int page_Height = pageHeight - (headerHeight + bottomMargin + bottomTableHeight + SponsorImageHeight);
            float rz = 1;
            PointF headerPoint = new PointF(marginLeft, headerHeight - 10);
            Font f8 = new Font("Arial", 8f, FontStyle.Regular);
            SolidBrush stb = new SolidBrush(Color.Black);
            float rWidth = 85, rCountWidth = 25, rRatingWidth = 30, rRankWidth = 35, rCityWidth = 90;
            float size = 7.7f;
            // Vertical compression by first-round size. For singles, 16 matches give 1.6, fewer
            // give 1, and 32 or more give 3; 17 to 31 keep the starting value of 1. For doubles,
            // 16 or more give 1.6.
            if (!isDoubleCat)
            {
                if (countMatchsInFirstLeg == 16)
                {
                    rz = 1.6f;
                }
                else if (countMatchsInFirstLeg < 16)
                {
                    rz = 1;
                }
                else if (countMatchsInFirstLeg >= 32)
                {
                    rz = 3f;
                }
            }
            else
            {
                rz = (countMatchsInFirstLeg >= 16 ? 1.6f : 1);
            }
            // Each scale has its own column widths and font size; scale 3 keeps the compact
            // defaults declared above.
            if (rz == 1)
            {
                rWidth = 105;
                rCountWidth = 37;
                rRatingWidth = 45;
                rRankWidth = 37;
                rCityWidth = 110;
                size = 12f;
            }
            else if (rz == 1.6f)
            {
                rWidth = 95;
                rCountWidth = 25;
                rRatingWidth = 30;
                rRankWidth = 35;
                rCityWidth = 100;
                size = 10.8f;
            }
            // Total width of the first column: number, rating, status, city and a double-width
            // name. At scale 1 this is 37 + 45 + 37 + 110 + 210 = 439.
            float nameRect = rCountWidth + rRatingWidth + rRankWidth + rCityWidth + rWidth * 2;
            Pen pn = new Pen(Color.Black);
            int lev = 0, tmpLev = -1;
            PlayerExt p1, p2;
            float RectWidth;
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            Font small = new Font("Arial", size, FontStyle.Regular);
            Font bold = new Font("Arial", size, FontStyle.Bold);
            Font italic = new Font("Arial", size, FontStyle.Italic);
            float LineSpacing = small.Height;
            // With more than one consolation round, the final match of the main bracket, or of
            // round 5, is drawn on its own here, offset only by nameRect. Its leg is then removed
            // from the list so the main loop does not draw it again.
            if( Singleton.Instance.Tournament.GetTournamentMaxConsolationRound(ageCategory) > 1 && draws == 0){
	            if( consolationRound == -1 || consolationRound == 5){
	            	RectWidth = rWidth;
	                Match m = legs[legs.Count - 1].GetAllMatches()[0];
	                // Stored y positions are divided by the scale, rounded down and moved below
	                // the title area; the match loop does the same.
	                float topY = (float)Math.Floor((m.topPoint.Y / rz)) + headerHeight;
	                float bottomY = (float)Math.Floor((m.bottomPoint.Y / rz)) + headerHeight;
	                float topX = m.topPoint.X + nameRect;
	                float bottomX = m.bottomPoint.X + nameRect;
	                float meantY = ((bottomY - topY) / 2 + topY);
	                float meantX = topX + RectWidth;
	                graph.DrawLine(pn, new PointF(meantX, meantY), new PointF(meantX + rWidth, meantY));
	                {
	                 	//top name
	                    p1 = Singleton.Instance.Tournament.GetPlayerByPass(ageCategory, m.Player1, isMainGrid);
	                    if (p1 != null)
	                    {
	                        bool b;
	                        RectangleF rcPl = new RectangleF(topX, topY - (int)LineSpacing, rWidth, LineSpacing);
	                        p1.ToString(isMainGrid, out b);
	                        string itStr1 = p1.GetLastName;
	                        if (isDoubleCat)
	                        {
	                            itStr1 = itStr1.Replace(" / ", "\n");
	                            rcPl.Y -= LineSpacing;
	                            rcPl.Height *= 2;
	                        }
	                        graph.DrawString(itStr1, new Font("Arial", size - 2, b ? FontStyle.Bold : FontStyle.Regular), stb, rcPl, sf);
	                    }
	                }
	                {
	                	//bottom name
	                    p2 = Singleton.Instance.Tournament.GetPlayerByPass(ageCategory, m.Player2, isMainGrid);
	                    if (p2 != null)
	                    {
	                        bool b;
	                        RectangleF rcPl = new RectangleF(bottomX, bottomY - (int)LineSpacing, rWidth, LineSpacing);
	                        p2.ToString(isMainGrid, out b);
	                        string itStr1 = p2.GetLastName;
	                        if (isDoubleCat)
	                        {
	                            itStr1 = itStr1.Replace(" / ", "\n");
	                            rcPl.Y -= LineSpacing;
	                            rcPl.Height *= 2;
	                        }
	                        graph.DrawString(itStr1, new Font("Arial", size - 2, b ? FontStyle.Bold : FontStyle.Regular), stb, rcPl, sf);
	                    }
	                }
	                {
	                	//middle name
	                    p1 = Singleton.Instance.Tournament.GetPlayerByPass(ageCategory, m.Winner, isMainGrid);
	                    if (p1 != null)
	                    {
	                        bool b;
	                        RectangleF rcPl = new RectangleF(meantX, meantY - (int)LineSpacing, rWidth, LineSpacing);
	                        p1.ToString(isMainGrid, out b);
	                        string itStr1 = p1.GetLastName;
	                        if (isDoubleCat)
	                        {
	                            itStr1 = itStr1.Replace(" / ", "\n");
	                            rcPl.Y -= LineSpacing;
	                            rcPl.Height *= 2;
	                        }
	                        graph.DrawString(itStr1, new Font("Arial", size - 2, b ? FontStyle.Bold : FontStyle.Regular), stb, rcPl, sf);
	                    }
	                }
	                //result
	                Font f6 = new Font("Arial", 6f);
	                SolidBrush s6 = new SolidBrush(Color.Black);
	                String draw = m.ResultString() + " " + m.matchStatus;
	                graph.DrawString(draw, f6, s6, meantX, meantY);
	                if (isShowReferee)
	                    graph.DrawString(Singleton.Instance.Tournament.GetReferee(m.RefereeId)._toString(), f6, s6, meantX, meantY+8);
	                PointF startPoint = new PointF(topX, topY);
	                PointF endPoint = new PointF(startPoint.X + RectWidth, topY);
	                PointF startPoint1 = new PointF(bottomX, bottomY);
	                PointF endPoint1 = new PointF(startPoint1.X + RectWidth, bottomY);
	                graph.DrawLine(pn, startPoint, endPoint);
	                graph.DrawLine(pn, startPoint1, endPoint1);
	                graph.DrawLine(pn, endPoint, endPoint1);

	                // This removes the leg from the list the caller passed in.
	                legs.RemoveAt(legs.Count - 1);
	            }
        	}
	        //turnir dav
	        int ind = 0;
            // Writes the column headings. The first leg gets number, rating, status, name and city
            // headings; later legs get their own names, each one column further right.
            foreach (Leg l in legs){
            	ind ++;
                // For large draws on paper, legs after the fifth are labelled only on page 3,
                // where the bracket ends.
                if (ind > 5 && countMatchsInFirstLeg > 32 && !isBitmap){
                	if( pageNumber == 3 ){
                		graph.DrawString(l.ToString(), f8, stb, headerPoint);
                	}
                }
                else{
                	if( pageNumber < 3 ){
		                if( ind == 1 ){
		                	RectangleF rcPl = new RectangleF(headerPoint.X, headerPoint.Y, rCountWidth, f8.Height);
		                    graph.DrawString("№", f8, stb, rcPl, sf);
		                    rcPl.X += rcPl.Width;
		                    rcPl.Width = rRatingWidth;
		                    graph.DrawString("Рейт.", f8, stb, headerPoint.X + rCountWidth, headerPoint.Y);
		                    rcPl.X += rcPl.Width;
		                    rcPl.Width = rRankWidth;
		                    graph.DrawString("Ст.", f8, stb, headerPoint.X + rCountWidth + rRatingWidth, headerPoint.Y);
		                    rcPl.X += rcPl.Width;
		                    rcPl.Width = rWidth*2;
		                    graph.DrawString("ФІО [сіяний]", f8, stb, headerPoint.X + rCountWidth + rRatingWidth + rRankWidth, headerPoint.Y);
		                    rcPl.X += rcPl.Width;
		                    rcPl.Width = rCityWidth;
		                    graph.DrawString("Місто", f8, stb, headerPoint.X + nameRect - rCityWidth, headerPoint.Y);
		                }
		                else{
		                	graph.DrawString(l.ToString(), f8, stb, headerPoint);
		                }
                	}
                	else if( pageNumber == 3 ){
                		// Skipping here also skips the x advance below, so on page 3 the later leg
                		// labels start from the left, matching the leftward shift of page-3
                		// matches.
                		continue;
                	}
                }
                // The first column is nameRect wide and every later one is rWidth wide.
                headerPoint.X = headerPoint.X + (ind== 1 ? nameRect : rWidth);
            }
            // Matches must come level by level, because tmpLev counts position within a level and
            // resets only when the level changes.
            foreach (Match m in matches){
                int CurLev = 0;
                RectWidth = rWidth;
                float currentX, bottomX;
                // The level is the index of the leg holding this match; a match found in no leg
                // gets legs.Count.
                foreach (Leg l in legs){
                    if (l.GetAllMatches().Contains(m))
                        break;
                    CurLev++;
                }
                // tmpLev is the match's position within its level.
                if (CurLev != lev){
                    tmpLev = 0;
                    lev = CurLev;
                }
                else
                    tmpLev++;
                float topY = (float)Math.Floor((m.topPoint.Y / rz)) + headerHeight;
                float bottomY = (float)Math.Floor((m.bottomPoint.Y / rz)) + headerHeight;
                // Stored x positions assume 250-wide columns. They are re-packed so the first
                // column is nameRect wide and later ones rWidth wide. With nameRect 439 and rWidth
                // 105, level 1 moves right by 189 and level 2 by 189 - 145 = 44.
                switch( CurLev ){
                	case 0:
	                    currentX = m.topPoint.X;
	                    bottomX = m.bottomPoint.X;
	                    break;
                	case 1:
	                    currentX = m.topPoint.X - (250 - nameRect);
	                    bottomX = m.bottomPoint.X - (250 - nameRect);
	                    break;
                	default:
	                    currentX = m.topPoint.X - (CurLev - 1) * (250 - RectWidth) - (250 - nameRect);
	                    bottomX = m.bottomPoint.X - (CurLev - 1) * (250 - RectWidth) - (250 - nameRect);
	                    break;
                }
				
                if (!isBitmap){
                    // On pages 1 and 2 of a large draw nothing beyond level 4 is drawn; because
                    // matches come in level order, the loop can stop.
                    if (countMatchsInFirstLeg > 32 && lev > 4 && pageNumber < 3)
                        break;
                    // tmpLev × 2^lev is the first first-round match under this one, so matches
                    // whose subtree starts at or after first-round match 32 go to page 2 and the
                    // rest to page 1. For example, level 2, position 8 gives 32 and goes to page
                    // 2.
                    if (tmpLev * Math.Pow(2, lev) >= 32 && pageNumber == 1 || tmpLev * Math.Pow(2, lev) < 32 && pageNumber == 2)
                        continue;
                    switch( pageNumber )
                    {
                    	case 2:
                            // Lifts page-2 matches so the lower half begins near the top of the
                            // sheet.
                            topY -= page_Height - 16;
                            bottomY -= page_Height - 16;
	                    	break;
                    	case 3:
                            // Page 3 keeps only the last three levels, at a quarter of the height,
                            // 45 units down and shifted left past nameRect and four rounds.
                            if( legs.Count - lev > 3 ){
                                continue;
                            }
                            topY /= 4;
                            bottomY /= 4;
                            topY += 45;
                            bottomY += 45;
                            currentX = ((currentX - 4 * rWidth) - nameRect);
                            bottomX = ((bottomX - 4 * rWidth) - nameRect);
	                    	break;
                    }
                }
                // First-round entries print the full row: number, rating, entry status, name and
                // city for both players.
                if (lev == 0){
                    float xBeg = currentX, yBegTop = topY - LineSpacing, yBegBottom = bottomY - LineSpacing;
                    bool isTopBold = false, isBottomBold = false;
                    string str, str1 = string.Empty, str2 = string.Empty, str3 = string.Empty, str4 = string.Empty, str5 = string.Empty;
                    p1 = Singleton.Instance.Tournament.GetPlayerByPass(ageCategory, m.Player1, isMainGrid);
                    if (p1 != null)
                    {
                        str = p1.ToString(isMainGrid, out isTopBold);
                        str1 = ((Player)p1).City;
                        // Status is printed only for entries other than Direct and Q, and WCQ is
                        // shortened to WC.
                        if (p1.Status != (int)pt.PlayerStatusEnum.Direct && p1.Status != (int)pt.PlayerStatusEnum.Q)
                        {
                            str3 = PlayerStatus.ToString(p1.Status);
                            if (str3 == "WCQ")
                                str3 = "WC";
                        }
                    }
                    else
                    {
                        // With no matching player, the raw slot text from the match is printed in
                        // the name column.
                        str = m.Player1;
                    }
                    p2 = Singleton.Instance.Tournament.GetPlayerByPass(ageCategory, m.Player2, isMainGrid);
                    if (p2 != null)
                    {
                        str2 = p2.ToString(isMainGrid, out isBottomBold);
                        str5 = ((Player)p2).City;
                        if (p2.Status != (int)pt.PlayerStatusEnum.Direct && p2.Status != (int)pt.PlayerStatusEnum.Q)
                        {
                            str4 = PlayerStatus.ToString(p2.Status);
                            if (str4 == "WCQ")
                                str4 = "WC";
                        }
                    }
                    else
                    {
                        str2 = m.Player2;
                    }
                    RectangleF rcPl = new RectangleF(xBeg, yBegTop, rCountWidth, LineSpacing);
                    // Doubles names go onto two lines and the rows move up one line, except for
                    // the single-word placeholders Q, X and LL.
                    if (isDoubleCat)
                    {
                        str = str.Replace(" / ", "\n");
                        str1 = str1.Replace(" / ", "\n");
                        str2 = str2.Replace(" / ", "\n");
                        str5 = str5.Replace(" / ", "\n");
                        if (str != "Q" && str != "X" && str != "LL")//only single cat q.sort:name1/name2/Q
                            yBegTop -= LineSpacing;
                        if (str2 != "Q" && str2 != "X" && str2 != "LL")//only single cat q.sort:name1/name2/Q
                            yBegBottom -= LineSpacing;
                        rcPl.Height *= 2;
                    }
                    // Entry numbers run through the whole draw; page 2 starts from the offset set
                    // at the top.
                    graph.DrawString((++currentCount).ToString(), small, stb, rcPl, sf);
                    rcPl.Y = yBegBottom;
                    graph.DrawString((++currentCount).ToString(), small, stb, rcPl, sf);
                    rcPl.X += rcPl.Width;
                    rcPl.Width = rRatingWidth;
                    if (p1 != null)
                    {
                        rcPl.Y = yBegTop;
                        graph.DrawString(((Player)p1).Rating.ToString(), small, stb, rcPl, sf);
                    }
                    if (p2 != null)
                    {
                        rcPl.Y = yBegBottom;
                        graph.DrawString(((Player)p2).Rating.ToString(), small, stb, rcPl, sf);
                    }
                    rcPl.X += rcPl.Width;
                    rcPl.Width = rRankWidth;
                    if (str3 != string.Empty)
                    {
                        rcPl.Y = yBegTop;
                        graph.DrawString(str3, small, stb, rcPl, sf);
                    }
                    if (str4 != string.Empty)
                    {
                        rcPl.Y = yBegBottom;
                        graph.DrawString(str4, small, stb, rcPl, sf);
                    }
                    rcPl.Y = yBegTop;
                    rcPl.X += rcPl.Width;
                    rcPl.Width = rWidth*2;
                    graph.DrawString(str, isTopBold ? bold : small, stb, rcPl, sf);
                    rcPl.Y = yBegBottom;
                    graph.DrawString(str2, isBottomBold ? bold : small, stb, rcPl, sf);
                    rcPl.X += rcPl.Width;
                    rcPl.Width = rCityWidth;
                    if( str1 != string.Empty)
                    {
                        rcPl.Y = yBegTop;
                        graph.DrawString(str1, italic, stb, rcPl, sf);
                    }
                    if(str5 != string.Empty)
                    {
                        rcPl.Y = yBegBottom;
                        graph.DrawString(str5, italic, stb, rcPl, sf);
                    }
                    // For first-round matches the bracket lines below start at the entry column,
                    // so they span the whole nameRect width.
                    RectWidth = nameRect;
                }
                // The winner's name and the score sit at the vertical midpoint of the two players,
                // at the right end of this column.
                float meantY = ((bottomY-topY) / 2 + topY);
                float meantX = currentX + RectWidth;
                // The last level, or level 4 of a large draw on pages 1 and 2, gets an extra
                // horizontal line for the overall winner of that section.
                if (lev == legs.Count - 1 || countMatchsInFirstLeg > 32 && lev == 4 && pageNumber < 3){
                    if (pageNumber < 3 && countMatchsInFirstLeg <= 32 && countMatchsInFirstLeg >= 8){
                        meantX = currentX;
                        graph.DrawLine(pn, new PointF(meantX, meantY), new PointF(meantX + rWidth, meantY));
                    }
                    else{
                        graph.DrawLine(pn, new PointF(meantX, meantY), new PointF(meantX + rWidth, meantY));
                    }
                }
                // The winner is shown by last name in a font two points smaller, bold when the
                // player's ToString reports it.
                p1 = Singleton.Instance.Tournament.GetPlayerByPass(ageCategory, m.Winner, isMainGrid);
                if (p1 != null)
                {
                    bool b;
                    RectangleF rcPl = new RectangleF(meantX, meantY - (int)LineSpacing, rWidth, LineSpacing);
                    p1.ToString(isMainGrid, out b);
                    string itStr1 = p1.GetLastName;
                    if (isDoubleCat)
                    {
                        itStr1 = itStr1.Replace(" / ", "\n");
                        rcPl.Y -= LineSpacing;
                        rcPl.Height *= 2;
                    }
                    graph.DrawString(itStr1, new Font("Arial", size - 2, b ? FontStyle.Bold : FontStyle.Regular), stb, rcPl, sf);
                }
                //half straight inside
                Font f6 = new Font("Arial", 6f);
                SolidBrush s6=new SolidBrush(Color.Black);
                // Score and match status sit just below the winner line, with the referee 8 units
                // lower when requested.
                String draw = m.ResultString() + " " + m.matchStatus;
                graph.DrawString(draw, f6, s6, meantX, meantY);
                if (isShowReferee)
                    graph.DrawString(Singleton.Instance.Tournament.GetReferee(m.RefereeId)._toString(), f6, s6, meantX, meantY + 8);
                //deep straight inside
                if (!(pageNumber == 3 && (legs.Count - lev) > 2 && !isBitmap)){
                    PointF startPoint = new PointF(currentX, topY);
                    PointF endPoint = new PointF(startPoint.X + RectWidth, topY);
                    PointF startPoint1 = new PointF(bottomX, bottomY);
                    PointF endPoint1 = new PointF(startPoint1.X + RectWidth, bottomY);
                    graph.DrawLine(pn, startPoint, endPoint);
                    graph.DrawLine(pn, startPoint1, endPoint1);
                    graph.DrawLine(pn, endPoint, endPoint1);
                }
            }
            // Only large draws on pages 1 and 2 ask for another page, so such a bracket takes
            // three pages.
            return countMatchsInFirstLeg > 32 && pageNumber < 3;
        }

        /// <summary>
        /// save nets to bitmap
        /// </summary>
        public void SaveNets(string fileName)
        {
            // Draws the bracket or group tables with no title or footer onto a 1000 × 2000 white
            // bitmap and saves it to the given file; both objects are disposed after saving.
            Bitmap bmp = new Bitmap(1000, 2000, PixelFormat.Format32bppRgb);
            Graphics graph = Graphics.FromImage(bmp);
            graph.InterpolationMode = InterpolationMode.HighQualityBilinear;
            graph.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graph.SmoothingMode = SmoothingMode.HighQuality;
            graph.Clear(Color.White);
            // The continue flag is not needed here because bitmap mode draws everything in one
            // pass.
            DrawNets(graph);
            bmp.Save(fileName);
            graph.Dispose();
            bmp.Dispose();
        }

        /// <summary>
        /// Draw AgeCategory info
        /// </summary>
        private void DrawBottom(Graphics g)
        {
            // The footer table sits just above the sponsor strip. With a height of 1169 it starts
            // at 1169 - (35 + 90 + 100) = 944.
            float page_Height = (float)(pageHeight - (bottomMargin + bottomTableHeight + SponsorImageHeight));
            float myX = leftMargin - 5;
            float myY = bottomTableHeight;
            int tableWidth = 768;
            // The width left after the 150 info column and the 90 logo area is split into four
            // columns: (768 - 240) / 4 = 132, which rebuilds the same 768 total.
            int columnWidth = (tableWidth - 150 - 90) / 4;
            tableWidth = 180 + 60 + columnWidth * 4;
            SolidBrush bk = new SolidBrush(Color.LightGray);
            Pen blackPen = new Pen(Color.Black);
            //grid
            Rectangle recx = new Rectangle((int)myX, (int)page_Height, tableWidth, (int)myY);
            g.DrawRectangle(blackPen, recx);
            RectangleF rectx1 = new RectangleF(myX, page_Height, (float)tableWidth, myY / 9f);
            g.FillRectangle(bk, rectx1);
            recx = new Rectangle((int)myX, (int)page_Height, tableWidth, (int)myY/9);
            g.DrawRectangle(blackPen, recx);
            
            String txt;
            StringFormat strFormat = new StringFormat();
            Font f8b = new Font("Arial", 7, FontStyle.Bold, GraphicsUnit.Point);
            Font f8 = new Font("Arial", 7, FontStyle.Regular, GraphicsUnit.Point);
            SolidBrush myBrush2 = new SolidBrush(Color.Black);

            //# Сеяные Игроки
            txt = " # Сіяні Гравці";
            RectangleF drawRect = new RectangleF(myX + 90, page_Height, (float)columnWidth, g.MeasureString(txt, f8b).Height);
            g.DrawString(txt, f8b, myBrush2, drawRect, strFormat);
            
            //# Lucky Loosers
            txt = " # Лакі Лузери";
            drawRect = new RectangleF(myX + 90 + columnWidth*2, page_Height, (float)columnWidth, g.MeasureString(txt, f8b).Height);
            g.DrawString(txt, f8b, myBrush2, drawRect, strFormat);
            
            //дата и время проведения сетки
            String date = "";
            // The draw time shown depends on the draw kind; the second stage uses the main draw
            // time, and other kinds leave it blank.
            switch (draws)
            {
                // основная
                case 0:
                	DateTime dt1 = Singleton.Instance.Tournament.GetMainDrawTime(ageCategory);
                    date = dt1.ToString("dd.MM.yy HH:mm");
                    break;
				// квалификационная
				case 1:
					DateTime dt2 = Singleton.Instance.Tournament.GetQualDrawTime(ageCategory);
                    date = dt2.ToString("dd.MM.yy HH:mm");
					break;
                // групповой
                case 2:
                	DateTime dt3 = Singleton.Instance.Tournament.GetGroupDrawTime(ageCategory);
                    date = dt3.ToString("dd.MM.yy HH:mm");
                    break;
                // второй этап
                case 3:
                    date = Singleton.Instance.Tournament.GetMainDrawTime(ageCategory).ToString("dd.MM.yy HH:mm");
                    break;
            }
            //дата/время           
            txt = "Сітка дата/час: " + date;
            float currentX = myX + 90 + columnWidth*4;
            drawRect = new RectangleF(currentX, page_Height, 150, g.MeasureString(txt, f8b).Height);
            g.DrawString(txt, f8b, myBrush2, drawRect, strFormat);

            currentX = (float)(myX + 90 + columnWidth * 4);
            rectx1 = new RectangleF(currentX, page_Height + myY/9, 150, (float)myY/9);
            g.FillRectangle(bk, rectx1);
            recx = new Rectangle((int)currentX, (int)page_Height + (int)myY/9, 150, 2 * (int)myY/9);
            g.DrawRectangle(blackPen, recx);
            rectx1 = new RectangleF(currentX, page_Height + 3 * myY / 9, 150, (float)myY / 9);
            g.FillRectangle(bk, rectx1);

            //Представители игроков
            txt = "Представники гравців";
            drawRect = new RectangleF(currentX, page_Height + 3 * myY / 9, 150, g.MeasureString(txt, f8b).Height);
            g.DrawString(txt, f8b, myBrush2, drawRect, strFormat);
            
            string str1 = "", str2 = "";
            // Delegates are printed only for main (list 1) and qualifying (list 2) draws; other
            // lists leave both lines empty.
            if (list == 1){
                Singleton.Instance.Tournament.GetDelegatePlayers(ageCategory, out str1, out str2);
            }
            else if (list == 2){
                Singleton.Instance.Tournament.GetDelegateQualPlayers(ageCategory, out str1, out str2);
            }
            //player1
            drawRect = new RectangleF(currentX, page_Height + 4 * myY / 9, 150, g.MeasureString(str1, f8).Height);
            g.DrawString(str1, f8, myBrush2, drawRect, strFormat);
            //player2
            drawRect = new RectangleF(currentX, page_Height + 5 * myY / 9, 150, g.MeasureString(str2, f8).Height);
            g.DrawString(str2, f8, myBrush2, drawRect, strFormat);
            recx = new Rectangle((int)currentX, (int)page_Height + 3 * (int)myY / 9, 150, 3 * (int)myY / 9);
            g.DrawRectangle(blackPen, recx);

            rectx1 = new RectangleF(currentX, page_Height + 6 * myY / 9, 150, (float)myY / 9);
            g.FillRectangle(bk, rectx1);
            //подпись главного судьи            
            txt = "Підпис головного судді";
            drawRect = new RectangleF(currentX, page_Height + 6 * myY / 9, 150, g.MeasureString(txt, f8b).Height);
            g.DrawString(txt, f8b, myBrush2, drawRect, strFormat);
            
            //Имя и фамилия главного судьи
            txt = Singleton.Instance.Tournament.GetMainReferee().ToString();
            drawRect = new RectangleF(currentX, page_Height + 8 * myY / 9, 150, g.MeasureString(txt, f8).Height);
            g.DrawString(txt, f8, myBrush2, drawRect, strFormat);

            // Up to 16 seeds are listed. Entries 1 to 8 fill rows 1 to 8 of the first column and
            // entries 9 to 16 fill rows 1 to 8 of the second, since j - 7 gives 1 for j = 8.
            List<PlayerExt> players = Singleton.Instance.Tournament.GetSeedPlayers(ageCategory, list );
            float x1 = (float)(myX + 90);
            for (int j = 0; j < players.Count && j < 16; j ++)
            {
                string txt1 = (j + 1).ToString() + " " + players[j].ToPrint();
                if (j <= 7)//1 col
                {
                    drawRect = new RectangleF(x1, page_Height + (j + 1) * myY / 9, 150, g.MeasureString(txt1, f8).Height);
                }
                else
                {
                    drawRect = new RectangleF(x1 + columnWidth, page_Height + (j - 7) * myY / 9, 150, g.MeasureString(txt1, f8).Height);
                }
                g.DrawString(txt1, f8, myBrush2, drawRect, strFormat);
            }

            // Lucky losers apply only to the main list and use the same two-column layout in the
            // next pair of columns.
            if (list == 1)
            {
                List<PlayerExt> LLPlayers = Singleton.Instance.Tournament.GetLLPlayers(ageCategory);
                float x2 = (float)(myX + 90 + columnWidth * 2);
                for (int j = 0; j < LLPlayers.Count && j < 16; j++)
                {
                    string txt2 = (j + 1).ToString() + " " + LLPlayers[j].ToPrint();
                    if (j <= 7)//1 col
                    {
                        drawRect = new RectangleF(x2, page_Height + (j + 1) * myY / 9, 150, g.MeasureString(txt2, f8).Height);
                    }
                    else
                    {
                        drawRect = new RectangleF(x2 + columnWidth, page_Height + (j - 7) * myY / 9, 150, g.MeasureString(txt2, f8).Height);
                    }
                    g.DrawString(txt2, f8, myBrush2, drawRect, strFormat);
                }
            }

            recx = new Rectangle((int)myX + 90, (int)page_Height, columnWidth*2, (int)myY);
            g.DrawRectangle(blackPen, recx);
            recx = new Rectangle((int)myX + 90 + columnWidth*2, (int)page_Height, columnWidth*2, (int)myY);
            g.DrawRectangle(blackPen, recx);

            // The logo goes in the 90-wide area at the left of the table, and the sponsor strip is
            // drawn last.
            Bitmap img = Resources.MELDEMEX_logo;
            g.DrawImage(img, new Point((int)myX + 15, (int)page_Height + 16));
            PtintSponsors(g);
        }
        #region Print Timetables

        /// <summary>
        /// Print timetables
        /// </summary>
        public bool PrintTimeTables(Graphics g, int dayId)
        {
            // Each page stores the day, then draws the title, the court grid, the footer and the
            // sponsors. The grid's flag tells the print handler whether another page follows.
            this.dayId = dayId;
            PtintTitle(g);
            bool bContinue = DrawTimeGrid(g);
            PtintBottomTimeTable(g);
            PtintSponsors(g);
            return bContinue;
        }

        /// <summary>
        /// print grid
        /// </summary>
        private bool DrawTimeGrid(Graphics g)
        {
        	// Lays courts out as columns and time slots as rows. It pages first down the slots of
        	// the current court group, then across to the next courts.
        	pageNumber++;
            Font f5 = new Font(new FontFamily("Arial"), 5, FontStyle.Regular);
            Font f5b = new Font(new FontFamily("Arial"), 5, FontStyle.Bold);
            Font f12 = new Font(new FontFamily("Arial"), 12, FontStyle.Bold);
            Font f10 = new Font(new FontFamily("Arial"), 10, FontStyle.Regular);
            SolidBrush stb = new SolidBrush(Color.Black);
            Pen pn = new Pen(Color.Black);
            StringFormat cellFormat = new StringFormat(StringFormatFlags.NoClip);
            cellFormat.Alignment = StringAlignment.Center;
            cellFormat.LineAlignment = StringAlignment.Center;
            Dictionary<int, Court> court = Singleton.Instance.Tournament.GetCourts();
            Dictionary<int, List<TimePlace>> timetable = Singleton.Instance.Tournament.GetTimeTable(dayId);
            float oneLineH = f5.Height;
            int nextY = headerHeight + 20;
            // Per page, portrait fits 8 courts by 14 slots and landscape 12 by 8. cellX is the
            // slot cell width and 25 is the width of the slot-number column.
            int cellX = 93, cellY = 8, cellCourt = 14;
            if( thePrintDocument.DefaultPageSettings.Landscape ){
        		cellY = 12;
            	cellCourt = 8;
            }
            // The court count decides when every court group has been printed.
            int endCourt = timetable.Count;
            int m = 0, m1 = 0, m2 = 0;
            var items = timetable.GetEnumerator();
            int t = 0, itemsN = 0;
            // An empty timetable draws nothing, and both paging checks below return false.
            if (items.MoveNext())
            {
                KeyValuePair<int, List<TimePlace>> pair = items.Current;
                itemsN = pair.Value.Count;
                var j = endCourt - tmpCourt;
                var i = itemsN - tmpNum;
                // When fewer than a page of slots and courts remain, cells and fonts grow by the
                // smaller ratio. For example, 7 slots and 4 courts in portrait give min(14/7, 8/4)
                // = 2, so cells are 186 wide with 10-point text. The slot count is taken from the
                // first court.
                if (i < cellCourt && j < cellY)
                {
                    var dd = Math.Min((float)cellCourt / (float)i, (float)cellY / (float)j);
                    cellX = (int)(93 * dd);
                    f5 = new Font(new FontFamily("Arial"), 5 * dd, FontStyle.Regular);
                    f5b = new Font(new FontFamily("Arial"), 5 * dd, FontStyle.Bold);
                    f10 = new Font(new FontFamily("Arial"), 10 * dd, FontStyle.Bold);
                    oneLineH = f5.Height;
                }
                // Each match cell holds eight text lines.
                int cellHeight = (int)(oneLineH * 8);
                // Grids shorter than a page are centred vertically between the title and the
                // footer plus sponsor strip.
                if (itemsN < cellCourt)
                {
                    nextY = headerHeight + (pageHeight - i * cellHeight - SponsorImageHeight - bottomTableHeight -
                             headerHeight - 20) / 2;
                }
                else if( thePrintDocument.DefaultPageSettings.Landscape ){
                	nextY = headerHeight + 20;
                }
                // The grid is centred horizontally, counting the 25-wide number column and at most
                // cellY courts.
                if (endCourt < cellY)
                {
                    t = leftMargin + (pageWidth - j * cellX - 25 - leftMargin - rightMargin) / 2;
                }
                else
                {
                    t = leftMargin + (pageWidth - cellY * cellX - 25 - leftMargin - rightMargin) / 2;
                }
                do
                {
                    // Skips courts printed on earlier court pages.
                    if (m < tmpCourt)
                    {
                        m++;
                        continue;
                    }
                    // Stops after this court page's share: the limit cellY × pageNumberCourt - 1
                    // is court 7 on the first court page and 15 on the second.
                    if (m > ((cellY - 1) * pageNumberCourt + pageNumberCourt - 1))
                    {
                        break;
                    }
                    m1 = 0;
                    // The court name header sits in a 20-high cell above the slots.
                    Rectangle rect = new Rectangle(t + m2 * cellX + 25, nextY - 20, cellX, 20);
                    g.DrawRectangle(pn, rect);
                    string data = court[items.Current.Key].ToString();
                    RectangleF rectf = (RectangleF)rect;
                    g.DrawString(data, f12, stb, rectf, cellFormat);
                    int n = 0;
                    foreach (TimePlace i1 in items.Current.Value)
                    {
                        // Skips slots printed on earlier pages for this court group.
                        if (n < tmpNum)
                        {
                            n++;
                            continue;
                        }
                        // The slot limit works like the court limit: 14 × pageNumberNum - 1 in
                        // portrait.
                        if (n > ((cellCourt - 1) * pageNumberNum + pageNumberNum - 1))
                        {
                            break;
                        }
                        // Slot numbers are drawn only beside the first court on the page.
                        if (m == 0 || m == tmpCourt)
                        {
                            rect = new Rectangle(t + m2 * cellX, nextY + m1 * cellHeight, 25, cellHeight);
                            g.DrawRectangle(pn, rect);
                            data = (n + 1).ToString();
                            rectf = new RectangleF(t + m2 * cellX, nextY + m1 * cellHeight, 25, cellHeight);
                            g.DrawString(data, f12, stb, rectf, cellFormat);
                        }
                        if (i1.IsMatch)
                        {
                            string player1A = "";
                            string player2A = "";
                            string player1B = "";
                            string player2B = "";
                            Match match = Singleton.Instance.Tournament.GetMatch(i1.MatchId);

                            bool isMainDrow;
                            int consType;
                            // This local hides the ageCategory field, because each match belongs
                            // to its own category.
                            int ageCategory = Singleton.Instance.Tournament.GetMatchCategory(match.MatchId, out isMainDrow, out consType);

                            bool isSingle = Singleton.Instance.Tournament.GetAgeCategory(ageCategory).IsSingle;
                            bool p1Winner = false;
                            bool p2Winner = false;
                            // For doubles, a slot without a player but holding an "або" text is
                            // split into the first option and "або" plus the second. A filled slot
                            // is split at the first slash into its two players, and the winning
                            // team is set in bold.
                            if (isSingle == false)
                            {
                                if (match.Player1 == string.Empty)
                                {
                                    if (match.Team1.Contains(" або "))
                                    {
                                        string[] lst = new string[] { "або" };
                                        string[] tmplst = match.Team1.Split(lst, System.StringSplitOptions.RemoveEmptyEntries);
                                        player1A = tmplst[0].Trim();
                                        player2A = "або " + tmplst[1].Trim();
                                    }
                                }
                                else
                                {
                                    if (match.Player1 == match.Winner)
                                    {
                                        p1Winner = true;
                                    }
                                    if (match.Team1.Contains("/"))
                                    {
                                        char[] tmpChr = "/".ToCharArray();
                                        string[] parseTm1 = match.Team1.Split(tmpChr, 2);
                                        if (parseTm1.Length > 1)
                                        {
                                            player1A = parseTm1[0].Trim();
                                            player2A = parseTm1[1].Trim();
                                        }
                                    }
                                }
                                if (match.Player2 == string.Empty)
                                {
                                    if (match.Team2.Contains(" або "))
                                    {
                                        string[] lst = new string[] { "або" };
                                        string[] tmplst = match.Team2.Split(lst, System.StringSplitOptions.RemoveEmptyEntries);
                                        player1B = tmplst[0].Trim();
                                        player2B = "або " + tmplst[1].Trim();
                                    }
                                }
                                else
                                {
                                    if (match.Player2 == match.Winner)
                                    {
                                        p2Winner = true;
                                    }
                                    if (match.Team2.Contains("/"))
                                    {
                                        char[] tmpChr = "/".ToCharArray();
                                        string[] parseTm1 = match.Team2.Split(tmpChr, 2);
                                        if (parseTm1.Length > 1)
                                        {
                                            player1B = parseTm1[0].Trim();
                                            player2B = parseTm1[1].Trim();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Singles use one line per side: side A on the first name line and
                                // side B on the second, next to the vs line.
                                if (match.Team1.Contains(" або "))
                                {
                                    string[] lst = new string[] { "або" };
                                    string[] tmplst = match.Team1.Split(lst, System.StringSplitOptions.RemoveEmptyEntries);
                                    player1A = tmplst[0].Trim();
                                    player2A = "або " + tmplst[1].Trim();
                                }
                                else
                                {
                                    player1A = match.Team1;
                                    if (match.Player1 == match.Winner)
                                    {
                                        p1Winner = true;
                                    }
                                }
                                if (match.Team2.Contains(" або "))
                                {
                                    string[] lst = new string[] { "або" };
                                    string[] tmplst = match.Team2.Split(lst, System.StringSplitOptions.RemoveEmptyEntries);
                                    player1B = tmplst[0].Trim();
                                    player2B = "або " + tmplst[1].Trim();
                                }
                                else
                                {
                                    player2B = match.Team2;
                                    if (match.Player2 == match.Winner)
                                    {
                                        p2Winner = true;
                                    }
                                }
                            }
                            // The cell reads top to bottom: heading, category, two lines for side
                            // A, the vs text, two lines for side B, and the result line.
                            string round = match.heading;
                            string category = Singleton.Instance.Tournament.GetAgeCategory(ageCategory).ToString();
                            // Consolation matches get a ВТ suffix with their type; otherwise
                            // qualifying matches are marked (Q).
                            if (consType > 0)
                            {
                                category += (string.Format(" ВТ{0}", consType));
                            }
                            else
                            {
                                category = category + " " + (isMainDrow ? "" : "(Q)");
                            }
                            // The result line joins score, status and, when requested, the
                            // referee.
                            string result = match.ResultString() + " " + match.matchStatus + " " +
                                            (isShowReferee ? Singleton.Instance.Tournament.GetReferee(match.RefereeId)._toString() : "");
                            //print cell
                            rectf = new RectangleF(t + m2 * cellX + 25, nextY + m1 * cellHeight, cellX, oneLineH);
                            //up
                            g.DrawString(round, f5, stb, rectf, cellFormat);
                            rectf.Y += oneLineH;
                            g.DrawString(category, f5, stb, rectf, cellFormat);
                            rectf.Y += oneLineH;
                            g.DrawString(player1A, p1Winner ? f5b : f5, stb, rectf, cellFormat);
                            rectf.Y += oneLineH;
                            g.DrawString(player2A, p1Winner ? f5b : f5, stb, rectf, cellFormat);
                            rectf.Y += oneLineH;
                            //bottom
                            g.DrawString(Resources.TimeTableCell_vs, f5, stb, rectf, cellFormat);
                            rectf.Y += oneLineH;
                            g.DrawString(player1B, p2Winner ? f5b : f5, stb, rectf, cellFormat);
                            rectf.Y += oneLineH;
                            g.DrawString(player2B, p2Winner ? f5b : f5, stb, rectf, cellFormat);
                            rectf.Y += oneLineH;
                            g.DrawString(result, f5, stb, rectf, cellFormat);
                        }
                        else
                        {
                            // Entries that are not matches show their announcement text across the
                            // whole cell.
                            rectf = new RectangleF(t + m2 * cellX + 25, nextY + m1 * cellHeight, cellX, cellHeight);
                            g.DrawString(i1.Announcement, f10, stb, rectf, cellFormat);
                        }
                        rect = new Rectangle(t + m2 * cellX + 25, nextY + m1 * cellHeight, cellX, cellHeight);
                        g.DrawRectangle(pn, rect);
                        // m1 counts slots drawn for the current court; its final value feeds the
                        // paging checks.
                        m1++;
                        n++;
                    }
                    m++;
                    m2++;
                }
                while (items.MoveNext());
            }
            // If slots of the last court remain, the next page shows the same courts further down.
            // For example, with 20 slots and 10 courts in portrait, page 1 draws slots 0 to 13 and
            // the next page starts at slot 14.
            if (m1 + tmpNum < itemsN)
            {
                tmpNum = m1 + tmpNum;
                pageNumberNum++;
                return true;
            }
            // Otherwise the next page moves to the following courts from slot 0. In the same
            // example, page 3 starts at court 8, and page 4 ends the job after slots 14 to 19 of
            // courts 8 and 9.
            if (tmpCourt + m2 < endCourt)
            {
                tmpNum = 0;
                tmpCourt += m2;
                pageNumberCourt++;
                pageNumberNum = 1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// print bottom
        /// </summary>
        private void PtintBottomTimeTable(Graphics g)
        {
            // Draws a footer of three boxes, 395, 185 and 185 wide, with 13-high labels over
            // 26-high values.
            Font f8 = new Font(new FontFamily("Arial"), 8, FontStyle.Regular);
            SolidBrush stb = new SolidBrush(Color.Black);
            Pen pn = new Pen(Color.Black);
            // The 765-wide footer is centred. Portrait uses a fixed y of 990; landscape sits just
            // above the sponsor strip.
            int X = leftMargin + (pageWidth - 25 - 740 - leftMargin - rightMargin) / 2, Y = 990;
            if( thePrintDocument.DefaultPageSettings.Landscape ){
            	Y = pageHeight - bottomTableHeight - SponsorImageHeight - bottomMargin;
            	X = (pageWidth - 25 - 740) / 2;
            }
            int myLeft = X;
            Rectangle recx = new Rectangle(myLeft, Y, 395, 13);
            g.DrawRectangle(pn, recx);
            String text = "Останній матч на будь-якому корті може бути перенесений";
            g.DrawString(text, f8, stb, myLeft, Y);
            myLeft = myLeft + 395;
            recx = new Rectangle(myLeft, Y, 185, 13);
            g.DrawRectangle(pn, recx);
            text = "Розклад оприлюднений";
            g.DrawString(text, f8, stb, myLeft, Y);
            myLeft = myLeft + 185;
            recx = new Rectangle(myLeft, Y, 185, 13);
            g.DrawRectangle(pn, recx);
            text = "Підпис";
            g.DrawString(text, f8, stb, myLeft, Y);
            myLeft = X;
            Y = Y + 13;
            recx = new Rectangle(myLeft, Y, 395, 26);
            g.DrawRectangle(pn, recx);
            // An empty day text is replaced by default sign-up prompts.
            text = Singleton.Instance.Tournament.GetDayFreeText(dayId);
            if (text == "")
            {
                text = "Запис на Lucky Loser до:\nЗапис альтернативи пари до:";
            }
            g.DrawString(text, f8, stb, recx, new StringFormat());
            myLeft = myLeft + 395;
            recx = new Rectangle(myLeft, Y, 185, 26);
            g.DrawRectangle(pn, recx);
            // The moment of printing is shown as the publication time.
            text = DateTime.Now.ToString("dd.MM.yy HH:mm");
            g.DrawString(text, f8, stb, myLeft, Y+13);
            myLeft = myLeft + 185;
            recx = new Rectangle(myLeft, Y, 185, 26);
            g.DrawRectangle(pn, recx);
            text = Singleton.Instance.Tournament.GetMainReferee().ToString();
            g.DrawString(text, f8, stb, myLeft, Y + 13);
        }
        #endregion
    }
}
