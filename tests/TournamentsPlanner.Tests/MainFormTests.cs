/*
 * Tests open the main window as the program does, on a file path passed as its first argument,
 * after Fixture.NewTournament has reset the settings. One test saves a tournament, then opens the
 * file in a second window and checks the saved name is restored. The other uses the DayPropety
 * dialog and checks it writes courts, rounds and free text back to the day.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.TimeTable;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// The main window and its dialogs as the program creates them (under Xvfb).
    /// </summary>
    public class MainFormTests
    {
        internal static MainForm NewMainForm(string name)
        {
            // The start file is created first. The window is then given the test's own file name,
            // which it is expected to record in LastFilePath.
            Fixture.NewTournament("start.pt");
            return new MainForm(new[] { Fixture.TempFile(name) }, true, false, null);
        }

        [Fact]
        public void NewFileIsSavedAndOpensInASecondWindow()
        {
            string path;
            using (var form = NewMainForm("main.pt"))
            {
                // The path is read while the first window is open. The file is expected to exist
                // after that window is disposed.
                path = Properties.Settings.Default.LastFilePath;
                Singleton.Instance.Tournament.SetTournamentInfo("Кубок", "Київ", DateTime.Today, DateTime.Today, "");
                form.SaveClick(null, EventArgs.Empty);
                Assert.Contains("Кубок", form.Text);
            }
            Assert.True(File.Exists(path));

            // A different name is set before the second window opens. Finding "Кубок" afterwards
            // proves the window loaded the saved file.
            Singleton.Instance.Tournament.SetTournamentInfo("Інший", "Київ", DateTime.Today, DateTime.Today, "");
            using (var form = new MainForm(new[] { path }, false, false, null))
            {
                Assert.Equal("Кубок", Singleton.Instance.Tournament.GetTournamentName());
                Assert.Contains("Кубок", form.Text);
            }
        }

        [Fact]
        public void DayPropetyWritesWhatItShowsBackToTheDay()
        {
            using (NewMainForm("day.pt"))
            {
                var t = Singleton.Instance.Tournament;
                int day = t.GetDays().Keys.First();
                int court = t.GetCourts().Keys.First();
                using (var dialog = new DayPropety(day))
                {
                    dialog.Show();
                    var courts = (CheckedListBox)dialog.Controls.Find("courtsList", true).Single();
                    // Unchecking the first item takes the day's first court off the day, as the
                    // check after OK confirms.
                    courts.SetItemChecked(0, false);
                    ((NumericUpDown)dialog.Controls.Find("rounds", true).Single()).Value = 3;
                    ((TextBox)dialog.Controls.Find("freeText", true).Single()).Text = "Відкриття о 9:00";
                    ((Button)dialog.Controls.Find("Ok", true).Single()).PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                }
                Assert.False(t.IsCourtInDay(day, court));
                Assert.Equal(3, t.GetDayRounds(day));
                Assert.Equal("Відкриття о 9:00", t.GetDayFreeText(day));
                // A court put back on the day gets the day's rounds.
                t.SetCourtToDay(day, court, true);
                // The day's rounds are 3, so the restored court gets 3 timetable entries.
                Assert.Equal(3, t.GetTimeTable(day)[court].Count);
            }
        }
    }
}
