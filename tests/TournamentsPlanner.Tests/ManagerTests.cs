/*
 * Tests the tournament manager without any form. The tests cover saving and reopening a file,
 * refusing a file of another format, an invalid key, loading players from a base file and from
 * another tournament, and refusing date, referee and court changes while a match uses them. Each
 * test gets its own manager from Fixture.NewTournament. Files are written to a pt-tests folder
 * under the temp path, so tests build the path to a saved file by hand. DrawFour gives a
 * four-player main draw whose first match is then scheduled or decided.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using pt;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// The tournament file and the calls across categories, through the facade.
    /// </summary>
    public class ManagerTests
    {
        /// <summary>
        /// Main is the int value of the main list, for calls that take a list number.
        /// </summary>
        const int Men = 25, MenDoubles = 27, Main = (int)Lists.Main;

        static Match DrawFour(TournamentsManager t)
        {
            Fixture.AddPlayers(t, Men, Main, 4);
            t.SetTournamentMainDrawSize(Men, 4);
            t.StartSeeding(Men, Main, 0);
            t.StartMainDraw(Men, 0);
            // Returns the first match of the first leg of the main draw.
            return t.GetMainLegs(Men)[0].GetAllMatches()[0];
        }

        /// <summary>
        /// First key in the dictionary's order, so day, court and referee ids are taken without
        /// assuming their values.
        /// </summary>
        static int FirstKey<T>(System.Collections.Generic.Dictionary<int, T> d) { return d.Keys.First(); }

        [Fact]
        public void SavedTournamentOpensWithEverythingInIt()
        {
            var t = Fixture.NewTournament("round.pt");
            string path = Path.Combine(Path.GetTempPath(), "pt-tests", "round.pt");
            // Today and tomorrow make the two days checked after reopening.
            t.SetTournamentInfo("Кубок", "Львів", DateTime.Today, DateTime.Today.AddDays(1), "ключ");
            var match = DrawFour(t);
            t.SetCategory(Men, true, '2');
            // Adds two base players with the pass prefix "D" in list 0, then pairs them as one
            // doubles entry in the main list.
            Fixture.AddPlayers(t, MenDoubles, 0, 2, "D");
            t.InsDoublePlayerToTournament("D1", "D2", MenDoubles, Main);
            // Winner 1 makes Player1 the winner, and PushMainWinners puts them into the first slot
            // of the next match; both are checked after reopening.
            match.SetWinner(1);
            t.PushMainWinners(Men);
            int day = FirstKey(t.GetDays()), court = FirstKey(t.GetCourts());
            t.SetMatchToTime(match.MatchId, day, court, 1);
            t.Save();

            // The saved file is opened into a separate manager, so the asserts read only what the
            // file kept.
            var opened = Fixture.NewTournament("other.pt");
            opened.Open(path);
            Assert.Equal("Кубок", opened.GetTournamentName());
            Assert.Equal(2, opened.GetDays().Count);
            // Six base players: four from the draw and the two doubles players.
            Assert.Equal(6, opened.GetNumPlayersInBase());
            Assert.Equal('2', opened.GetActiveAgeCategories().Single().Importance);
            Assert.Equal("D1 Ім'я / D2 Ім'я", opened.GetPlayersFromTournament(MenDoubles).Single().ToString());
            var m = opened.GetMatch(match.MatchId);
            Assert.Equal(match.Player1, m.Winner);
            Assert.Equal(m.Winner, opened.GetMatch(m.NextMatchId).Player1);
            // The timetable is indexed by day, then court, then slot 1.
            Assert.Equal(match.MatchId, opened.GetTimeTable(day)[court][1].MatchId);
            Assert.True(m.IsInTimeTable);
        }

        [Fact]
        public void FileOfAnotherFormatIsRefused()
        {
            var t = Fixture.NewTournament("format.pt");
            // Sets the public fileFormat field on Settings.Instance by reflection to another
            // number before saving, so the file carries a format the opening call refuses with
            // FormatException.
            typeof(Settings).GetField("fileFormat").SetValue(Settings.Instance, 10);
            t.Save();
            var opened = Fixture.NewTournament("other.pt");
            Assert.Throws<FormatException>(() => opened.Open(Path.Combine(Path.GetTempPath(), "pt-tests", "format.pt")));
        }

        [Fact]
        public void WrongKeyLeavesTheTournamentInvalidAndRefusesDraws()
        {
            var t = Fixture.NewTournament();
            t.SetTournamentInfo("Кубок", "Львів", DateTime.Today, DateTime.Today, "0123456789");
            Assert.False(t.IsValidTournament());
            // For this key CheckTournamentInfo returns false instead of throwing.
            Assert.False(t.CheckTournamentInfo("Кубок", "Львів", DateTime.Today, DateTime.Today, "0123456789"));
            Assert.ThrowsAny<Exception>(() => t.CheckDrawingPermission());
            // Both overloads refuse drawing while the tournament is invalid.
            Assert.ThrowsAny<Exception>(() => t.CheckDrawingPermission("основної сітки"));
        }

        [Fact]
        public void PlayersLoadFromABaseFileAndFromAnotherTournament()
        {
            var t = Fixture.NewTournament("source.pt");
            Fixture.AddPlayers(t, Men, Main, 2);
            t.Save();

            var other = Fixture.NewTournament("target.pt");
            string baseFile = Fixture.TempFile("base.txt");
            // B1 has an eighth field and loads as authorized; B2 has seven fields and is read as
            // not male from "F". The blank line between them does not stop the load.
            File.WriteAllLines(baseFile, new[] { "B1;Шевченко;Тарас;Київ;2001-03-09;M;5;77", "", "B2;Українка;Леся;Луцьк;2002-02-25;F;0" });
            other.LoadPlayersFromBase(baseFile);
            var b1 = other.GetPlayer("B1");
            Assert.Equal(new DateTime(2001, 3, 9), b1.BirthDate);
            Assert.True(b1.IsAuthorized);
            Assert.Equal(5, b1.Rating.Value);
            Assert.False(other.GetPlayer("B2").IsMale);

            // Copies the players of this category from the other file into its main list, and into
            // the base as well, since P1 is then found there.
            other.LoadPlayersFromFile(Path.Combine(Path.GetTempPath(), "pt-tests", "source.pt"), Men);
            Assert.Equal(new[] { "P1", "P2" }, other.GetPlayersFromTournament(Men, Main).Select(p => p.BasePass).OrderBy(s => s));
            Assert.NotNull(other.GetPlayer("P1"));

            // A line with only three fields makes the whole load fail with FormatException.
            File.WriteAllLines(baseFile, new[] { "B3;Франко;Іван" });
            Assert.Throws<FormatException>(() => other.LoadPlayersFromBase(baseFile));
        }

        [Fact]
        public void RefusedDateChangeKeepsAllDays()
        {
            var t = Fixture.NewTournament();
            var match = DrawFour(t);
            // 1 to 4 June inclusive is four days.
            DateTime first = new DateTime(2024, 6, 1), last = new DateTime(2024, 6, 4);
            t.SetTournamentInfo("Кубок", "Львів", first, last, "");
            int lastDay = t.GetDays().Single(d => d.Value.Date == last).Key;
            // The match is on the last day, which the narrower range tried below would drop.
            t.SetMatchToTime(match.MatchId, lastDay, FirstKey(t.GetCourts()), 0);

            // Narrowing to 2–3 June would drop the day with the match, so it throws and both the
            // days and the stored dates stay unchanged.
            Assert.ThrowsAny<Exception>(() => t.SetTournamentInfo("Кубок", "Львів", first.AddDays(1), last.AddDays(-1), ""));
            Assert.Equal(4, t.GetDays().Count);
            Assert.Equal(new[] { first, last }, t.GetTournamentDates());
        }

        [Fact]
        public void RefereeOrCourtWithMatchesIsNotDeleted()
        {
            var t = Fixture.NewTournament();
            var match = DrawFour(t);
            t.AddReferee("Суддя", "Перший");
            int referee = FirstKey(t.GetReferees());
            t.SetRefereeToMatch(match.MatchId, referee);
            Assert.ThrowsAny<Exception>(() => t.CheckForDeleteReferee(referee));
            // The delete itself refuses, not only the check.
            Assert.ThrowsAny<Exception>(() => t.DeleteReferee(referee));

            int day = FirstKey(t.GetDays()), court = FirstKey(t.GetCourts());
            t.SetMatchToTime(match.MatchId, day, court, 0);
            Assert.True(t.CheckMatchesForCourt(court));
            Assert.ThrowsAny<Exception>(() => t.DeleteCourt(court));
            // Taking the match off the grid frees the court, and the delete then succeeds.
            Assert.True(t.DelMatchFromTimeGrid(match.MatchId));
            t.DeleteCourt(court);
            Assert.False(t.GetCourts().ContainsKey(court));
        }
    }
}
