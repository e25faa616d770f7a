/*
 * Tests drive the draws tab of the main window through the facade that
 * Singleton.Instance.Tournament holds. Each test builds a tournament with
 * MainFormTests.NewMainForm and facade calls. It then picks the category and draw in the tab's
 * combo boxes and reads the DataTable bound to the drawsMatches grid. Results are written straight
 * onto Match objects. PushMainWinners or PushQualWinners must run before Show for winners to
 * appear in later rounds. Dialogs are created and shown without blocking, so their controls can be
 * read and clicked directly.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using pt;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// The tab "Сітки" of the main window: draws made behind the key check (as Draw.StartDraw
    /// makes them), results, replacements, the second stage, the history and printing.
    /// </summary>
    public class MainFormDrawsTests
    {
        /// <summary>
        /// Men is category 25, used by every test here. MainDraw, QualDraw and Groups are the codes
        /// that Show matches against the ToInt of the drawsDraw items, not the items' positions.
        /// </summary>
        const int Men = 25, Main = (int)Lists.Main, Qual = (int)Lists.Qual, Waiting = (int)Lists.Waiting;
        const int MainDraw = 0, QualDraw = 1, Groups = 2;

        /// <summary>
        /// The singleton is read on each access, so tests see whichever tournament it holds at the
        /// time of the call, not one captured earlier.
        /// </summary>
        static TournamentsManager T { get { return Singleton.Instance.Tournament; } }

        /// <summary>
        /// Controls.Find with true searches all nested children. Single throws if the name is
        /// missing or appears twice, so a renamed control fails the test at once.
        /// </summary>
        static TControl Find<TControl>(Control parent, string name) where TControl : Control
        {
            return (TControl)parent.Controls.Find(name, true).Single();
        }

        /// <summary>A shown main window on catId's draw (codes as the tab's draw choice).</summary>
        static void Show(MainForm form, int draw)
        {
            // The window is refreshed and shown first, then the category is chosen, and only then
            // the draw. The draw item is picked by its code, so Single throws if the chosen
            // category offers no draw of that kind.
            form.RefreshAll();
            form.Show();
            Find<ComboBox>(form, "drawsCategory").SelectedItem = T.GetAgeCategory(Men);
            var draws = Find<ComboBox>(form, "drawsDraw");
            draws.SelectedItem = draws.Items.Cast<Print.ComboItem>().Single(i => i.ToInt() == draw);
        }

        /// <summary>
        /// Columns are read by their header names ("Коло", "Матч", "Гравець 1", "Гравець 2",
        /// "Рахунок", "Переможець"), so renaming a column breaks these tests.
        /// </summary>
        static DataTable View(MainForm form)
        {
            return (DataTable)Find<MyDataGridView>(form, "drawsMatches").DataSource;
        }

        /// <summary>Eight players (two seeds, plus waiting players W1..) in a main draw of 8.</summary>
        static MainForm DrawnForm(string name, int waiting = 0)
        {
            // The order matters: the category is switched on, entries are added, the size is set,
            // two players are seeded, and only then is the main draw made.
            var form = MainFormTests.NewMainForm(name);
            T.SetCategory(Men, true, '1');
            Fixture.AddPlayers(T, Men, Main, 8);
            // With the default waiting of 0, the loop in AddPlayers never runs and no W players
            // exist.
            Fixture.AddPlayers(T, Men, Waiting, waiting, "W");
            T.SetTournamentMainDrawSize(Men, 8);
            T.StartSeeding(Men, Main, 2);
            T.StartMainDraw(Men, 0);
            return form;
        }

        /// <summary>The dialog's OK as Singleton.SetResultToMatch applies it.</summary>
        static void SetResult(Match match, int winner, params int[] games)
        {
            // Games come in pairs, one pair per set. For example, (6, 3, 6, 4) sets set 0 to 6-3
            // and set 1 to 6-4. An odd last value is dropped by the integer division.
            for (int i = 0; i < games.Length / 2; i++)
            {
                match.GetSets()[i].score1 = games[2 * i];
                match.GetSets()[i].score2 = games[2 * i + 1];
            }
            // A winner of 0 leaves the match without a winner, which is how a test models an
            // unfinished score.
            if (winner != 0)
                match.SetWinner(winner);
        }

        [Fact]
        public void MainDrawIsShownByRoundsInTheTab()
        {
            using (var form = DrawnForm("draws-view.pt"))
            {
                Show(form, MainDraw);

                var legs = T.GetMainLegs(Men);
                var view = View(form);
                Assert.Equal(Men, form.DrawsCategoryId);
                // A draw of 8 has 4 + 2 + 1 = 7 matches, one row each, first round first. Row 6 is
                // therefore the final, from legs[2]. A fresh row holds the match, the round name,
                // both team strings and empty score and winner cells.
                Assert.Equal(7, view.Rows.Count);
                var first = legs[0].GetAllMatches()[0];
                Assert.Equal(new object[] { first, legs[0].ToString(), first.Team1, first.Team2, "", "" }, view.Rows[0].ItemArray);
                Assert.Equal(legs[2].ToString(), view.Rows[6]["Коло"]);
            }
        }

        [Fact]
        public void ResultMovesTheWinnerOnAndAnUnfinishedScoreLeavesItOpen()
        {
            using (var form = DrawnForm("draws-result.pt"))
            {
                var first = T.GetMainLegs(Men)[0].GetAllMatches();
                // The first match is won 6-3 6-4 by side 1. The second has only one set, 5-3, and
                // no winner.
                SetResult(first[0], 1, 6, 3, 6, 4);
                SetResult(first[1], 0, 5, 3);
                T.PushMainWinners(Men);
                Show(form, MainDraw);

                var view = View(form);
                // Each set is rendered as "a-b" followed by a space, hence the trailing space in
                // the expected score.
                Assert.Equal("6-3 6-4 ", view.Rows[0]["Рахунок"]);
                Assert.Equal(first[0].Team1, view.Rows[0]["Переможець"]);
                Assert.Equal("5-3 ", view.Rows[1]["Рахунок"]);
                Assert.Equal("", view.Rows[1]["Переможець"]);
                // Row 4 is the first semi-final. It receives first[0]'s player as Player1, while
                // Player2 stays empty because first[1] has no winner yet.
                var semi = (Match)view.Rows[4]["Матч"];
                Assert.Equal(first[0].Player1, semi.Player1);
                Assert.Equal(first[0].Team1, view.Rows[4]["Гравець 1"]);
                Assert.Equal("", semi.Player2);

                // The dialog shows and saves a 0-6 set as it is, and a shifted digit types nothing.
                var match = first[2];
                // The third match gets a 0-6 first set and no winner. The dialog must display a 0
                // rather than treat it as blank.
                SetResult(match, 0, 0, 6);
                using (var dialog = new MatchResult(ref match, Men))
                {
                    var set11 = Find<TextBox>(dialog, "set11");
                    Assert.Equal("0", set11.Text);
                    var key = new KeyEventArgs(Keys.Shift | Keys.D1);
                    // SetsKeyDown is private, so it is invoked by reflection. A suppressed key
                    // press means Shift+1 puts no character into the box.
                    typeof(MatchResult).GetMethod("SetsKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { set11, key });
                    Assert.True(key.SuppressKeyPress);
                    // button1 is the dialog's OK. The check after the using block shows the 0-6
                    // set came back unchanged through the ref match.
                    Find<Button>(dialog, "button1").PerformClick();
                }
                Assert.Equal(new[] { 0, 6 }, new[] { match.GetSets()[0].score1, match.GetSets()[0].score2 });
            }
        }

        [Fact]
        public void QualifyingViewShowsItsMatchesAndTheQualifierReachesTheMainView()
        {
            using (var form = MainFormTests.NewMainForm("draws-qual.pt"))
            {
                T.SetCategory(Men, true, '1');
                Fixture.AddPlayers(T, Men, Main, 6);
                Fixture.AddPlayers(T, Men, Qual, 4, "Q");
                foreach (var q in T.GetPlayersFromTournament(Men, Qual))
                    T.GetPlayer(q.BasePass).Rating.Value = 0;
                T.SetTournamentMainDrawSize(Men, 8);
                T.SetTournamentQualDrawSize(Men, 4, 2);
                // Qualifying is seeded and drawn before the main draw is seeded and drawn.
                T.StartSeeding(Men, Qual, 0);
                T.StartQualDraw(Men);
                T.StartSeeding(Men, Main, 2);
                T.StartMainDraw(Men, 0);
                Show(form, QualDraw);

                var qualMatch = (Match)View(form).Rows[0]["Матч"];
                // Assert.Same proves the row carries the very Match object from the qualifying
                // legs. Writing a result to it therefore changes the tournament itself.
                Assert.Same(T.GetQualLegs(Men)[0].GetAllMatches()[0], qualMatch);
                SetResult(qualMatch, 2, 6, 0, 6, 0);
                T.PushQualWinners(Men);
                Show(form, MainDraw);

                // After side 2 wins 6-0 6-0 and the winners are pushed, that player's team string
                // must appear on one side of some row of the main view.
                Assert.Contains(View(form).Rows.Cast<DataRow>(), r => (string)r["Гравець 1"] == qualMatch.Team2 || (string)r["Гравець 2"] == qualMatch.Team2);
            }
        }

        [Fact]
        public void PlayerIsReplacedFromTheWaitingList()
        {
            // Passing waiting = 1 adds the single waiting player W1.
            using (var form = DrawnForm("draws-replace.pt", 1))
            {
                Show(form, MainDraw);
                var grid = Find<MyDataGridView>(form, "drawsMatches");
                // Making a cell of row 0 current is what makes CurrentDrawsMatch return the first
                // match.
                grid.CurrentCell = grid.Rows[0].Cells["Коло"];
                var match = form.CurrentDrawsMatch;
                string replaced = match.Player2;

                // The argument 2 asks to replace the match's second player. The dialog's title
                // ends with that player's text, and it offers W1 plus the PlayerExt.EmptyPass row.
                using (var dialog = form.NewReplacePlayerDialog(2))
                {
                    dialog.Show();
                    Assert.EndsWith(T.GetPlayerByPass(Men, replaced).ToString(), dialog.Text);
                    var offered = Find<MyDataGridView>(dialog, "LLPlayers").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["BasePass"].Value);
                    Assert.Equal(new object[] { "W1", PlayerExt.EmptyPass }, offered);
                }
                // ReplacePlayerInNets.OkClick after Yes.
                T.ReplacePlayer(Men, match.MatchId, replaced, "W1");
                Show(form, MainDraw);

                Assert.Equal(T.GetPlayerByPass(Men, "W1").ToString(), View(form).Rows[0]["Гравець 2"]);
                // After the swap, W1 stands in row 0 and the replaced player is moved to the
                // waiting list.
                Assert.Equal(Waiting, T.GetPlayerByPass(Men, replaced).List);
            }
        }

        [Fact]
        public void GroupTablesCountAndTheSecondStageTakesTheBestOfEachGroup()
        {
            using (var form = MainFormTests.NewMainForm("draws-groups.pt"))
            {
                T.SetCategory(Men, true, '1');
                Fixture.AddPlayers(T, Men, Main, 6);
                // Six entries and a main size of 4 are set up before the groups are drawn.
                T.SetTournamentMainDrawSize(Men, 4);
                // Two groups always go on to a second stage.
                T.StartGroupDraw(Men, 2, 2, false);
                Assert.True(T.Is2ndStage(Men));
                // In each group the lower row wins: places 1, 2, 3.
                for (int g = 0; g < 2; g++)
                {
                    var group = T.GetGroup(Men, g);
                    foreach (var cell in new[] { group.GetGroupCell(0, 1), group.GetGroupCell(0, 2), group.GetGroupCell(1, 2) })
                        SetResult(T.GetMatch(cell.MatchId), 1, 6, 1);
                }
                T.PushMainWinners(Men);
                Show(form, Groups);

                // Two groups of three give 3 matches each, so 6 rows.
                Assert.Equal(6, View(form).Rows.Count);
                var tables = (DataTable)Find<MyDataGridView>(form, "drawsGroups").DataSource;
                // Row 0 of the group table is the group name, "1. " plus the player, "—" on the
                // diagonal, two won cells, 2 points and place 1. Row 2 is the player with no wins,
                // in place 3.
                Assert.Equal(new object[] { T.GetGroup(Men, 0).ToString(), "1. " + T.GetPlayerByPass(Men, T.GetGroup(Men, 0).GetBasePass(0)), "—", "1", "1", 2, 1 },
                    tables.Rows[0].ItemArray);
                Assert.Equal(3, tables.Rows[2]["Місце"]);

                // AddPlayersTo2NdStage.OkClick hands over its table; the main size must match it.
                var stage = new DataTable();
                stage.Columns.Add("Гравець", typeof(PlayerExt));
                stage.Columns.Add("Очки", typeof(int));
                stage.Columns.Add("Місце в групі", typeof(int));
                stage.Columns.Add("Група", typeof(string));
                for (int g = 0; g < 2; g++)
                {
                    var group = T.GetGroup(Men, g);
                    for (int j = 0; j < 2; j++)
                        stage.Rows.Add(T.GetPlayerByPass(Men, group.GetBasePass(j)), group.GetPointPlace(j).Point, group.GetPointPlace(j).Place, group.ToString());
                }
                var three = stage.Copy();
                // Dropping one row leaves 3 players for a main size of 4, which Init2ndStage must
                // reject.
                three.Rows.RemoveAt(3);
                Assert.ThrowsAny<Exception>(() => T.Init2ndStage(Men, three));
                T.Init2ndStage(Men, stage);
                Show(form, MainDraw);

                // The two rows after the first six are the semi-finals. Both sides are compared as
                // sorted passes, so their placement within the semi-finals does not matter.
                var semis = View(form).Rows.Cast<DataRow>().Skip(6).Take(2).Select(r => (Match)r["Матч"]);
                var best = stage.Rows.Cast<DataRow>().Select(r => ((PlayerExt)r[0]).BasePass);
                Assert.Equal(best.OrderBy(p => p), semis.SelectMany(m => new[] { m.Player1, m.Player2 }).OrderBy(p => p));
            }
        }

        [Fact]
        public void GroupPlayerIsReplacedAsMatchZeroWithoutAnX()
        {
            using (var form = MainFormTests.NewMainForm("draws-group-replace.pt"))
            {
                T.SetCategory(Men, true, '1');
                Fixture.AddPlayers(T, Men, Main, 3);
                Fixture.AddPlayers(T, Men, Waiting, 1, "W");
                // Three entries form one group, and W1 is the only waiting player, so the dialog
                // lists a single row.
                T.StartGroupDraw(Men, 1, 0, false);
                Show(form, Groups);
                var grid = Find<MyDataGridView>(form, "drawsMatches");
                grid.CurrentCell = grid.Rows[0].Cells["Коло"];
                string replaced = form.CurrentDrawsMatch.Player1;

                using (var dialog = form.NewReplacePlayerDialog(1))
                {
                    dialog.Show();
                    Assert.Single(Find<MyDataGridView>(dialog, "LLPlayers").Rows.Cast<DataGridViewRow>());
                }
                // The dialog's match number 0 sends the replacement to the groups.
                T.ReplacePlayer(Men, 0, replaced, "W1");
                Show(form, Groups);

                var tables = (DataTable)Find<MyDataGridView>(form, "drawsGroups").DataSource;
                Assert.Contains(tables.Rows.Cast<DataRow>(), r => ((string)r["Гравець"]).EndsWith(T.GetPlayerByPass(Men, "W1").ToString()));
            }
        }

        [Fact]
        public void HistoryListsARedraw()
        {
            using (DrawnForm("draws-history.pt"))
            {
                // Draw.StartDraw after the redraw question was answered Yes.
                Assert.Throws<InvalidOperationException>(() => T.StartMainDraw(Men, 0));
                T.StartMainDraw(Men, 0, true);
                Assert.Equal(2, T.GetMainGridHistory(Men).Count);

                using (var history = new DrawsHistory())
                {
                    history.Show();
                    Find<ComboBox>(history, "Category").SelectedItem = T.GetAgeCategory(Men);
                    // The history window shows one list entry per stored grid of the chosen
                    // category.
                    Assert.Equal(2, Find<ListBox>(history, "listBox1").Items.Count);
                }
            }
        }

        [Fact]
        public void DrawIsPrintedAndSavedAsAnImage()
        {
            using (DrawnForm("draws-print.pt"))
            {
                // PrintNets: PrintPage on its document, previewed.
                var document = new PrintDocument { PrintController = new PreviewPrintController() };
                var printer = new Print.PrinterNets(document, Men, 0, 2, false, -1);
                int pages = 0;
                document.PrintPage += (s, e) =>
                {
                    pages++;
                    // PrintNets returns whether another page follows. An 8-player draw fits on one
                    // page, so PrintPage runs once.
                    e.HasMorePages = printer.PrintNets(e.Graphics);
                };
                document.Print();
                Assert.Equal(1, pages);

                // PrintNets.SaveImageClick.
                string path = Fixture.TempFile("draw.png");
                // SaveNets writes the draw to a file, and the test expects an image of 1000 by
                // 2000 pixels.
                new Print.PrinterNets(Men, 0, false).SaveNets(path);
                using (var image = Image.FromFile(path))
                    Assert.Equal(new Size(1000, 2000), image.Size);

                // The PrintNets dialog only has to construct and show without throwing.
                using (var dialog = new Print.PrintNets())
                    dialog.Show();
            }
        }
    }
}
