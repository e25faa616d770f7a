/*
 * Drives the tournament tab of the main window through its event handlers and checks the result in
 * Singleton.Instance.Tournament, the model read after each form is created. Each test opens its
 * own main form with MainFormTests.NewMainForm and finds controls by name anywhere in the control
 * tree. Handlers are called directly with a null sender and empty arguments, not through real
 * clicks. The referee and court tests first build a four-player main draw with DrawMatch, so that
 * a match exists to block a delete.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using pt;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// The tab "Турнір" of the main window: details, categories, referees, courts, reports.
    /// </summary>
    public class MainFormTournamentTests
    {
        /// <summary>
        /// Category index used in every call here; the settings combo is expected to show the same
        /// number as its selected index.
        /// </summary>
        const int Men = 25;

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too; Single throws if the name is missing or found twice,
            // so a renamed control fails here rather than as a null later.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>A main draw of 4 in category 25, as the refusal tests need a match.</summary>
        static Match DrawMatch(TournamentsManager t)
        {
            // The steps go in this order: four players into the main list, draw size 4, seeding,
            // then the main draw, so the bracket is exactly full.
            Fixture.AddPlayers(t, Men, (int)Lists.Main, 4);
            t.SetTournamentMainDrawSize(Men, 4);
            t.StartSeeding(Men, (int)Lists.Main, 0);
            t.StartMainDraw(Men, 0);
            // Only the MatchId of this first main match is used by the callers.
            return t.GetMainMatches(Men)[0];
        }

        [Fact]
        public void DetailsAreSavedTheDaysFollowAndTheValidityIsShown()
        {
            using (var form = MainFormTests.NewMainForm("tour-info.pt"))
            {
                var t = Singleton.Instance.Tournament;
                Find<TextBox>(form, "infoName").Text = "Кубок Дніпра";
                Find<TextBox>(form, "infoCity").Text = "Дніпро";
                Find<DateTimePicker>(form, "infoStart").Value = new DateTime(2024, 5, 10);
                Find<DateTimePicker>(form, "infoEnd").Value = new DateTime(2024, 5, 12);
                Find<TextBox>(form, "infoKey").Text = "ABC";
                // The asserts below run after the save handler, so they check what it copied from
                // the fields into the model.
                form.InfoSaveClick(null, EventArgs.Empty);

                Assert.Equal("Кубок Дніпра", t.GetTournamentName());
                Assert.Equal("Дніпро", t.GetTournamentCity());
                Assert.Equal("ABC", t.GetTournamentKey());
                Assert.Equal(new DateTime(2024, 5, 12), t.GetTournamentDates()[1]);
                // 10 to 12 May inclusive gives three days: the 10th, 11th and 12th.
                Assert.Equal(3, t.GetDays().Count);
                // Key "ABC" does not validate, so the tournament stays invalid and the validity
                // label shows this text.
                Assert.False(t.IsValidTournament());
                Assert.Contains("не зареєстрований", Find<Label>(form, "infoValid").Text);
            }
        }

        [Fact]
        public void CategorySwitchedOnWithItsSizes()
        {
            using (var form = MainFormTests.NewMainForm("tour-cat.pt"))
            {
                var t = Singleton.Instance.Tournament;
                // No apply call comes before the next asserts, so the check box's own change
                // handler must switch the category on and select it in the settings combo.
                Find<CheckBox>(form, "categoryIn" + Men).Checked = true;
                Find<ComboBox>(form, "categoryImportance" + Men).SelectedItem = "2";
                Assert.True(t.GetAgeCategory(Men).IsIn);
                // Importance is stored as a char, so the combo's string "2" comes back as '2'.
                Assert.Equal('2', t.GetAgeCategory(Men).Importance);
                Assert.Equal(Men, Find<ComboBox>(form, "categorySettingsChoice").SelectedIndex);

                // 30 is not kept as is: after apply, both the model and this control hold 32.
                Find<NumericUpDown>(form, "categoryMainSize").Value = 30;
                Find<NumericUpDown>(form, "categoryQualSize").Value = 16;
                Find<NumericUpDown>(form, "categoryQualWin").Value = 4;
                // Consolation index 2 is read back below as a maximum consolation round of 5.
                Find<ComboBox>(form, "categoryConsolation").SelectedIndex = 2;
                Find<CheckBox>(form, "categoryShortSets").Checked = true;
                Find<CheckBox>(form, "categoryLongTieBreak").Checked = true;
                form.CategoryApplyClick(null, EventArgs.Empty);

                Assert.Equal(32, t.GetTournamentMainDrawSize(Men));
                Assert.Equal(32, Find<NumericUpDown>(form, "categoryMainSize").Value);
                Assert.Equal(16, t.GetTournamentQualDrawSize(Men));
                Assert.Equal(4, t.GetTournamentQualWinSize(Men));
                Assert.Equal(5, t.GetTournamentMaxConsolationRound(Men));
                Assert.True(t.IsShortSets(Men));
                Assert.True(t.IsLongTieBreak(Men));
                // The size the tester tries above the maximum: the model refuses, the tab shows the error.
                Assert.ThrowsAny<Exception>(() => t.SetTournamentMainDrawSize(Men, 200));
            }
        }

        [Fact]
        public void QualifyingDrawGetsAtLeastOneQualifier()
        {
            using (var form = MainFormTests.NewMainForm("tour-qual.pt"))
            {
                // Here the category is chosen in the settings combo directly, without being
                // switched on first.
                Find<ComboBox>(form, "categorySettingsChoice").SelectedIndex = Men;
                Find<NumericUpDown>(form, "categoryQualSize").Value = 16;
                Find<NumericUpDown>(form, "categoryQualWin").Value = 0;
                // The model never returns for 0 qualifiers.
                Assert.True(Task.Run(() => form.CategoryApplyClick(null, EventArgs.Empty)).Wait(10000));
                // A qualifier count of 0 is raised to 1 on apply.
                Assert.Equal(1, Singleton.Instance.Tournament.GetTournamentQualWinSize(Men));
            }
        }

        [Fact]
        public void RefereeWithAMatchIsRefusedOnDeleteAnotherIsDeleted()
        {
            using (var form = MainFormTests.NewMainForm("tour-ref.pt"))
            {
                var t = Singleton.Instance.Tournament;
                var list = Find<ListBox>(form, "refereeEditList");
                // Adds two referees through the text boxes. After the loop the fields still hold
                // the second name, and that referee is the one RefereeMainClick makes main.
                foreach (var name in new[] { "Коваль", "Мельник" })
                {
                    Find<TextBox>(form, "refereeLastName").Text = name;
                    Find<TextBox>(form, "refereeFirstName").Text = "Іван";
                    form.RefereeAddClick(null, EventArgs.Empty);
                }
                form.RefereeMainClick(null, EventArgs.Empty);
                Assert.Equal(2, list.Items.Count);
                // A referee's ToString gives the last name, then the first name.
                Assert.Equal("Мельник Іван", t.GetMainReferee().ToString());
                Assert.Contains("Мельник Іван", Find<Label>(form, "refereeMainLabel").Text);

                // The lookup takes the same "last first" text.
                int busy = t.GetRefereeId("Коваль Іван");
                // Assigning this referee to a match is what makes the delete check below throw.
                t.SetRefereeToMatch(DrawMatch(t).MatchId, busy);
                Assert.ThrowsAny<Exception>(() => t.CheckForDeleteReferee(busy));

                // Selecting a row fills the text boxes from that referee, and the delete handler
                // then removes the selected one, which has no match.
                list.SelectedIndex = 1;
                Assert.Equal("Мельник", Find<TextBox>(form, "refereeLastName").Text);
                form.RefereeDeleteClick(null, EventArgs.Empty);
                Assert.Equal(new[] { "Коваль Іван" }, t.GetReferees().Values.Select(r => r.ToString()));
                Assert.Single(list.Items);
            }
        }

        [Fact]
        public void CourtWithAMatchIsRefusedOnDeleteAnotherIsRenamedAndDeleted()
        {
            using (var form = MainFormTests.NewMainForm("tour-court.pt"))
            {
                var t = Singleton.Instance.Tournament;
                var list = Find<ListBox>(form, "courtEditList");
                // The count is taken before the add because the tournament may already hold
                // courts.
                int before = t.GetCourts().Count;
                Find<TextBox>(form, "courtName").Text = "Центральний";
                form.CourtAddClick(null, EventArgs.Empty);
                Assert.Equal(before + 1, list.Items.Count);

                // Court ids are the dictionary keys; the new court is found by its display name.
                int busy = t.GetCourts().First(c => c.Value.ToString() == "Центральний").Key;
                // Puts the match on the first day, at slot 0 of this court; CheckMatchesForCourt
                // finds it there.
                t.SetMatchToTime(DrawMatch(t).MatchId, t.GetDays().Keys.First(), busy, 0);
                Assert.True(t.CheckMatchesForCourt(busy));
                Assert.ThrowsAny<Exception>(() => t.DeleteCourt(busy));

                // Index 0 is not the busy court, as the last asserts confirm. The update renames
                // it in place, and its key is then looked up by the new name.
                list.SelectedIndex = 0;
                Find<TextBox>(form, "courtName").Text = "Корт Б";
                form.CourtUpdateClick(null, EventArgs.Empty);
                int renamed = t.GetCourts().First(c => c.Value.ToString() == "Корт Б").Key;
                // Index 0 is selected again before the delete; it is the court just renamed.
                list.SelectedIndex = 0;
                form.CourtDeleteClick(null, EventArgs.Empty);
                Assert.False(t.GetCourts().ContainsKey(renamed));
                Assert.True(t.GetCourts().ContainsKey(busy));
                // One add and one delete bring the list back to its starting count.
                Assert.Equal(before, list.Items.Count);
            }
        }

        [Fact]
        public void ReportFoulAndSponsorsAreKeptAfterSaveAndOpen()
        {
            // Declared outside the first using block, so the saved file can be reopened after that
            // form is disposed.
            string path;
            using (var form = MainFormTests.NewMainForm("tour-rep.pt"))
            {
                // The last file path in the settings is taken as the location of the file saved
                // below.
                path = Properties.Settings.Default.LastFilePath;
                // Two players give the foul combo a player to choose.
                Fixture.AddPlayers(Singleton.Instance.Tournament, Men, (int)Lists.Main, 2);
                Find<TextBox>(form, "reportDirector").Text = "Усе гаразд";
                // The empty middle line does not survive the save and reopen: the model then holds
                // two sponsors.
                Find<TextBox>(form, "sponsorsText").Lines = new[] { "Спонсор 1", "", "Спонсор 2" };
                Find<TextBox>(form, "ballSponsorImage").Text = "ball.png";
                var players = Find<ComboBox>(form, "foulPlayer");
                // The drop-down handler fills the player combo. Index 1 ends up as P2, which is
                // the key of the foul report after the reopen.
                form.FoulPlayerDropDown(null, EventArgs.Empty);
                players.SelectedIndex = 1;
                Find<TextBox>(form, "foulText").Text = "Попередження";
                form.FoulAddClick(null, EventArgs.Empty);
                form.SaveClick(null, EventArgs.Empty);
            }

            // A new form opened on the saved path loads everything back from disk, so the asserts
            // check what the file kept.
            using (var form = new MainForm(new[] { path }, false, false, null))
            {
                var t = Singleton.Instance.Tournament;
                Assert.Equal("Усе гаразд", t.ReportDirector);
                Assert.Equal("Усе гаразд", Find<TextBox>(form, "reportDirector").Text);
                Assert.Equal(new[] { "Спонсор 1", "Спонсор 2" }, t.Sponsor);
                Assert.Equal("ball.png", Find<TextBox>(form, "ballSponsorImage").Text);
                Assert.Equal(new[] { "Попередження" }, t.FoulsReport["P2"]);
                // A list entry shows the pass, the player's name, then the foul text.
                Assert.Equal("P2 Ім'я: Попередження", Find<ListBox>(form, "foulList").Items[0]);
            }
        }
    }
}
