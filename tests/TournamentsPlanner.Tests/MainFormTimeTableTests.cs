/*
 * Tests cover the timetable tab, placing matches and referees the way drag and drop does.
 * FormWithDraw builds a 4-player main draw and refreshes the window. This gives 2 semi-finals and
 * a final, all listed in unplacedMatches. Drop raises a cell's DragDrop with a DataObject: an int
 * places that match id, a string names a referee id, and another cell swaps the two cells. Each
 * test checks the facade's time grid, the match's IsInTimeTable flag, the cell and the unplaced
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Print;
using TournamentsPlanner.TimeTable;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// The tab "Розклад": day pages of TimeTablePage, the unplaced matches and referees dragged
    /// onto cells, results from a cell, clearing and printing the timetable.
    /// </summary>
    public class MainFormTimeTableTests
    {
        const int Men = 25;

        /// <summary>A main window on a tournament whose 4-player draw of category 25 is made.</summary>
        static MainForm FormWithDraw(string name)
        {
            var form = MainFormTests.NewMainForm(name);
            var t = Singleton.Instance.Tournament;
            Fixture.AddPlayers(t, Men, (int)Lists.Main, 4);
            t.SetCategory(Men, true, '1');
            // Four entries, a draw size of 4 and no seeds give two semi-finals and a final.
            t.SetTournamentMainDrawSize(Men, 4);
            t.StartSeeding(Men, (int)Lists.Main, 0);
            t.StartMainDraw(Men, 0);
            form.RefreshAll();
            return form;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        static TimeTablePage Page(MainForm form, int index = 0)
        {
            // Each tab of timeTableDays is a TimeTablePage for one day, and index 0 is the first
            // day.
            return (TimeTablePage)Find<TabControl>(form, "timeTableDays").TabPages[index];
        }

        /// <summary>The page's cells in id order (court by court, round by round).</summary>
        static List<TimeTableCell> Cells(TimeTablePage page)
        {
            // The cells are the children of the single Panel on the page.
            return page.Controls.OfType<Panel>().Single().Controls.OfType<TimeTableCell>().OrderBy(c => c.Id).ToList();
        }

        static List<int> Unplaced(MainForm form)
        {
            // Each row's Tag holds the id of a match not yet in the timetable.
            return Find<DataGridView>(form, "unplacedMatches").Rows.Cast<DataGridViewRow>().Select(r => (int)r.Tag).ToList();
        }

        /// <summary>Drops data on a cell as a drag and drop does (the cell's DragDrop event).</summary>
        static void Drop(TimeTableCell cell, object data)
        {
            // OnDragDrop is protected, so it is invoked by reflection. This runs the cell's own
            // DragDrop handlers with the given data.
            var e = new DragEventArgs(new DataObject(data), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cell, new object[] { e });
        }

        static List<Match> MainMatches()
        {
            return Singleton.Instance.Tournament.GetMainMatches(Men);
        }

        static string LabelsText(TimeTableCell cell)
        {
            // The label texts are joined with "|" so that one Contains check covers every label of
            // the cell.
            return string.Join("|", cell.Controls.OfType<Label>().Select(l => l.Text));
        }

        [Fact]
        public void MatchDroppedOnACellIsInTheGridAndOffTheList()
        {
            using (var form = FormWithDraw("tt-place.pt"))
            {
                var t = Singleton.Instance.Tournament;
                // A start of today and an end of tomorrow give two days, hence two tabs.
                t.SetTournamentInfo("Кубок", "Київ", DateTime.Today, DateTime.Today.AddDays(1), "");
                form.RefreshAll();
                Assert.Equal(2, Find<TabControl>(form, "timeTableDays").TabCount);
                Assert.Null(Find<TabControl>(form, "timeTableDays").Tag);
                // Both semi-finals and the final, whose places hold "X або Y" pretenders.
                Assert.Equal(MainMatches().Select(m => m.MatchId).OrderBy(id => id), Unplaced(form).OrderBy(id => id));

                int matchId = Unplaced(form)[0];
                var cell = Cells(Page(form, 1))[0];
                Drop(cell, matchId);

                // Page 1 is taken to be the later day, so the grid is read at the highest day key
                // and the first court key. The dropped match lands in position 0.
                int day = t.GetDays().Keys.Max(), court = t.GetCourts().Keys.First();
                Assert.Equal(matchId, t.GetTimeTable(day)[court][0].MatchId);
                Assert.True(t.GetMatch(matchId).IsInTimeTable);
                Assert.Equal(matchId, cell.Match);
                Assert.DoesNotContain(matchId, Unplaced(form));
            }
        }

        [Fact]
        public void ByeMatchesCountAsPlaced()
        {
            using (var form = MainFormTests.NewMainForm("tt-bye.pt"))
            {
                var t = Singleton.Instance.Tournament;
                Fixture.AddPlayers(t, Men, (int)Lists.Main, 3);
                t.SetCategory(Men, true, '1');
                t.SetTournamentMainDrawSize(Men, 4);
                t.StartSeeding(Men, (int)Lists.Main, 0);
                // Three players in a draw of 4 leave one match with an X. That match is not
                // listed, so only 2 of the 3 remain unplaced.
                t.StartMainDraw(Men, 1);
                form.RefreshAll();

                var bye = MainMatches().Single(m => m.IsHasX());
                Assert.DoesNotContain(bye.MatchId, Unplaced(form));
                Assert.Equal(2, Unplaced(form).Count);
            }
        }

        [Fact]
        public void DeletedEntryGoesBackToTheList()
        {
            using (var form = FormWithDraw("tt-delete.pt"))
            {
                int matchId = Unplaced(form)[0];
                var page = Page(form);
                var cell = Cells(page)[0];
                Drop(cell, matchId);

                // The page's "DeletEntry" menu item clears the filled cell and sends its match
                // back to the unplaced list.
                page.ContextMenuStrip.Items["DeletEntry"].PerformClick();

                Assert.False(cell.IsFill);
                Assert.False(Singleton.Instance.Tournament.GetMatch(matchId).IsInTimeTable);
                Assert.Contains(matchId, Unplaced(form));
            }
        }

        [Fact]
        public void SwapOfTwoCellsKeepsBothMatches()
        {
            using (var form = FormWithDraw("tt-swap.pt"))
            {
                var cells = Cells(Page(form));
                int first = Unplaced(form)[0], second = Unplaced(form)[1];
                Drop(cells[0], first);
                Drop(cells[1], second);

                // The first cell dragged onto the second.
                Drop(cells[1], cells[0]);

                // Each cell now holds the other's match, and both stay in the timetable.
                Assert.Equal(second, cells[0].Match);
                Assert.Equal(first, cells[1].Match);
                Assert.True(Singleton.Instance.Tournament.GetMatch(first).IsInTimeTable);
                Assert.True(Singleton.Instance.Tournament.GetMatch(second).IsInTimeTable);
            }
        }

        [Fact]
        public void RefereeDroppedOnAPlacedMatchIsSet()
        {
            using (var form = FormWithDraw("tt-referee.pt"))
            {
                var t = Singleton.Instance.Tournament;
                t.AddReferee("Коваль", "Іван");
                form.RefreshAll();
                int refereeId = t.GetReferees().Keys.Single();
                var referees = Find<DataGridView>(form, "timeTableReferees").Rows;
                Assert.Equal("Коваль Іван", referees[0].Cells[0].Value);
                int matchId = Unplaced(form)[0];
                var cell = Cells(Page(form))[0];
                Drop(cell, matchId);

                // The referee's id is taken from the row's Tag and dropped as a string, which the
                // cell treats as a referee rather than a match.
                Drop(cell, ((int)referees[0].Tag).ToString());

                Assert.Equal(refereeId, t.GetMatch(matchId).RefereeId);
            }
        }

        [Fact]
        public void ResultFromACellMovesTheWinnerOnInTheNextCell()
        {
            using (var form = FormWithDraw("tt-result.pt"))
            {
                var semi = MainMatches()[0];
                // The final is found through the semi-final's NextMatchId and placed in the next
                // cell.
                var final = MainMatches().Single(m => m.MatchId == semi.NextMatchId);
                var cells = Cells(Page(form));
                Drop(cells[0], semi.MatchId);
                Drop(cells[1], final.MatchId);
                string loser = semi.Team2;

                // The result dialog is modal: a timer fills it in while it is shown.
                DialogResult result;
                // This is a WinForms timer, so it ticks on the UI thread inside the dialog's modal
                // loop. It waits until a MatchResult form is open, then stops itself and picks
                // side 1 before clicking OK.
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        var dialog = Application.OpenForms.OfType<MatchResult>().FirstOrDefault();
                        if (dialog == null)
                            return;
                        timer.Stop();
                        try
                        {
                            Find<RadioButton>(dialog, "winPl1").Checked = true;
                            Find<Button>(dialog, "button1").PerformClick();
                        }
                        finally
                        {
                            // If OK did not close the dialog, Cancel ends the modal loop, so
                            // SetResultToMatch returns and the test fails instead of hanging.
                            if (dialog.DialogResult == DialogResult.None)
                                dialog.DialogResult = DialogResult.Cancel;
                        }
                    };
                    timer.Start();
                    result = cells[0].SetResultToMatch();
                }
                Assert.Equal(DialogResult.OK, result);
                // What the page does after OK.
                form.TimeTablePageChangeMatchWinner();

                // IsFirstInNextMatch tells which side of the final the semi-final winner takes.
                Assert.Equal(semi.Player1, semi.IsFirstInNextMatch ? final.Player1 : final.Player2);
                // The next cell's labels must show the winner and no longer show the semi-final's
                // loser.
                Assert.Contains(semi.Team1, LabelsText(cells[1]));
                Assert.DoesNotContain(loser, LabelsText(cells[1]));

                // The winner is marked by an equal pass, not only by the same string object.
                cells[1].IlluminatePlayer(new string(semi.Player1.ToCharArray()));
                Assert.Contains(cells[1].Controls.OfType<Label>(), l => l.ForeColor == System.Drawing.Color.Red);
            }
        }

        [Fact]
        public void ClearTimeTableEmptiesTheGrid()
        {
            using (var form = FormWithDraw("tt-clear.pt"))
            {
                var cells = Cells(Page(form));
                Drop(cells[0], Unplaced(form)[0]);
                // An announcement is put on a second cell, so clearing has to reset announcements
                // as well as matches.
                cells[1].Announcement = "Перерва";

                form.ClearTimeTableClick(null, EventArgs.Empty);

                var t = Singleton.Instance.Tournament;
                // Every position of every day and court must end with MatchId 0 and an empty
                // announcement, and all 3 matches must be unplaced again.
                Assert.All(t.GetTimeGrid().Values.SelectMany(d => d.Values).SelectMany(c => c),
                    p => Assert.True(p.MatchId == 0 && p.Announcement == ""));
                Assert.Equal(3, Unplaced(form).Count);
                Assert.DoesNotContain(Cells(Page(form)), c => c.IsFill);
            }
        }

        [Fact]
        public void PrinterTimeTableDrawsADay()
        {
            using (var form = FormWithDraw("tt-print.pt"))
            using (var document = new PrintDocument())
            {
                var t = Singleton.Instance.Tournament;
                Drop(Cells(Page(form))[0], Unplaced(form)[0]);
                int day = t.GetDays().Keys.First();
                // PrintTimeTables returns whether another page follows. A normal day fits on one
                // page.
                var printer = new PrinterTimeTable(document, day, true);
                int pages = 0;
                document.PrintPage += (s, e) =>
                {
                    pages++;
                    e.HasMorePages = printer.PrintTimeTables(e.Graphics, day);
                };
                var controller = new PreviewPrintController();
                document.PrintController = controller;

                document.Print();

                Assert.Equal(1, pages);
                Assert.Single(controller.GetPreviewPageInfo());

                // A day longer than a page prints on two pages each time the dialog prints it.
                t.SetDayRounds(day, 20);
                using (var dialog = new PrintTimeTable(day))
                {
                    // The dialog's document is private, so it is read by reflection.
                    var dialogDocument = (PrintDocument)typeof(PrintTimeTable).GetField("printDocument1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    // The document is printed twice, and each run must again give 2 pages, so page
                    // state must not carry over from one print to the next.
                    for (int run = 0; run < 2; run++)
                    {
                        controller = new PreviewPrintController();
                        dialogDocument.PrintController = controller;
                        dialogDocument.Print();
                        Assert.Equal(2, controller.GetPreviewPageInfo().Length);
                    }
                }
            }
        }
    }
}
