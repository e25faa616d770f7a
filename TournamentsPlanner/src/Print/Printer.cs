/*
 * Draws the shared parts of a printed tournament page: a header block with the tournament name,
 * the section being printed, dates, venue, category importance and main referee, plus a sponsor
 * strip at the bottom. The constructor reads the page size from a PrintDocument's default page
 * settings, and the drawing methods place everything against those dimensions and the fixed
 * margins. Tournament data comes from the Singleton instance. The protected selector fields, where
 * -1 or int.MinValue means unset, choose which second-level label the header shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using TournamentsPlanner.Properties;
    
namespace TournamentsPlanner.Print
{
	class Printer
	{
        /// <summary>
        /// Size in page units at which the sponsor strip is drawn and reserved above the bottom
        /// margin.
        /// </summary>
        protected const int SponsorImageHeight = 97;
        protected const int SponsorImageWidth = 760;

        protected int LeftMargin;
        protected int PageHeight;
        protected int PageWidth;
        protected int RightMargin;
        protected int BottomMargin;
        protected int TopMargin;

        protected bool IsLandscape;
		protected int PageNumber;

        /// <summary>
        /// A value of -1 means no age category is selected, and PrintTitle then skips the category
        /// and draw labels.
        /// </summary>
        protected int AgeCategory = -1;
        protected int ConsolationRound = -1;
        protected int Draws = -1;
        protected int HeaderSize = 70;
        /// <summary>
        /// The int.MinValue sentinel means no timetable day; any other value is used as an index
        /// into GetDays().
        /// </summary>
        protected int DayId = int.MinValue;
        protected int List = -1;
		#region Constructor
		/// <summary>
		/// A null document leaves every page dimension at zero and only resets the page counter.
		/// </summary>
		public Printer(PrintDocument aPrintDocument)
		{
			// Clear is virtual, so an override runs here before the body of any derived
			// constructor has set its own fields.
			Clear();
			if (aPrintDocument == null)
				return;
			IsLandscape = aPrintDocument.DefaultPageSettings.Landscape;
		    // Width and height are swapped for landscape, so PageWidth is always the horizontal
		    // extent. For example, an 827 by 1169 paper in landscape gives PageWidth 1169 and
		    // PageHeight 827.
		    if (aPrintDocument.DefaultPageSettings.Landscape == false) {
		        PageWidth = aPrintDocument.DefaultPageSettings.PaperSize.Width;
		        PageHeight = aPrintDocument.DefaultPageSettings.PaperSize.Height;
		    }
		    else {
		        PageHeight = aPrintDocument.DefaultPageSettings.PaperSize.Width;
		        PageWidth = aPrintDocument.DefaultPageSettings.PaperSize.Height;
		    }

		   LeftMargin = 20;
		    TopMargin = 20;
		    RightMargin = 30;
            BottomMargin = 35;
		}
		#endregion
		
		#region Public methods
        public virtual void Clear()
		{
			PageNumber = 0;
		}
		#endregion
		
		#region Protected methods


        protected void PtintSponsors(Graphics g)
        {
            // This puts the strip's top edge so its bottom sits on the bottom margin. With
            // PageHeight 1169 the result is 1169 - (35 + 97) + 1 = 1038.
            var bottom = PageHeight - (BottomMargin + SponsorImageHeight) + 1;
            var imageSponsors = TournamentResources.GetImage("PrintLogo.png");
            var left = LeftMargin;

            // The logo is stretched to the fixed 760 by 97 box, whatever its own pixel size.
            g.DrawImage(imageSponsors, left, bottom, SponsorImageWidth, SponsorImageHeight);
        }
        protected void PtintSponsors_OLD(Graphics g)
        {
            // Sponsor names that are not embedded resources are looked up as file names in this
            // folder under the local application data directory.
            string HarddiskDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TournamentsPlanner\Work\SponsorsImg\";

            int bottom = PageHeight - (BottomMargin + SponsorImageHeight) + 1;
            
            float width = 0;
            //Розрахувати ширину всіх картинок разом
            List<Image> imageSponsors = new List<Image>();
            List<string> sponsorList = new List<string>();
            if (Singleton.Instance.Tournament.Sponsor != null) {
                foreach (string s in Singleton.Instance.Tournament.Sponsor) {
                    sponsorList.Add(s);
                }
            }
            if (Singleton.Instance.Tournament.BallSponsorImage != null) { //if ball sponsor
                sponsorList.Add(Singleton.Instance.Tournament.BallSponsorImage);
            }
            // Each name is tried as an embedded resource first, then as a file. A name matching
            // neither is skipped without error, and each image found adds its width plus a 10-unit
            // gap to the total.
            foreach (var s in sponsorList) {
                Image img = (Image)TournamentsPlanner.Properties.Resources.ResourceManager.GetObject(s);
                if (img != null) {
                    width += (img.Width + 10);
                    imageSponsors.Add(img);
                }
                else {
                    if (Directory.Exists(HarddiskDir))
                    {
                        if (File.Exists(HarddiskDir + s))
                        {
                            Image im = new Bitmap(HarddiskDir + s);
                            width += (im.Width + 10);
                            imageSponsors.Add(im);
                        }
                    }
                }
            }

            // This centres the row between the margins. With PageWidth 827 and a total width of
            // 400, the row starts at 20 + (int)((827 - 30 - 20 - 400) / 2.0) = 20 + 188 = 208.
            int left = LeftMargin + (int)((PageWidth - RightMargin - LeftMargin - width) / 2.0);

            //Порисувати
            float w = 0;
            // Images are drawn at their natural size left to right, and each one is disposed right
            // after it is drawn.
            foreach (Image i in imageSponsors) {
                g.DrawImage(i, left + w, bottom);
                w += i.Width + 10;
                i.Dispose();
            }
        }

        /// <summary>
        /// Draws three rows: the title row at y 0, a grey label band, and a values row 15 units
        /// below the labels.
        /// </summary>
        protected void PrintTitle(Graphics g)
        {
            float yPos = 0;
            float leftMargin = LeftMargin;
            using SolidBrush br = new SolidBrush(Color.Black);
            using StringFormat myFormat = new StringFormat() { FormatFlags = StringFormatFlags.NoClip, Alignment = StringAlignment.Near };
            using Font fontTournamentDates = new Font("Arial", 8, FontStyle.Bold, GraphicsUnit.Point);
            using Font fontDescr = new Font("Arial", 7, FontStyle.Bold, GraphicsUnit.Point);
            using Font fontRaund = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point);
            using Font fontTitle = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.Point);

            string upperText = Singleton.Instance.Tournament.GetTournamentName();
            RectangleF rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontTitle).Width, g.MeasureString(upperText, fontTitle).Height);
            g.DrawString(upperText, fontTitle, br, rectf, myFormat);

            // With a category set, its name goes 450 units to the right of the title. The line
            // below it first gets a label from List, and a Draws value of 0 to 3 then replaces it.
            // Any other Draws value leaves the List label, or an empty string if List matches no
            // case.
            if (AgeCategory != -1) { //if category 
                leftMargin += 450;
                upperText = Singleton.Instance.Tournament.GetAgeCategory(AgeCategory).ToString();
                rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontTitle).Width, g.MeasureString(upperText, fontTitle).Height);
                g.DrawString(upperText, fontRaund, br, rectf, myFormat);

                yPos += 20;
                upperText = "";
                switch (List) {
                               case 4:
                                   upperText = "Списокт альтернативи";
                                   break;
                               case 5:
                                   upperText = "Лист додатку";
                                   break;
                               case 3:
                                   upperText = "Список LL";
                                   break;
                               case 1:
                                   upperText = "Основний список";
                                   break;
                               case 6:
                                   upperText = "Лист No Show";
                                   break;
                               case 2:
                                   upperText = "Кваліфікаційний список";
                                   break;
                }
                switch (Draws) {
                    case 0:
                        // For the main draw kind, the Alternative consolation gets a resource
                        // string, -1 gives a fixed label, and any other round number is formatted
                        // into a resource template.
                        switch (ConsolationRound) {
                            case (int)pt.Consolations.Alternative:
                                upperText = Resources.String_Draw_Plus2;
                                break;
                            case -1:
                                upperText = "Основна сітка"; 
                                break;
                            default:
                                upperText = String.Format(Resources.NetsNew_ConsolationDraw, ConsolationRound);
                                break;
                        }
                        break;
                    case 1:
                        upperText = "Кваліфікаційна сітка"; 
                        break;
                    case 2:
                        upperText = "Груповий етап";
                        break;
                    case 3:
                        upperText = "Другий етап";
                        break;
                }
                rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontRaund).Width, g.MeasureString(upperText, fontRaund).Height);
                g.DrawString(upperText, fontRaund, br, rectf, myFormat);                
            }
            else if (DayId != int.MinValue) { //if print timetable
                leftMargin += 450;
                upperText = @"РОЗКЛАД НА " + Singleton.Instance.Tournament.GetDays()[DayId];
                rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontRaund).Width, g.MeasureString(upperText, fontRaund).Height);
                g.DrawString(upperText, fontRaund, br, rectf, myFormat);
            }

            // The label row starts at TopMargin + 15, which is 35 with the current margin. This
            // matches the fixed y of 35 used for the grey band, so the labels sit on the band only
            // while TopMargin stays 20.
            leftMargin = LeftMargin;
            yPos = TopMargin+15;

            g.FillRectangle(Brushes.LightGray, 0, 35, 2000, 15);
            upperText = @"Строки";
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontDescr).Width, g.MeasureString(upperText, fontDescr).Height);
            g.DrawString(upperText, fontDescr, br, rectf, myFormat);

            leftMargin += 300;
            upperText = @"Місце проведення";
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontDescr).Width, g.MeasureString(upperText, fontDescr).Height);
            g.DrawString(upperText, fontDescr, br, rectf, myFormat);

            leftMargin += 150;
            upperText = @"Категорія турніру";
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontDescr).Width, g.MeasureString(upperText, fontDescr).Height);
            g.DrawString(upperText, fontDescr, br, rectf, myFormat);

            // The right column is measured back from the page edge: with PageWidth 827 it starts
            // at 827 - (30 + 20 + 150) = 627.
            leftMargin = PageWidth - (RightMargin + LeftMargin + 150);
            upperText = @"Головний суддя";
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontDescr).Width, g.MeasureString(upperText, fontDescr).Height);
            g.DrawString(upperText, fontDescr, br, rectf, myFormat);

            leftMargin = LeftMargin;
            yPos += 15;

            // The start date and end date come from the first two entries, so the list must hold
            // at least two dates.
            List<System.DateTime> tournamentDates = Singleton.Instance.Tournament.GetTournamentDates();
            upperText = tournamentDates[0].ToString("dd.MM.yyyy");
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontTournamentDates).Width, g.MeasureString(upperText, fontTournamentDates).Height);
            g.DrawString(upperText, fontTournamentDates, br, rectf, myFormat);

            leftMargin += 100;
            upperText = tournamentDates[1].ToString("dd.MM.yyyy");
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontTournamentDates).Width, g.MeasureString(upperText, fontTournamentDates).Height);
            g.DrawString(upperText, fontTournamentDates, br, rectf, myFormat);

            leftMargin += 200;
            upperText = Singleton.Instance.Tournament.GetTournamentCity();
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontTournamentDates).Width, g.MeasureString(upperText, fontTournamentDates).Height);
            g.DrawString(upperText, fontTournamentDates, br, rectf, myFormat);

            leftMargin += 150;
            upperText = "";
            // The importance is taken from the selected category. With none selected it is shown
            // only when exactly two categories are active, using the first of them; otherwise an
            // empty string is drawn.
            if (AgeCategory != -1) {
                upperText = Singleton.Instance.Tournament.GetAgeCategory(AgeCategory).Importance.ToString();
            }
            else 
                if (Singleton.Instance.Tournament.GetActiveAgeCategories().Count == 2) {
                    upperText = Singleton.Instance.Tournament.GetActiveAgeCategories()[0].Importance.ToString();
                }
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontDescr).Width, g.MeasureString(upperText, fontDescr).Height);
            g.DrawString(upperText, fontDescr, br, rectf, myFormat);

            leftMargin = PageWidth - (RightMargin + LeftMargin + 150);
            // The referee value is drawn in the same right-hand column as its label above.
            upperText = Singleton.Instance.Tournament.GetMainReferee().ToString();
            rectf = new RectangleF(leftMargin, yPos, g.MeasureString(upperText, fontTournamentDates).Width, g.MeasureString(upperText, fontTournamentDates).Height);
            g.DrawString(upperText, fontTournamentDates, br, rectf, myFormat);
        }
		#endregion
	}
}
