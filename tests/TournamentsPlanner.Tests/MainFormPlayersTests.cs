/*
 * Tests cover the players tab, calling the main window's public loaders and menu handlers
 * directly. ShownForm creates the window, switches the given categories on, refreshes and shows
 * it, and picks the first category in categoryChoice. Each test then checks both the facade's base
 * and entry lists and the BasePlayers and entriesGrid grids. Menu handlers take the target list or
 * status from the sender's Tag. SelectEntry marks the one row that such a handler acts on.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pt;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// The tab "Гравці" of the main window: the player base and the entry lists.
    /// </summary>
    public class MainFormPlayersTests
    {
        /// <summary>
        /// MenDoubles (27) is a doubles category. Its entries are pairs whose pass joins both
        /// players' passes with "/".
        /// </summary>
        const int Men = 25, MenDoubles = 27, Main = (int)Lists.Main, Waiting = (int)Lists.Waiting;

        static TournamentsManager T { get { return Singleton.Instance.Tournament; } }

        /// <summary>A shown main window with the given categories on and the first of them chosen.</summary>
        static MainForm ShownForm(string name, params int[] categories)
        {
            var form = MainFormTests.NewMainForm(name);
            foreach (int catId in categories)
                T.SetCategory(catId, true, '1');
            form.RefreshAll();
            form.Show();
            // With no categories given, nothing is chosen in categoryChoice.
            if (categories.Length > 0)
                Find<ComboBox>(form, "categoryChoice").SelectedItem = T.GetAgeCategory(categories[0]);
            return form;
        }

        static TControl Find<TControl>(Control form, string name) where TControl : Control
        {
            return (TControl)form.Controls.Find(name, true).Single();
        }

        static string BaseFile(params string[] lines)
        {
            // TempFile deletes any earlier file of the same name, so each call writes a fresh base
            // file. Each line is one semicolon-separated player record.
            string path = Fixture.TempFile("players-base.txt");
            File.WriteAllLines(path, lines);
            return path;
        }

        static DataGridView Entries(MainForm form)
        {
            return Find<DataGridView>(form, "entriesGrid");
        }

        static void SelectEntry(MainForm form, string basePass)
        {
            var grid = Entries(form);
            // The selection is cleared first so that exactly one row is selected. Single throws if
            // the pass is not shown or is shown twice.
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["BasePass"].Value == basePass).Selected = true;
        }

        static ToolStripMenuItem Item(int tag)
        {
            // The handlers read only the sender's Tag, so a new menu item carrying the tag is
            // enough to call them.
            return new ToolStripMenuItem { Tag = tag };
        }

        [Fact]
        public void BaseFileIsLoadedAndShown()
        {
            using (var form = ShownForm("base.pt"))
            {
                form.LoadBase(BaseFile("A1;Шевченко;Тарас;Київ;2000-03-09;M;5", "A2;Українка;Леся;Луцьк;2001-02-25;F;0;77"));

                Assert.Equal(2, T.GetNumPlayersInBase());
                var grid = Find<DataGridView>(form, "BasePlayers");
                Assert.Equal(new[] { "Шевченко", "Українка" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["LastName"].Value));
                // The second record has an eighth field, and its row is expected to carry an
                // IsAuthorizedImg value.
                Assert.NotNull(grid.Rows[1].Cells["IsAuthorizedImg"].Value);
            }
        }

        [Fact]
        public void NewPlayerFromTheDialogGoesIntoTheBaseWithAGeneratedCode()
        {
            using (var form = ShownForm("new.pt"))
            using (var dialog = new NewPlayer())
            {
                dialog.Show();
                // Only the last name is filled, yet OK must still close the dialog with
                // DialogResult.OK.
                dialog.Controls.Find("lastName", true).Single().Text = "Новак";
                ((Button)dialog.Controls.Find("Ok", true).Single()).PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);

                form.AddNewPlayer(dialog.Player);

                // AddNewPlayer must give the player a non-empty BasePass.
                Assert.NotEqual("", T.GetAllBasePlayers().Single().BasePass);
                Assert.Equal("Новак", Find<DataGridView>(form, "BasePlayers").Rows[0].Cells["LastName"].Value);
            }
        }

        [Fact]
        public void PlayersOfAnotherTournamentFileEnterTheChosenCategory()
        {
            using (var form = ShownForm("source.pt", Men))
            {
                // The path of source.pt is captured before New switches the facade to target.pt.
                // The category has to be switched on again in the new file.
                string source = Properties.Settings.Default.LastFilePath;
                Fixture.AddPlayers(T, Men, Main, 2);
                T.New(Fixture.TempFile("target.pt"));
                T.SetCategory(Men, true, '1');
                form.RefreshAll();

                // Both players of the source file enter the base and the chosen category, so both
                // the base count and the entry rows are 2.
                form.LoadFromTournament(source);

                Assert.Equal(2, T.GetNumPlayersInBase());
                Assert.Equal(2, Entries(form).Rows.Count);
            }
        }

        [Fact]
        public void BasePlayerIsAddedToTheChosenListOnlyOnce()
        {
            using (var form = ShownForm("add.pt", Men))
            {
                form.LoadBase(BaseFile("A1;Шевченко;Тарас;Київ;2000-03-09;M;5"));
                // Index 2 of listChoice is the waiting list, as the following assertion on the
                // entry's list confirms.
                Find<ComboBox>(form, "listChoice").SelectedIndex = 2;

                form.BasePlayersAdd("A1");

                Assert.Equal(Waiting, T.GetPlayersFromTournament(Men).Single().List);
                Assert.Equal("Шевченко", Entries(form).Rows.Cast<DataGridViewRow>().Single().Cells["LastName"].Value);
                // A1 is already entered in the category, so adding it again throws, even into
                // another list.
                Assert.ThrowsAny<Exception>(() => T.InsPlayerToTournament("A1", Men, Main));
            }
        }

        [Fact]
        public void TwoChosenPlayersMakeAPairInDoubles()
        {
            using (var form = ShownForm("pair.pt", MenDoubles, Men))
            {
                // List 0 puts D1 to D4 into the base only.
                Fixture.AddPlayers(T, MenDoubles, 0, 4, "D");

                form.BasePlayersAdd("D1");
                // In doubles, one added player is held until a second one completes the pair, so
                // no entry exists yet.
                Assert.Empty(T.GetPlayersFromTournament(MenDoubles));
                form.BasePlayersAdd("D2");
                form.AddBasePlayers(new List<string> { "D3", "D4" });

                Assert.Equal(new[] { "D1/D2", "D3/D4" }, T.GetPlayersFromTournament(MenDoubles, Main).Select(p => p.BasePass));
                Assert.Equal(2, Entries(form).Rows.Count);
                // A pair of the same player twice is rejected, and so is a pair entered into the
                // singles category.
                Assert.ThrowsAny<Exception>(() => T.InsDoublePlayerToTournament("D1", "D1", MenDoubles, Main));
                Assert.ThrowsAny<Exception>(() => T.InsDoublePlayerToTournament("D1", "D2", Men, Main));
            }
        }

        [Fact]
        public void EntryIsMovedCopiedSignedInRestatusedAndDeleted()
        {
            using (var form = ShownForm("entries.pt", Men))
            {
                Fixture.AddPlayers(T, Men, Main, 3);
                form.RefreshAll();

                SelectEntry(form, "P1");
                // Moving P1 to the waiting list gives it LuckyLoser status and leaves 2 rows in
                // the main list shown.
                form.MoveToListClick(Item(Waiting), EventArgs.Empty);
                Assert.Equal((int)Statuses.LuckyLoser, T.GetPlayerByPass(Men, "P1", Waiting).Status);
                Assert.Equal(2, Entries(form).Rows.Count);

                // The waiting list is shown from here on, and P1 is selected again before each
                // action.
                Find<ComboBox>(form, "listChoice").SelectedIndex = 2;
                SelectEntry(form, "P1");
                form.SignInClick(null, EventArgs.Empty);
                SelectEntry(form, "P1");
                form.StatusClick(Item((int)Statuses.WC), EventArgs.Empty);
                Assert.True(T.GetPlayerByPass(Men, "P1", Waiting).SignedIn);
                Assert.Equal("WC", Entries(form).Rows[0].Cells["DrawStatus"].Value);

                SelectEntry(form, "P1");
                // After the copy, P1 is in both lists, and moving it to the waiting list where it
                // already is throws.
                form.CopyToListClick(Item(Main), EventArgs.Empty);
                Assert.NotNull(T.GetPlayerByPass(Men, "P1", Main));
                Assert.ThrowsAny<Exception>(() => T.MovePlayerToOtherList(Men, "P1", Waiting));

                SelectEntry(form, "P1");
                form.DeleteClick(null, EventArgs.Empty);
                Assert.Null(T.GetPlayerByPass(Men, "P1", Waiting));
                // Deleting removes only the waiting entry, so the shown waiting list is empty.
                Assert.Equal(0, Entries(form).Rows.Count);
            }
        }

        [Fact]
        public void SeedingNumbersTheBestRatedOfTheShownList()
        {
            using (var form = ShownForm("seed.pt", Men))
            {
                Fixture.AddPlayers(T, Men, Main, 4);
                form.RefreshAll();
                // AddPlayers gave P1 to P4 ratings 1 to 4. With two seeds, seeds 1 and 2 go to P1
                // and P2, so the lower rating value ranks higher. Unseeded players show an empty
                // seed.
                Find<NumericUpDown>(form, "seedsCount").Value = 2;

                form.SeedingClick(null, EventArgs.Empty);

                var seeds = T.GetPlayersFromTournament(Men, Main).ToDictionary(p => p.BasePass, p => p.SeedNumber.ToString());
                Assert.Equal(new[] { "1", "2", "", "" }, new[] { "P1", "P2", "P3", "P4" }.Select(p => seeds[p]));
                Assert.Equal("1", Entries(form).Rows[0].Cells["SeedNumber"].FormattedValue);
            }
        }

        [Fact]
        public void ShownListPrintsAtLeastOnePage()
        {
            using (var form = ShownForm("print.pt", Men))
            {
                Fixture.AddPlayers(T, Men, Main, 3);
                form.RefreshAll();

                PrintDocument document = form.PrepareListPrint();
                var controller = new PreviewPrintController();
                // The preview controller collects the rendered pages instead of printing, so
                // GetPreviewPageInfo can be counted.
                document.PrintController = controller;
                document.Print();

                Assert.NotEmpty(controller.GetPreviewPageInfo());
            }
        }
    }
}
