/*
 * Draws the bracket sheets for one age category onto a GDI+ Graphics, which is either a printed
 * page or an in-memory bitmap. PrintNets runs the page in order: title, then the net, then the
 * bottom table (skipped for the Alternative consolation), then sponsors. DrawNets picks the legs
 * and matches that Draws asks for. Knockout data goes to DrawOlimpicNet, while group tables are
 * laid out by DrawNets itself. Both return true when another page is needed. They rely on the
 * inherited PageNumber, which DrawNets increments on every call, so a caller gets consecutive
 * pages by calling repeatedly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using pt;

namespace TournamentsPlanner.Print
{
	internal class PrinterNets : Printer
	{
		/// <summary>
		/// Set only by the bitmap constructor. When true, DrawOlimpicNet skips all page splitting
		/// and page-3 repositioning, so the whole bracket lands on one image.
		/// </summary>
		private readonly bool _isBitmap;

		private readonly bool _isShowReferee;

		/// <summary>
		/// Height in pixels of the table drawn by DrawBottom. DrawOlimpicNet also subtracts it when
		/// computing pageShift, so both places depend on this one value.
		/// </summary>
		private readonly int _bottomTableHeight;

		/// <summary>
		/// Groups per page when Draws is 2. The value -1, set by the bitmap constructor, means no
		/// limit: the early return in DrawNets never fires, and the start index (PageNumber - 1) *
		/// -1 is 0 on the first call.
		/// </summary>
		private readonly int _countGroutOnPage = 2;

		/// <summary>
		/// Print mode: margins and header size stay as the base Printer sets them. A
		/// consolationRound of -1 makes DrawNets use the main draw instead of a consolation round.
		/// </summary>
		public PrinterNets(PrintDocument aPrintDocument, int ageCategory, int draws, int countGroutOnPage, bool isShowReferee, int consolationRound) : base(aPrintDocument)
		{
			_countGroutOnPage = countGroutOnPage;
			_isShowReferee = isShowReferee;
			_bottomTableHeight = 90;
			AgeCategory = ageCategory;
			Draws = draws;
			ConsolationRound = consolationRound;
		}

		/// <summary>
		/// Bitmap mode: there is no print document, margins are fixed at 5 and the header at 10,
		/// and groups are not limited per page.
		/// </summary>
		public PrinterNets(int ageCategory, int draws, bool isShowReferee)
            : base(null)
		{
			_countGroutOnPage = -1;
			_isBitmap = true;
			_isShowReferee = isShowReferee;
			_bottomTableHeight = 90;
			AgeCategory = ageCategory;
			Draws = draws;
			LeftMargin = 5;
			TopMargin = 5;
			RightMargin = 5;
			BottomMargin = 5;
			HeaderSize = 10;
		}

		/// <summary>
		/// DrawBottom must run after DrawNets, because DrawNets sets List, which the bottom table
		/// reads. The returned flag tells the print handler whether more pages follow.
		/// </summary>
		public bool PrintNets(Graphics g)
		{
			PrintTitle(g);
			bool result = DrawNets(g);
			if (ConsolationRound != (int)Consolations.Alternative)
			{
				DrawBottom(g);
			}
			PtintSponsors(g);
			return result;
		}

		private bool DrawNets(Graphics g)
		{
			// Incremented before anything is drawn, so the first call draws page 1. Later calls
			// move on to the next half, the final-legs page or the next set of groups.
			PageNumber++;
			if (Draws == 0 || Draws == 1 || Draws == 3)
			{
				// Non-single categories have " / " inside names, and later code splits those names
				// onto two lines.
				var isDoubleCat = !Singleton.Instance.Tournament.GetAgeCategory(AgeCategory).IsSingle;
				List<Leg> list;
				List<Match> matches;
				int firstCount;

				if (Draws == 0)
				{
					List = (int)Lists.Main;
					// A ConsolationRound of -1 selects the main draw. There are half as many
					// first-leg matches as the draw size, for example 32 for a draw of 64.
					if (ConsolationRound == -1)
					{
						list = Singleton.Instance.Tournament.GetMainLegs(AgeCategory);
						matches = Singleton.Instance.Tournament.GetMainMatches(AgeCategory);
						firstCount = Singleton.Instance.Tournament.GetTournamentMainDrawSize(AgeCategory)/2;
					}
					else
					{
						list = Singleton.Instance.Tournament.GetConsolationLegs(AgeCategory, ConsolationRound);
						matches = Singleton.Instance.Tournament.GetConsolationMatches(AgeCategory, ConsolationRound);
						// The Alternative consolation starts with a quarter of the main draw size
						// (16 for a draw of 64). Other consolation rounds pass -1, which lands in
						// the smallest-layout branches of DrawOlimpicNet.
						firstCount = ConsolationRound == (int)Consolations.Alternative
							? Singleton.Instance.Tournament.GetTournamentMainDrawSize(AgeCategory)/4
							: -1;
					}
					return DrawOlimpicNet(g, list, matches, true, isDoubleCat, firstCount);
				}

				if (Draws == 1)
				{
					List = (int)Lists.Qual;
					list = Singleton.Instance.Tournament.GetQualLegs(AgeCategory);
					matches = Singleton.Instance.Tournament.GetQualMatches(AgeCategory);
					firstCount = Singleton.Instance.Tournament.GetTournamentQualDrawSize(AgeCategory)/2;
					return DrawOlimpicNet(g, list, matches, false, isDoubleCat, firstCount);
				}
				if (Draws == 3)
				{
					List = (int)Lists.Main;
					list = Singleton.Instance.Tournament.GetMainLegs(AgeCategory);
					matches = Singleton.Instance.Tournament.GetMainMatches(AgeCategory);
					// Removes, one by one, each first-leg match whose NextMatchId is -1, then
					// drops the first leg itself. The loop ends when Find returns null, because
					// Remove(null) then returns false.
					var match = list[0].GetAllMatches();
					while (matches.Remove(
						matches.Find(
							m =>
							match.Exists(
								mm =>
								(mm.NextMatchId == -1) &&
								(mm.MatchId == m.MatchId)))))
					{
					}
					list.RemoveAt(0);
					firstCount = Singleton.Instance.Tournament.GetTournamentMainDrawSize(AgeCategory)/2;
					return DrawOlimpicNet(g, list, matches, true, isDoubleCat, firstCount);
				}
			}
			// Only Draws 2 (group tables) goes past this point. Any other value not handled above
			// produces no output and no further page.
			if (Draws != 2)
			{
				return false;
			}
			{
				List = (int)Lists.Main;
				int groupsNum = Singleton.Instance.Tournament.GetGroupsNum(AgeCategory);
				int groupsDrawn = 0;
				int y = HeaderSize;
				// The start index skips the groups drawn on earlier pages. With 2 per page, page 2
				// starts at group index 2.
				for (int groupIndex = (PageNumber - 1)*_countGroutOnPage; groupIndex < groupsNum; groupIndex++)
				{
					Group group = Singleton.Instance.Tournament.GetGroup(AgeCategory, groupIndex);
					int numPlayers = group.NumPlayers;
					List<Match> groupMatches = Singleton.Instance.Tournament.GetMainMatches(AgeCategory);
					SolidBrush brush = new SolidBrush(Color.Black);
					Pen pen = new Pen(Color.Black);
					Font font = new Font("Arial", 8f);
					Font titleFont = new Font("Arial", 12f, FontStyle.Bold);
					Font resultFont = new Font("Arial", 6f);
					int cellTop = 0;
					int cellHeight = Settings.Instance.heightMatchRect;
					int widthGroupCell = Settings.Instance.widthGroupCell;
					// The title height is measured so that every cell row starts below the group
					// title.
					SizeF titleSize = g.MeasureString(group.ToString(), titleFont);
					Point titlePoint = new Point(170 + widthGroupCell, y);
					g.DrawString(group.ToString(), titleFont, brush, titlePoint);

					// Column i = 0 holds names and is 170 wide. Columns 1..numPlayers hold one
					// cell per opponent, and the last two columns are points and place. With
					// widthGroupCell 40, column 3 starts at LeftMargin + 170 + 2 * 40.
					for (int i = 0; i < numPlayers + 3; i++)
					{
						for (int j = 0; j < numPlayers; j++)
						{
							string s = "";
							int x = LeftMargin + ((i != 0) ? 170 : 0) + ((i != 0) ? ((i - 1)*widthGroupCell) : 0);
							cellTop = y + j*cellHeight + (int) titleSize.Height;
							Rectangle rect;

							if (i == 0)
							{
								rect = new Rectangle(x, cellTop, 170, cellHeight);
								var playerExt = Singleton.Instance.Tournament.GetPlayerByPass(
									AgeCategory, group.GetBasePass(j));
								if (playerExt != null)
								{
									s = playerExt.ToString();
									// Doubles pairs are split at " / " so each partner gets a line
									// inside the name cell.
									s = s.Replace(" / ", "\n");
								}
								g.DrawString(s, font, brush,
									GenericMetod.CenterText(font, g, s, rect, true, false));
							}
							else
							{
								var pointPlace = group.GetPointPlace(j);
								rect = new Rectangle(x, cellTop, widthGroupCell, cellHeight);
								if (i <= numPlayers)
								{
									var cell = group.GetGroupCell(j, i - 1);
									s = cell.Point;
									// A cell whose Point is "1" also gets the match score in small
									// blue text. The match is found by MatchId among the main-draw
									// matches; nothing is drawn if it isn't found.
									if (cell.Point == "1")
									{
										var cellMatch = groupMatches.Find(mm => mm.MatchId == cell.MatchId);
										if (cellMatch != null)
										{
											string result = cellMatch.ResultString() + " " + cellMatch.matchStatus;
											g.DrawString(result, resultFont, Brushes.Blue,
												GenericMetod.CenterResultText(resultFont, g, result, rect));
										}
									}
								}
								else if (i == numPlayers + 1)
								{
									// The points column takes the left half of its slot, and its
									// heading is written once, above the first row.
									rect.Width /= 2;
									s = pointPlace.Point.ToString();
									if (j == 0)
									{
										g.DrawString("Очки", font, brush,
											new Point(rect.X, cellTop - (int) titleSize.Height));
									}
								}
								else
								{
									// The place column is also half width and is moved left by
									// that half. It therefore sits directly after the points
									// column, and the two together fill one cell width.
									rect.Width /= 2;
									rect.X -= rect.Width;
									s = pointPlace.Place.ToString();
									if (j == 0)
									{
										g.DrawString("Місце", font, brush,
											new Point(rect.X, cellTop - (int) titleSize.Height));
									}
								}
								g.DrawString(s, font, brush,
									GenericMetod.CenterText(font, g, s, rect, true, true));
							}
							// The cell where a player meets themself, row j in column j + 1, is
							// crossed out with both diagonals. The name column never matches this
							// test.
							if (j == i - 1)
							{
								g.DrawLine(pen, rect.Left, rect.Top, rect.Right, rect.Bottom);
								g.DrawLine(pen, rect.Left, rect.Bottom, rect.Right, rect.Top);
							}
							g.DrawRectangle(pen, rect);
							// After the last row this holds the bottom of the table, which becomes
							// the top of the next group.
							cellTop = y + (j + 1)*cellHeight + (int) titleSize.Height;
						}
					}
					y = cellTop;
					groupsDrawn++;
					// When the page is full, groupsDrawn * PageNumber is the number of groups
					// drawn so far. With 5 groups at 2 per page, page 2 returns 5 - 4 > 0 (true).
					// Page 3 draws the single remaining group and falls through to false.
					if ((groupsDrawn == _countGroutOnPage) && (_countGroutOnPage != -1))
					{
						return (groupsNum - groupsDrawn*PageNumber) > 0;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Lays out a knockout bracket from each match's precomputed topPoint and bottomPoint. Y is
		/// divided by a size-dependent scale and X is corrected to the real column widths. In print
		/// mode large brackets are split: page 1 holds the upper half, page 2 the lower half, and
		/// page 3 the final legs shrunk to a quarter height.
		/// </summary>
		private bool DrawOlimpicNet(Graphics graph, List<Leg> legs, IEnumerable<Match> matches,
			bool isMainGrid, bool isDoubleCat, int countMatchsInFirstLeg)
		{
			int marginLeft = Settings.Instance.marginLeftMatchGrid;
			// Seed numbers on page 2 continue after page 1. In singles page 1 holds first-leg
			// matches 0 to 31, which is 64 players. In doubles page 1 holds half the first-leg
			// matches, so with 16 matches page 2 starts at 17.
			int playerNumber = (PageNumber == 2) ? 64 : 0;
			// The vertical space between the header and the bottom table plus sponsors. Page 2
			// moves its lower half of the bracket up by this amount, less a fixed offset.
			int pageShift = PageHeight - (HeaderSize + BottomMargin + _bottomTableHeight + SponsorImageHeight);
			float scale = 1f;
			PointF point = new PointF(marginLeft, (float) (HeaderSize - 10));
			Font font = new Font("Arial", 8f, FontStyle.Regular);
			SolidBrush brush = new SolidBrush(Color.Black);
			float legWidth = 85f;
			float numberWidth = 25f;
			float ratingWidth = 35f;
			float statusWidth = 35f;
			float cityWidth = 90f;
			float fontSize = 7.7f;

			if (isDoubleCat && (PageNumber == 2))
			{
				playerNumber = countMatchsInFirstLeg;
			}
			// Singles with exactly 16 first-leg matches get larger fonts and columns at scale 1.6,
			// and fewer than 16 get the widest layouts. From 32 matches up the defaults are kept
			// at scale 3, and counts from 17 to 31 keep the defaults at scale 1. A larger scale
			// packs the matches closer: a topPoint.Y of 480 at scale 1.6 becomes 300.
			if (!isDoubleCat)
			{
				if (countMatchsInFirstLeg == 16)
				{
					scale = 1.6f;
					legWidth = 95f;
					numberWidth = 25f;
					ratingWidth = 30f;
					statusWidth = 37f;
					cityWidth = 100f;
					fontSize = 10.5f;
				}
				else if (countMatchsInFirstLeg < 16)
				{
					if (ConsolationRound == (int)Consolations.Alternative)
					{
						scale = 1.2f;
						legWidth = 100f;
						numberWidth = 27f;
						ratingWidth = 35f;
						statusWidth = 40f;
						cityWidth = 110f;
						fontSize = 11f;
					}
					else
					{
						scale = 1f;
						legWidth = 105f;
						numberWidth = 37f;
						ratingWidth = 45f;
						statusWidth = 37f;
						cityWidth = 110f;
						fontSize = 12f;
					}
				}
				else if (countMatchsInFirstLeg >= 32)
				{
					scale = 3f;
				}
			}
			else if (countMatchsInFirstLeg == 32)
			{
				scale = 1.6f;
			}
			else
			{
				scale = 1f;
				legWidth = 105f;
				numberWidth = 37f;
				ratingWidth = 45f;
				statusWidth = 37f;
				cityWidth = 110f;
				fontSize = 12f;
			}
			// The first column holds number, rating, status, name (two leg widths) and city. With
			// the default widths that is 25 + 35 + 35 + 90 + 170 = 355.
			float firstLegWidth = ((((numberWidth + ratingWidth) + statusWidth) + cityWidth) + (legWidth*2f));
			Pen pen = new Pen(Color.Black);
			int currentLegIndex = 0;
			int matchIndexInLeg = -1;
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
			Font regularFont = new Font("Arial", fontSize, FontStyle.Regular);
			Font boldFont = new Font("Arial", fontSize, FontStyle.Bold);
			Font italicFont = new Font("Arial", fontSize, FontStyle.Italic);
			float height = regularFont.Height;

			// When the category has more than one consolation round, the final match of a Draws 0
			// main draw (or of a three-leg C5To8 round) is drawn here on its own. Its leg is then
			// removed from legs, which also lowers legsCount for the loop below.
			if ((Singleton.Instance.Tournament.GetTournamentMaxConsolationRound(AgeCategory) > 1) && (Draws == 0))
			{
				if ((ConsolationRound == -1) || ((ConsolationRound == (int)Consolations.C5To8) && (legs.Count == 3)))
				{
					var width = legWidth;
					var match = legs[legs.Count - 1].GetAllMatches()[0];
					float topY = 0f;
					float bottomY = 0f;
					float topX = 0f;
					float bottomX = 0f;
					if (_isBitmap)
					{
						topY = ((float)Math.Floor((double)(match.topPoint.Y/scale))) + HeaderSize;
						bottomY = ((float)Math.Floor((double)(match.bottomPoint.Y/scale))) + HeaderSize;
						topX = match.topPoint.X + firstLegWidth;
						bottomX = match.bottomPoint.X + firstLegWidth;
					}
					else
					{
						// Print mode: draws smaller than 64 are shifted right by the first column
						// width. A draw of exactly 64 adds two more leg widths and only two thirds
						// of the header. Any other size is placed only on page 3 and otherwise
						// keeps zero coordinates.
						if (Singleton.Instance.Tournament.GetTournamentMainDrawSize(AgeCategory) < 64)
						{
							topY = ((float)Math.Floor(match.topPoint.Y / scale)) + HeaderSize;
							bottomY = ((float)Math.Floor(match.bottomPoint.Y / scale)) + HeaderSize;
							topX = match.topPoint.X + firstLegWidth;
							bottomX = match.bottomPoint.X + firstLegWidth;
						}
						if (Singleton.Instance.Tournament.GetTournamentMainDrawSize(AgeCategory) == 64)
						{
							topY = ((float)Math.Floor(match.topPoint.Y / scale)) + (HeaderSize*2f/3f);
							bottomY = ((float)Math.Floor(match.bottomPoint.Y / scale)) + (HeaderSize*2f/3f);
							topX = (match.topPoint.X + (2f*width)) + firstLegWidth;
							bottomX = (match.bottomPoint.X + (2f*width)) + firstLegWidth;
						}
						else if (PageNumber == 3)
						{
							topY = ((float)Math.Floor(match.topPoint.Y / scale)) + HeaderSize;
							bottomY = ((float)Math.Floor(match.bottomPoint.Y / scale)) + HeaderSize;
							// ySpan keeps the original vertical distance, while topY is quartered
							// and moved 45 down. For example, topY 400 and bottomY 600 become 145
							// and 345.
							float ySpan = topY - bottomY;
							topX = match.topPoint.X;
							bottomX = match.bottomPoint.X;
							topY /= 4f;
							topY += 45f;
							bottomY = topY - ySpan;
						}
					}
					// The winner line starts one leg width to the right of the match, at the
					// midpoint between its two entry lines.
					float middleY = ((bottomY - topY)/2f) + topY;
					float winnerX = topX + width;
					graph.DrawLine(pen, new PointF(winnerX, middleY), new PointF(winnerX + legWidth, middleY));
					var playerExt = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Player1, isMainGrid);
					if (playerExt != null)
					{
						var nameRect = new RectangleF(topX, topY - (int) height, legWidth, height);
						bool bold;
						// ToString is called only for its bold flag. The printed text is the last
						// name.
						playerExt.ToString(isMainGrid, out bold);
						string lastName = playerExt.GetLastName;
						if (isDoubleCat)
						{
							lastName = lastName.Replace(" / ", "\n");
							nameRect.Y -= height;
							nameRect.Height *= 2f;
						}
						graph.DrawString(lastName,
							new Font("Arial", fontSize - 2f, bold ? FontStyle.Bold : FontStyle.Regular), brush,
							nameRect, format);
					}
					playerExt = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Player2, isMainGrid);
					if (playerExt != null)
					{
						var nameRect = new RectangleF(bottomX, bottomY - (int) height, legWidth, height);
						bool bold;
						playerExt.ToString(isMainGrid, out bold);
						string lastName = playerExt.GetLastName;
						if (isDoubleCat)
						{
							lastName = lastName.Replace(" / ", "\n");
							nameRect.Y -= height;
							nameRect.Height *= 2f;
						}
						graph.DrawString(lastName,
							new Font("Arial", fontSize - 2f, bold ? FontStyle.Bold : FontStyle.Regular), brush, nameRect,
							format);
					}
					playerExt = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Winner, isMainGrid);
					if (playerExt != null)
					{
						var nameRect = new RectangleF(winnerX, middleY - (int) height, legWidth, height);
						bool bold;
						playerExt.ToString(isMainGrid, out bold);
						string lastName = playerExt.GetLastName;
						if (isDoubleCat)
						{
							lastName = lastName.Replace(" / ", "\n");
							nameRect.Y -= height;
							nameRect.Height *= 2f;
						}
						graph.DrawString(lastName,
							new Font("Arial", fontSize - 2f, bold ? FontStyle.Bold : FontStyle.Regular), brush, nameRect,
							format);
					}
					var resultFont = new Font("Arial", 6f);
					var resultBrush = new SolidBrush(Color.Black);
					var result = match.ResultString() + " " + match.matchStatus;
					graph.DrawString(result, resultFont, resultBrush, winnerX, middleY);

					if (_isShowReferee)
					{
						graph.DrawString(Singleton.Instance.Tournament.GetReferee(match.RefereeId)._toString(), resultFont,
							resultBrush, winnerX, middleY + 8f);
					}
					var topStart = new PointF(topX, topY);
					var topEnd = new PointF(topStart.X + width, topY);
					var bottomStart = new PointF(bottomX, bottomY);
					var bottomEnd = new PointF(bottomStart.X + width, bottomY);
					graph.DrawLine(pen, topStart, topEnd);
					graph.DrawLine(pen, bottomStart, bottomEnd);
					graph.DrawLine(pen, topEnd, bottomEnd);
					// Dropping the final leg keeps it out of the leg headers below.
					legs.RemoveAt(legs.Count - 1);
				}
			}
			int legNumber = 0;
			// Each leg gets a header. In print mode, legs beyond what pages 1 and 2 show are
			// labelled only on page 3, but they still advance X on every page. Other legs on page
			// 3 hit continue, which skips the X advance, so the page-3 headers start at the left
			// margin.
			foreach (var leg in legs)
			{
				legNumber++;
				if ((((legNumber > 5) && (countMatchsInFirstLeg > 32)) ||
				     (isDoubleCat && (((legNumber > 5) && (countMatchsInFirstLeg == 32)) || ((legNumber > 3) && (countMatchsInFirstLeg == 16))))) && !_isBitmap)
				{
					if (PageNumber == 3)
					{
						graph.DrawString(leg.ToString(), font, brush, point);
					}
				}
				else
				{
					if (PageNumber < 3)
					{
						if (legNumber == 1)
						{
							var headerRect = new RectangleF(point.X, point.Y, numberWidth, font.Height);
							graph.DrawString("№", font, brush, headerRect, format);
							headerRect.X += headerRect.Width;
							headerRect.Width = ratingWidth;
							// Column headings are placed by adding up the column widths, and the
							// city heading is aligned to the right edge of the first column.
							graph.DrawString("Рейт.", font, brush, point.X + numberWidth, point.Y);
							headerRect.X += headerRect.Width;
							headerRect.Width = statusWidth;
							graph.DrawString("Ст.", font, brush, (point.X + numberWidth) + ratingWidth, point.Y);
							headerRect.X += headerRect.Width;
							headerRect.Width = legWidth*2f;
							graph.DrawString("ФІО [сіяний]", font, brush, ((point.X + numberWidth) + ratingWidth) + statusWidth, point.Y);
							headerRect.X += headerRect.Width;
							headerRect.Width = cityWidth;
							graph.DrawString("Місто", font, brush, (point.X + firstLegWidth) - cityWidth, point.Y);
						}
						else
						{
							graph.DrawString(leg.ToString(), font, brush, point);
						}
					}
					else if (PageNumber == 3)
					{
						continue;
					}
				}
				point.X = point.X + ((legNumber == 1) ? firstLegWidth : legWidth);
			}
			int legsCount = legs.Count;
			foreach (var match in matches)
			{
				// legIndex is the leg that contains the match. If no leg contains it, legIndex
				// ends up equal to legs.Count.
				int legIndex = 0;
				float cellWidth = legWidth;
				foreach (var matchLeg in legs)
				{
					if (matchLeg.GetAllMatches().Contains(match))
					{
						break;
					}
					legIndex++;
				}
				// matchIndexInLeg counts matches within one leg and resets whenever the leg
				// changes. This requires matches to arrive grouped by leg.
				if (legIndex != currentLegIndex)
				{
					matchIndexInLeg = 0;
					currentLegIndex = legIndex;
				}
				else
				{
					matchIndexInLeg++;
				}

                float topY = ((float)Math.Floor(match.topPoint.Y/scale)) + HeaderSize;
                var bottomY = (float) Math.Floor(match.bottomPoint.Y/scale);
				float topX;
				float bottomX;
				// topPoint X appears to step 250 units per column; this shift replaces that step
				// with the real widths. With firstLegWidth 355, leg 1 moves right by 105. Leg 2
				// with cellWidth 85 gets 2 * 250 - 355 - 85 = 60 subtracted from its X.
				switch (legIndex)
				{
					case 0:
						topX = match.topPoint.X;
						bottomX = match.bottomPoint.X;
						break;
					case 1:
						topX = match.topPoint.X - (250f - firstLegWidth);
						bottomX = match.bottomPoint.X - (250f - firstLegWidth);
						break;
					default:
						topX = (match.topPoint.X - ((legIndex - 1)*(250f - cellWidth))) - (250f - firstLegWidth);
						bottomX = (match.bottomPoint.X - ((legIndex - 1)*(250f - cellWidth))) - (250f - firstLegWidth);
						break;
				}
				bottomY += HeaderSize;

				if (!_isBitmap)
				{
					if (isDoubleCat)
					{
						// For doubles above 8 first-leg matches, legs past index 4 (for 32) or 2
						// (for 16) stop the loop on pages 1 and 2. Those legs come later in the
						// match order.
						if (countMatchsInFirstLeg > 8)
						{
							if (((countMatchsInFirstLeg == 32) && (legIndex > 4)) || ((countMatchsInFirstLeg == 16) && (legIndex > 2)))
							{
								if (PageNumber < 3)
								{
									break;
								}
							}
							// matchIndexInLeg * 2^legIndex gives the first-leg position where a
							// match's subtree starts. With 32 first-leg matches, match 9 in leg 1
							// gives 18 ≥ 16, so it goes only on page 2.
							if ((((matchIndexInLeg*Math.Pow(2.0, legIndex)) >= (countMatchsInFirstLeg/2)) && (PageNumber == 1)) ||
							    (((matchIndexInLeg*Math.Pow(2.0, legIndex)) < (countMatchsInFirstLeg/2)) && (PageNumber == 2)))
							{
								continue;
							}
						}
						switch (PageNumber)
						{
							case 2:
								if (countMatchsInFirstLeg == 32)
								{
									// Page 2 moves its half of the bracket up by pageShift minus a
									// fixed 70 (for 32 matches) or 240 (otherwise).
									topY -= pageShift - 70;
									bottomY -= pageShift - 70;
								}
								else
								{
									topY -= pageShift - 240;
									bottomY -= pageShift - 240;
								}
								break;

							case 3:
								// Page 3 draws only the last three legs. They are quartered
								// vertically, moved down 45 and shifted left by the skipped
								// columns.
								if ((legsCount - legIndex) > 3)
								{
									continue;
								}
								topY /= 4f;
								bottomY /= 4f;
								topY += 45f;
								bottomY += 45f;
								topX -= ((2f*cellWidth) + firstLegWidth);
								bottomX -= ((2f*cellWidth) + firstLegWidth);
								break;
						}
					}
					else
					{
						// Singles follow the same plan. The split falls at first-leg position 32,
						// except that the Alternative consolation keeps everything on page 1, and
						// page 3 moves left by four leg widths plus the first column.
						if ((countMatchsInFirstLeg > 32) && ((legIndex > 4) && (PageNumber < 3)))
						{
							break;
						}
						if ((((matchIndexInLeg*Math.Pow(2.0, legIndex)) >= 32.0) && ((PageNumber == 1) && (ConsolationRound != (int)Consolations.Alternative))) ||
						    (((matchIndexInLeg*Math.Pow(2.0, legIndex)) < 32.0) && (PageNumber == 2)))
						{
							continue;
						}
						switch (PageNumber)
						{
							case 2:
								topY -= pageShift - 16;
								bottomY -= pageShift - 16;
								break;
							case 3:
								if ((legsCount - legIndex) > 3)
								{
									continue;
								}
								topY /= 4f;
								bottomY /= 4f;
								topY += 45f;
								bottomY += 45f;
								topX -= ((4f*cellWidth) + firstLegWidth);
								bottomX -= ((4f*cellWidth) + firstLegWidth);
								break;
						}
					}
				}

				// First-leg rows draw the number, rating, status, name and city columns for both
				// players. When no player is found for a pass, the raw pass text from the match is
				// printed instead.
				if (legIndex == 0)
				{
					float nameX = topX;
					float topNameY = topY - height;
					float bottomNameY = bottomY - height;
					string name1;
					string name2;
					bool bold1 = false;
					bool bold2 = false;
					string city1 = String.Empty;
					string city2 = String.Empty;
					string status1 = String.Empty;
					string status2 = String.Empty;
					var player1 = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Player1, isMainGrid);
					if (player1 != null)
					{
						name1 = player1.ToString(isMainGrid, out bold1);
						city1 = player1.City;
						// Direct and qualified entries show no status text, and WCQ is printed as
						// WC.
						if ((player1.Status != (int)Statuses.Direct) && (player1.Status != (int)Statuses.Qualed))
						{
							status1 = PlayerStatus.ToString(player1.Status);
							if (status1 == "WCQ")
							{
								status1 = "WC";
							}
						}
					}
					else
					{
						name1 = match.Player1;
					}
					var player2 = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Player2, isMainGrid);
					if (player2 != null)
					{
						name2 = player2.ToString(isMainGrid, out bold2);
						city2 = player2.City;
						if ((player2.Status != (int)Statuses.Direct) && (player2.Status != (int)Statuses.Qualed))
						{
							status2 = PlayerStatus.ToString(player2.Status);
							if (status2 == "WCQ")
							{
								status2 = "WC";
							}
						}
					}
					else
					{
						name2 = match.Player2;
					}
					var rect = new RectangleF(nameX, topNameY, numberWidth, height);
					if (isDoubleCat)
					{
						name1 = name1.Replace(" / ", "\n");
						city1 = city1.Replace(" / ", "\n");
						name2 = name2.Replace(" / ", "\n");
						city2 = city2.Replace(" / ", "\n");
						// In doubles a two-line name is lifted one line up. Single-token entries
						// Q, X and LL stay on the line.
						if ((name1 != "Q") && (name1 != "X") && (name1 != "LL"))
						{
							topNameY -= height;
						}
						if ((name2 != "Q") && (name2 != "X") && (name2 != "LL"))
						{
							bottomNameY -= height;
						}
						rect.Height *= 2f;
					}
					// Two numbers are used per first-leg match: top player, then bottom player.
					graph.DrawString((++playerNumber).ToString(), regularFont, brush, rect, format);
					rect.Y = bottomNameY;
					graph.DrawString((++playerNumber).ToString(), regularFont, brush, rect, format);
					rect.X += rect.Width;
					rect.Width = ratingWidth;
					if (player1 != null)
					{
						rect.Y = topNameY;
						graph.DrawString(player1.Rating.ToString(), regularFont, brush, rect, format);
					}
					if (player2 != null)
					{
						rect.Y = bottomNameY;
						graph.DrawString(player2.Rating.ToString(), regularFont, brush, rect, format);
					}
					rect.X += rect.Width;
					rect.Width = statusWidth;
					if (status1 != String.Empty)
					{
						rect.Y = topNameY;
						graph.DrawString(status1, regularFont, brush, rect, format);
					}
					if (status2 != String.Empty)
					{
						rect.Y = bottomNameY;
						graph.DrawString(status2, regularFont, brush, rect, format);
					}
					rect.Y = topNameY;
					rect.X += rect.Width;
					rect.Width = legWidth*2f;
					graph.DrawString(name1, bold1 ? boldFont : regularFont, brush, rect, format);
					rect.Y = bottomNameY;
					graph.DrawString(name2, bold2 ? boldFont : regularFont, brush, rect, format);
					rect.X += rect.Width;
					rect.Width = cityWidth;
					if (city1 != String.Empty)
					{
						rect.Y = topNameY;
						graph.DrawString(city1, italicFont, brush, rect, format);
					}
					if (city2 != String.Empty)
					{
						rect.Y = bottomNameY;
						graph.DrawString(city2, italicFont, brush, rect, format);
					}
					// From here on the first leg uses its full width, so its result and connectors
					// sit at the right edge of the wide first column.
					cellWidth = firstLegWidth;
				}
				// In the Alternative consolation, later legs print both players' last names at
				// their entry lines. The winner is printed only for the final leg, as the check
				// below shows.
				if ((ConsolationRound == (int)Consolations.Alternative) && (legIndex != 0))
				{
					float nameX = topX;
					float topNameY = topY - height;
					float bottomNameY = bottomY - height;
					string lastName1;
					string lastName2;
					bool bold1 = false;
					bool bold2 = false;
					var player1 = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Player1, isMainGrid);
					if (player1 != null)
					{
						player1.ToString(isMainGrid, out bold1);
						lastName1 = player1.LastName;
					}
					else
					{
						lastName1 = match.Player1;
					}
					var player2 = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Player2, isMainGrid);
					if (player2 != null)
					{
						player2.ToString(isMainGrid, out bold2);
						lastName2 = player2.LastName;
					}
					else
					{
						lastName2 = match.Player2;
					}
					var nameRect = new RectangleF(nameX, topNameY, legWidth, height);
					if (isDoubleCat)
					{
						lastName1 = lastName1.Replace(" / ", "\n");
						lastName2 = lastName2.Replace(" / ", "\n");
						if ((lastName1 != "Q") && (lastName1 != "X") && (lastName1 != "LL"))
						{
							topNameY -= height;
						}
						if ((lastName2 != "Q") && (lastName2 != "X") && (lastName2 != "LL"))
						{
							bottomNameY -= height;
						}
						nameRect.Height *= 2f;
					}
					graph.DrawString(lastName1, new Font("Arial", fontSize - 2f, bold1 ? FontStyle.Bold : FontStyle.Regular), brush,
						nameRect, format);
					nameRect.Y = bottomNameY;
					graph.DrawString(lastName2, new Font("Arial", fontSize - 2f, bold2 ? FontStyle.Bold : FontStyle.Regular), brush,
						nameRect, format);
				}
				float middleY = ((bottomY - topY)/2f) + topY;
				float resultX = topX + cellWidth;

				if (isDoubleCat)
				{
					// A winner line is drawn after the last leg, or after the last leg shown on
					// pages 1 and 2. For smaller brackets on those pages it starts at the match's
					// own X instead of its right edge.
					if ((legIndex == (legsCount - 1)) || ((((countMatchsInFirstLeg > 8) && (legIndex == 2)) && (PageNumber < 3))))
					{
						if ((PageNumber < 3) && (countMatchsInFirstLeg == 8))
						{
							resultX = topX;
							graph.DrawLine(pen, new PointF(resultX, middleY), new PointF(resultX + legWidth, middleY));
						}
						else
						{
							graph.DrawLine(pen, new PointF(resultX, middleY), new PointF(resultX + legWidth, middleY));
						}
					}
				}
				else if ((legIndex == (legsCount - 1)) || (((countMatchsInFirstLeg > 32) && (legIndex == 4)) && (PageNumber < 3)))
				{
					if ((PageNumber < 3) && ((countMatchsInFirstLeg <= 32) && (countMatchsInFirstLeg >= 8)))
					{
						resultX = topX;
						graph.DrawLine(pen, new PointF(resultX, middleY), new PointF(resultX + legWidth, middleY));
					}
					else
					{
						graph.DrawLine(pen, new PointF(resultX, middleY), new PointF(resultX + legWidth, middleY));
					}
				}
				// The winner's last name sits above the result line. The Alternative consolation
				// prints it only for the last leg.
				if ((ConsolationRound != (int)Consolations.Alternative) || ((ConsolationRound == (int)Consolations.Alternative) && (legIndex == (legsCount - 1))))
				{
					var winner = Singleton.Instance.Tournament.GetPlayerByPass(AgeCategory, match.Winner, isMainGrid);
					if (winner != null)
					{
						var winnerRect = new RectangleF(resultX, middleY - height, legWidth, height);
						bool winnerBold;
						winner.ToString(isMainGrid, out winnerBold);
						string lastName = winner.GetLastName;
						if (isDoubleCat)
						{
							lastName = lastName.Replace(" / ", "\n");
							winnerRect.Y -= height;
							winnerRect.Height *= 2f;
						}
						graph.DrawString(lastName,
							new Font("Arial", fontSize - 2f, winnerBold ? FontStyle.Bold : FontStyle.Regular), brush,
							winnerRect, format);
					}
				}
				var resultFont = new Font("Arial", 6f);
				var resultBrush = new SolidBrush(Color.Black);
				var result = match.ResultString() + " " + match.matchStatus;
				// The score and match status are printed just below the result line. The referee,
				// if shown, goes 8 pixels lower.
				graph.DrawString(result, resultFont, resultBrush, resultX, middleY);
				if (_isShowReferee)
				{
					graph.DrawString(Singleton.Instance.Tournament.GetReferee(match.RefereeId)._toString(), resultFont, resultBrush,
						resultX, middleY + 8f);
				}
				// The bracket connector is two horizontal lines and a vertical joint. On print
				// page 3 it is drawn only for the last two legs, except in bitmap mode and the
				// Alternative consolation.
				if ((PageNumber != 3) || ((legsCount - legIndex) <= 2) || _isBitmap || (ConsolationRound == (int)Consolations.Alternative))
				{
					var topStart = new PointF(topX, topY);
					var topEnd = new PointF(topStart.X + cellWidth, topY);
					var bottomStart = new PointF(bottomX, bottomY);
					var bottomEnd = new PointF(bottomStart.X + cellWidth, bottomY);
					graph.DrawLine(pen, topStart, topEnd);
					graph.DrawLine(pen, bottomStart, bottomEnd);
					graph.DrawLine(pen, topEnd, bottomEnd);
				}
			}
			// Another page is needed only from pages 1 and 2, and only for singles above 32
			// first-leg matches or doubles above 8. Doubles with 16 matches return true, true and
			// then false.
			return (((countMatchsInFirstLeg > 32) || (((countMatchsInFirstLeg > 8) & isDoubleCat))) && (PageNumber < 3));
		}

		/// <summary>
		/// Renders the net into a fixed 1000 by 2000 white bitmap. It calls DrawNets directly, so
		/// the title, bottom table and sponsors are left out. PageNumber still advances on each
		/// call.
		/// </summary>
		public void SaveNets(string fileName)
		{
			var bitmap = new Bitmap(1000, 2000, PixelFormat.Format32bppRgb);
			var graphics = Graphics.FromImage(bitmap);
			graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
			graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			graphics.Clear(Color.White);
			DrawNets(graphics);
			bitmap.Save(fileName);
			graphics.Dispose();
			bitmap.Dispose();
		}

		/// <summary>
		/// Draws the footer above the bottom margin and sponsor image. The table is split into
		/// ninths of its height: a header row plus eight rows. From the left it has 90 pixels of
		/// margin, seeds, lucky losers and a 150-pixel side column. columnWidth is (768 - 150 - 90)
		/// / 4 = 132, and tableWidth is 240 + 528 = 768.
		/// </summary>
		private void DrawBottom(Graphics g)
		{
			var top = PageHeight - (BottomMargin + _bottomTableHeight + SponsorImageHeight);
			var left = LeftMargin - 5;
			var tableHeight = _bottomTableHeight;
			int tableWidth = 768;
			int columnWidth = ((tableWidth - 150) - 90)/4;
			tableWidth = 240 + (columnWidth*4);
			var fillBrush = new SolidBrush(Color.LightGray);
			var pen = new Pen(Color.Black);
			var rect = new Rectangle(left, top, tableWidth, tableHeight);
			g.DrawRectangle(pen, rect);
			var fillRect = new RectangleF(left, top, tableWidth, tableHeight/9f);
			g.FillRectangle(fillBrush, fillRect);
			rect = new Rectangle(left, top, tableWidth, tableHeight/9);
			g.DrawRectangle(pen, rect);
			string s;
			var font = new Font("Arial", 7f, FontStyle.Bold, GraphicsUnit.Point);
			var regularFont = new Font("Arial", 7f, FontStyle.Regular, GraphicsUnit.Point);
			var textBrush = new SolidBrush(Color.Black);

			s = " # Сіяні Гравці";
			float x = left + 90f;
			float y = top;
			float width = columnWidth;
			var format = new StringFormat(StringFormatFlags.NoClip);
			var size = g.MeasureString(s, font);
			var textRect = new RectangleF(x, y, width, size.Height);
			g.DrawString(s, font, textBrush, textRect, format);
			s = " # Лакі Лузери";
			float luckyTitleX = left + 90f + (columnWidth*2);
			float luckyTitleY = top;
			float luckyTitleWidth = columnWidth;
			size = g.MeasureString(s, font);
			textRect = new RectangleF(luckyTitleX, luckyTitleY, luckyTitleWidth, size.Height);
			g.DrawString(s, font, textBrush, textRect, format);
			string drawTime = "";
			// Uses the draw time that matches Draws. Draws 3 uses the main draw time, the same as
			// 0.
			switch (Draws)
			{
				case 0:
					drawTime = Singleton.Instance.Tournament.GetMainDrawTime(AgeCategory).ToString("dd.MM.yy HH:mm");
					break;
				case 1:
					drawTime = Singleton.Instance.Tournament.GetQualDrawTime(AgeCategory).ToString("dd.MM.yy HH:mm");
					break;
				case 2:
					drawTime = Singleton.Instance.Tournament.GetGroupDrawTime(AgeCategory).ToString("dd.MM.yy HH:mm");
					break;
				case 3:
					drawTime = Singleton.Instance.Tournament.GetMainDrawTime(AgeCategory).ToString("dd.MM.yy HH:mm");
					break;
			}
			s = "Сітка дата/час: " + drawTime;
			float dateX = left + 90f + (columnWidth*4);
			float dateY = top;
			float dateWidth = 150f;
			size = g.MeasureString(s, font);
			textRect = new RectangleF(dateX, dateY, dateWidth, size.Height);
			g.DrawString(s, font, textBrush, textRect, format);
			float sideX = left + 90f + (columnWidth*4);
			fillRect = new RectangleF(sideX, top + (tableHeight/9f), 150f, tableHeight/9f);
			g.FillRectangle(fillBrush, fillRect);
			rect = new Rectangle((int) sideX, top + (tableHeight/9), 150, (2*tableHeight)/9);
			g.DrawRectangle(pen, rect);
			fillRect = new RectangleF(sideX, top + ((3f*tableHeight)/9f), 150f, tableHeight/9f);
			g.FillRectangle(fillBrush, fillRect);
			s = "Представники гравців";
			float delegatesTitleX = sideX;
			float delegatesTitleY = top + ((3f*tableHeight)/9f);
			float delegatesTitleWidth = 150f;
			size = g.MeasureString(s, font);
			textRect = new RectangleF(delegatesTitleX, delegatesTitleY, delegatesTitleWidth, size.Height);
			g.DrawString(s, font, textBrush, textRect, format);
			// Delegates are filled in only for Main or Qual lists; otherwise the rows stay empty.
			string sign = "";
			string referee = "";
			if (List == (int)Lists.Main)
			{
				Singleton.Instance.Tournament.GetDelegatePlayers(AgeCategory, out sign, out referee);
			}
			else if (List == (int)Lists.Qual)
			{
				Singleton.Instance.Tournament.GetDelegateQualPlayers(AgeCategory, out sign, out referee);
			}
			float signX = sideX;
			float signY = top + ((4f*tableHeight)/9f);
			float signWidth = 150f;
			size = g.MeasureString(sign, regularFont);
			textRect = new RectangleF(signX, signY, signWidth, size.Height);
			g.DrawString(sign, regularFont, textBrush, textRect, format);
			float refereeX = sideX;
			float refereeY = top + ((5f*tableHeight)/9f);
			float refereeWidth = 150f;
			size = g.MeasureString(referee, regularFont);
			textRect = new RectangleF(refereeX, refereeY, refereeWidth, size.Height);
			g.DrawString(referee, regularFont, textBrush, textRect, format);
			rect = new Rectangle((int) sideX, top + ((3*tableHeight)/9), 150, (3*tableHeight)/9);
			g.DrawRectangle(pen, rect);
			fillRect = new RectangleF(sideX, top + ((6f*tableHeight)/9f), 150f, tableHeight/9f);
			g.FillRectangle(fillBrush, fillRect);
			s = "Підпис головного судді";
			float signatureTitleX = sideX;
			float signatureTitleY = top + ((6f*tableHeight)/9f);
			float signatureTitleWidth = 150f;
			size = g.MeasureString(s, font);
			textRect = new RectangleF(signatureTitleX, signatureTitleY, signatureTitleWidth, size.Height);
			g.DrawString(s, font, textBrush, textRect, format);
			s = (Singleton.Instance.Tournament.GetMainReferee()).ToString();
			float mainRefereeX = sideX;
			float mainRefereeY = top + ((8f*tableHeight)/9f);
			float mainRefereeWidth = 150f;
			size = g.MeasureString(s, regularFont);
			textRect = new RectangleF(mainRefereeX, mainRefereeY, mainRefereeWidth, size.Height);
			g.DrawString(s, regularFont, textBrush, textRect, format);
			var seedPlayers = Singleton.Instance.Tournament.GetSeedPlayers(AgeCategory, List);
			float seedX = left + 90f;
			// At most 16 seeds are printed. Indexes 0 to 7 fill rows 1 to 8 of the first
			// sub-column, and 8 to 15 fill rows 1 to 8 of the next. For example, index 9 maps to
			// row 9 - 7 = 2.
			for (int i = 0; (i < seedPlayers.Count) && (i < 16); i++)
			{
				var text = (i + 1) + " " + seedPlayers[i].ToPrint();
				RectangleF seedRect;
				if (i <= 7)
				{
					float rowX = seedX;
					float rowY = top + ((i + 1)*tableHeight)/9f;
					float rowWidth = 150f;
					size = g.MeasureString(text, regularFont);
					seedRect = new RectangleF(rowX, rowY, rowWidth, size.Height);
				}
				else
				{
					float rowX = seedX + columnWidth;
					float rowY = top + ((i - 7)*tableHeight)/9f;
					float rowWidth = 150f;
					size = g.MeasureString(text, regularFont);
					seedRect = new RectangleF(rowX, rowY, rowWidth, size.Height);
				}
				textRect = seedRect;
				g.DrawString(text, regularFont, textBrush, textRect, format);
			}
			// Lucky losers are listed only for the main list, using the same two-sub-column row
			// scheme as seeds.
			if (List == (int)Lists.Main)
			{
				var luckyLosers = Singleton.Instance.Tournament.GetLLPlayers(AgeCategory);
				float luckyX = left + 90f + (columnWidth*2);
				for (int j = 0; (j < luckyLosers.Count) && (j < 16); j++)
				{
					var text = (j + 1) + " " + luckyLosers[j].ToPrint();
					RectangleF luckyRect;
					if (j <= 7)
					{
						float rowX = luckyX;
						float rowY = top + ((j + 1)*tableHeight)/9f;
						float rowWidth = 150f;
						size = g.MeasureString(text, regularFont);
						luckyRect = new RectangleF(rowX, rowY, rowWidth, size.Height);
					}
					else
					{
						float rowX = luckyX + columnWidth;
						float rowY = top + ((j - 7)*tableHeight)/9f;
						float rowWidth = 150f;
						size = g.MeasureString(text, regularFont);
						luckyRect = new RectangleF(rowX, rowY, rowWidth, size.Height);
					}
					textRect = luckyRect;
					g.DrawString(text, regularFont, textBrush, textRect, format);
				}
			}
			// Outlines the seeds block and the lucky-losers block, each two columns wide.
			rect = new Rectangle(left + 90, top, columnWidth*2, tableHeight);
			g.DrawRectangle(pen, rect);
			rect = new Rectangle(left + 90 + (columnWidth*2), top, columnWidth*2, tableHeight);
			g.DrawRectangle(pen, rect);
		}
	}
}
