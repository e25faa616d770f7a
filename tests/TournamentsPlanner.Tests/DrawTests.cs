/*
 * Each test builds a fresh tournament with Fixture, fills one category's lists, then calls the
 * facade in the order the Draw form uses: set draw sizes, seed a list, draw, mark winners and push
 * them on. Assertions read back the legs, matches, groups and player records that the facade
 * exposes. Qualifying and group stages feed the main draw: qualifier winners replace the QQ
 * places, and a table of group places drives Init2ndStage. Results are checked through pass
 * strings such as "P1".
 */
using System;
using System.Data;
using System.Linq;
using pt;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// Draws of one category through the facade, as the Draw form runs them.
    /// </summary>
    public class DrawTests
    {
        /// <summary>
        /// Men is the category passed to every call; Main and Qual are the Lists enum values as
        /// ints, which is the form the facade takes.
        /// </summary>
        const int Men = 25, Main = (int)Lists.Main, Qual = (int)Lists.Qual;

        [Fact]
        public void MainDrawPlacesSeedsAtTheEndsAndMovesTheWinnerOn()
        {
            var t = Fixture.NewTournament();
            Fixture.AddPlayers(t, Men, Main, 8);
            t.SetTournamentMainDrawSize(Men, 8);
            t.StartSeeding(Men, Main, 2);
            t.StartMainDraw(Men, 0);

            // An 8-player draw has three rounds (8, 4 and 2 players), so three legs. With 2 seeds,
            // the first seed opens the top match and the second closes the bottom one.
            var legs = t.GetMainLegs(Men);
            Assert.Equal(3, legs.Count);
            var first = legs[0].GetAllMatches();
            Assert.Equal("P1", first[0].Player1);
            Assert.Equal("P2", first[3].Player2);
            // Eight distinct names across the four first-round matches mean every slot holds a
            // different player and none is left empty.
            Assert.Equal(8, first.SelectMany(m => new[] { m.Player1, m.Player2 }).Distinct().Count());

            // Player 1 of the top match wins. PushMainWinners moves him into the semifinal match
            // named by NextMatchId, filling both the pass and the Team1 text.
            first[0].SetWinner(1);
            t.PushMainWinners(Men);
            var semi = legs[1].GetAllMatches();
            Assert.Equal(semi[0].MatchId, first[0].NextMatchId);
            Assert.Equal("P1", semi[0].Player1);
            Assert.Equal(t.GetPlayerByPass(Men, "P1").ToString(), semi[0].Team1);

            // A single seed goes to the bottom of the draw.
            t = Fixture.NewTournament();
            Fixture.AddPlayers(t, Men, Main, 8);
            t.SetTournamentMainDrawSize(Men, 8);
            t.StartSeeding(Men, Main, 1);
            t.StartMainDraw(Men, 0);
            Assert.Equal("P1", t.GetMainLegs(Men)[0].GetAllMatches()[3].Player2);
        }

        [Fact]
        public void QualifiersEnterTheQPlacesOfTheMainDraw()
        {
            var t = Fixture.NewTournament();
            Fixture.AddPlayers(t, Men, Main, 6);
            // Six direct entries in an 8-player draw leave 8 − 6 = 2 places, which matches the 2
            // winners of the 4-player qualifying draw set below.
            Fixture.AddPlayers(t, Men, Qual, 4, "Q");
            foreach (var q in t.GetPlayersFromTournament(Men, Qual))
                t.GetPlayer(q.BasePass).Rating.Value = 0;
            t.SetTournamentMainDrawSize(Men, 8);
            t.SetTournamentQualDrawSize(Men, 4, 2);
            // The qualifying list is seeded with no seeds and drawn before the main draw is made.
            t.StartSeeding(Men, Qual, 0);
            t.StartQualDraw(Men);
            t.StartSeeding(Men, Main, 2);
            t.StartMainDraw(Men, 0);

            var mainFirst = t.GetMainLegs(Men)[0].GetAllMatches();
            // Both open places show as the QQ placeholder, counted over both slots of every
            // first-round match.
            Assert.Equal(2, mainFirst.Count(m => m.Player1 == PlayerExt.QQ) + mainFirst.Count(m => m.Player2 == PlayerExt.QQ));

            var qualMatch = t.GetQualMatches(Men)[0];
            // Pushing one qualifying winner puts his pass into one QQ place and marks him Qualed
            // in the main list. That leaves 2 − 1 = 1 placeholder.
            qualMatch.SetWinner(2);
            t.PushQualWinners(Men);

            Assert.Contains(mainFirst, m => m.Player1 == qualMatch.Winner || m.Player2 == qualMatch.Winner);
            Assert.Equal((int)Statuses.Qualed, t.GetPlayerByPass(Men, qualMatch.Winner, Main).Status);
            Assert.Equal(1, mainFirst.Count(m => m.Player1 == PlayerExt.QQ) + mainFirst.Count(m => m.Player2 == PlayerExt.QQ));
        }

        [Fact]
        public void GroupDrawCountsPointsAndPlaces()
        {
            var t = Fixture.NewTournament();
            Fixture.AddPlayers(t, Men, Main, 6);
            // Six players in 2 groups make groups of 3. A round robin of 3 has 3 matches, the
            // cells (0,1), (0,2) and (1,2) above the diagonal.
            t.StartGroupDraw(Men, 2, 2, false);

            Assert.True(t.IsGroup(Men));
            Assert.Equal(2, t.GetGroupsNum(Men));
            var group = t.GetGroup(Men, 0);
            Assert.Equal(3, group.NumPlayers);
            Assert.Equal(3, t.GetMainMatches(Men).Count(m => group.GetGroupCell(0, 1).MatchId == m.MatchId
                || group.GetGroupCell(0, 2).MatchId == m.MatchId || group.GetGroupCell(1, 2).MatchId == m.MatchId));

            var match = t.GetMainMatches(Men).First(m => m.MatchId == group.GetGroupCell(0, 1).MatchId);
            // Player 0 beats player 1, so one win scores 1 point and first place. The cell reads
            // from both sides: "1" in row 0 and "0" in the mirrored cell (1,0). Player 1 is placed
            // second.
            match.SetWinner(1);
            t.PushMainWinners(Men);

            Assert.Equal(1, group.GetPointPlace(0).Point);
            Assert.Equal(1, group.GetPointPlace(0).Place);
            Assert.Equal("1", group.GetGroupCell(0, 1).Point);
            Assert.Equal("0", group.GetGroupCell(1, 0).Point);
            Assert.Equal(2, group.GetPointPlace(1).Place);
        }

        [Fact]
        public void SecondStagePlacesEveryGroupAndKeepsGroupMatesApart()
        {
            // Two groups of 8 all go on (the last places once met an empty pair in the other
            // half); four groups of 4 fit 16 with no group mates meeting in the first round.
            foreach (int groups in new[] { 2, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 })
            {
                var t = Fixture.NewTournament();
                Fixture.AddPlayers(t, Men, Main, 16);
                t.SetTournamentMainDrawSize(Men, 16);
                t.StartGroupDraw(Men, groups, groups, false);
                // The stage table has the form's columns: player, points, place in group and group
                // name. Every player gets 0 points and the place j + 1 from his order in the
                // group.
                var stage = new DataTable();
                stage.Columns.Add("Гравець", typeof(PlayerExt));
                stage.Columns.Add("Очки", typeof(int));
                stage.Columns.Add("Місце в групі", typeof(int));
                stage.Columns.Add("Група", typeof(string));
                for (int g = 0; g < groups; g++)
                {
                    var group = t.GetGroup(Men, g);
                    for (int j = 0; j < group.NumPlayers; j++)
                        stage.Rows.Add(t.GetPlayerByPass(Men, group.GetBasePass(j)), 0, j + 1, group.ToString());
                }
                t.Init2ndStage(Men, stage);

                // groupOf maps each pass to its group name. A slot holding a player who is not in
                // the table, such as an empty pair, makes the lookup throw and so fails the test.
                var groupOf = stage.Rows.Cast<DataRow>().ToDictionary(r => ((PlayerExt)r[0]).BasePass, r => (string)r[3]);
                var legs = t.GetMainLegs(Men);
                // A 16-player draw has four rounds (16, 8, 4 and 2 players), so Count − 4 counts
                // back from the final to the first round. No match in that round may pair two
                // players of one group.
                Assert.All(legs[legs.Count - 4].GetAllMatches(), m => Assert.NotEqual(groupOf[m.Player1], groupOf[m.Player2]));
            }
        }

        [Fact]
        public void ConsolationDrawTakesTheConsolationList()
        {
            var t = Fixture.NewTournament();
            Fixture.AddPlayers(t, Men, Main, 8);
            t.SetTournamentMainDrawSize(Men, 8);
            t.StartSeeding(Men, Main, 0);
            t.StartMainDraw(Men, 0);
            foreach (var pass in new[] { "P1", "P2", "P3" })
                t.CopyPlayerToOtherList(Men, pass, (int)Lists.Consolation);

            // Three players were copied to the consolation list. The C17 draw pads them to 4 with
            // one EmptyPass spread over its first two matches. Sorting before the comparison
            // ignores which slot each one lands in.
            t.StartConsolationDraw(Men);

            var matches = t.GetConsolationMatches(Men, (int)Consolations.C17);
            var first = matches.Take(2).SelectMany(m => new[] { m.Player1, m.Player2 }).ToList();
            Assert.Equal(new[] { "P1", "P2", "P3", PlayerExt.EmptyPass }, first.OrderBy(s => s));
        }

        [Fact]
        public void DrawSizesByesAndSeedsFollowTheRules()
        {
            var t = Fixture.NewTournament();
            // Qualifying sizes round up to 2^k or, above 6, 3*2^k; the main draw to 2^k only.
            t.SetTournamentQualDrawSize(0, 10, 4);
            // 10 rounds up to 3 × 4 = 12, not to 16.
            Assert.Equal(12, t.GetTournamentQualDrawSize(0));
            // 0 qualifiers clears the number instead of hanging.
            Assert.True(System.Threading.Tasks.Task.Run(() => t.SetTournamentQualDrawSize(0, 8, 0)).Wait(10000));
            Assert.Equal(0, t.GetTournamentQualWinSize(0));
            // 5 rounds up to 8. A size of 200 is refused with an exception, and so is a negative
            // seed count.
            t.SetTournamentMainDrawSize(Men, 5);
            Assert.Equal(8, t.GetTournamentMainDrawSize(Men));
            Assert.ThrowsAny<Exception>(() => t.SetTournamentMainDrawSize(Men, 200));
            Assert.ThrowsAny<Exception>(() => t.StartSeeding(Men, Main, -1));
            // Drawing before seeding is refused.
            Assert.ThrowsAny<Exception>(() => t.StartMainDraw(Men, 0));

            Fixture.AddPlayers(t, Men, Main, 6);
            t.StartSeeding(Men, Main, 2);
            Assert.Equal(new[] { "P1", "P2" }, t.GetSeedPlayers(Men, Main).Take(2).Select(p => p.BasePass));
            // Six players in an 8-player draw leave 8 − 6 = 2 byes, the number passed here.
            t.StartMainDraw(Men, 2);

            // The two byes go to the seeds, who reach the next round at once.
            var first = t.GetMainLegs(Men)[0].GetAllMatches();
            Assert.Equal(2, first.Count(m => m.IsHasX()));
            var second = t.GetMainLegs(Men)[1].GetAllMatches();
            // The seeds' byes are the matches with an X, and their winners are already in round
            // two: P1 at the top of the first match and P2 at the bottom of the second.
            Assert.Equal("P1", second[0].Player1);
            Assert.Equal("P2", second[1].Player2);
            // A redraw must be confirmed.
            Assert.Throws<InvalidOperationException>(() => t.StartMainDraw(Men, 2));
        }
    }
}
