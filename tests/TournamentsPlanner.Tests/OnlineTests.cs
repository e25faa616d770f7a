/*
 * Runs the federation's online services against a local FederationServer and checks the XML
 * export. StartServer copies the server's data files into a fresh temp folder, starts the server
 * on a free loopback port and makes it the process-wide default web proxy, so the manager's
 * requests go to it. xUnit creates a new instance for each test and calls Dispose afterwards,
 * which stops the server if one was started. The XML test starts no server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using pt;
using Stubs;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// XML export and the federation's services through the facade; the replacement server
    /// (stubs/FederationServer) runs on a free loopback port as the HTTP proxy.
    /// </summary>
    public class OnlineTests : IDisposable
    {
        const int Men = 25, Main = (int)Lists.Main;
        /// <summary>
        /// Null until StartServer runs, which is why Dispose checks it.
        /// </summary>
        FederationServer server;
        /// <summary>
        /// The copied data the server works on; the password test looks here for an uploaded file.
        /// </summary>
        string dataDir;

        /// <summary>Starts the server on a copy of stubs/FederationServer/data; password null: password.txt.</summary>
        void StartServer(string password = null)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until the stubs data folder is found. TrimEnd drops
            // a trailing separator so that GetDirectoryName goes up one level. If no parent has
            // the folder, dir ends as null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "FederationServer", "data")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            dataDir = Path.Combine(Path.GetTempPath(), "pt-tests", "federation");
            // Deleted first, so files left by an earlier test are gone.
            if (Directory.Exists(dataDir))
                Directory.Delete(dataDir, true);
            Directory.CreateDirectory(dataDir);
            foreach (string file in Directory.GetFiles(Path.Combine(dir, "stubs", "FederationServer", "data")))
                File.Copy(file, Path.Combine(dataDir, Path.GetFileName(file)));
            server = new FederationServer(password);
            // Port 0 lets the system choose a free port, which server.Port then gives.
            server.Start(0, dataDir);
            // DefaultWebProxy is process-wide, so every later WebRequest in this process goes
            // through the local server.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.Port);
        }

        public void Dispose()
        {
            if (server != null)
                server.Stop();
        }

        [Fact]
        public void PlayersAreLoadedFromTheFederation()
        {
            StartServer();
            var t = Fixture.NewTournament("online.pt");
            t.LoadPlayersFromDataBase();
            // The copied data gives four players in the base.
            Assert.Equal(4, t.GetNumPlayersInBase());
            Assert.Equal("Бондаренко", t.GetPlayer("F003").LastName);
            Assert.Equal(1003, t.GetPlayer("F003").IdFromBase);
        }

        [Fact]
        public void OnlyThePlayersTheFederationKnowsAreAuthorized()
        {
            StartServer();
            var t = Fixture.NewTournament("online.pt");
            // F002 is added locally and is not authorized yet; P1 from Fixture is the player the
            // server does not know.
            t.InsPlayerToBase(new Player("Коваленко", "Олег", "Львів", new DateTime(2009, 7, 1), 0, 2, true) { BasePass = "F002" });
            t.InsPlayerToTournament("F002", Men, Main);
            Fixture.AddPlayers(t, Men, Main, 1);
            Assert.False(t.GetPlayerByPass(Men, "F002").IsAuthorized);

            t.AuthorizePlayersOnline();

            // Authorizing also fills in the base id from the server.
            Assert.Equal(1002, t.GetPlayer("F002").IdFromBase);
            Assert.True(t.GetPlayerByPass(Men, "F002").IsAuthorized);
            Assert.False(t.GetPlayer("P1").IsAuthorized);
            Assert.False(t.GetPlayerByPass(Men, "P1").IsAuthorized);
        }

        [Fact]
        public void ExportedTournamentIsRestored()
        {
            StartServer();
            var t = Fixture.NewTournament("online.pt");
            t.SetTournamentInfo("Кубок", "Львів", DateTime.Today, DateTime.Today, "K123");
            Fixture.AddPlayers(t, Men, Main, 3);
            // Exports under key K123; the name change and the removed player that follow are both
            // undone by the restore.
            t.ExportToDataBase();
            t.SetTournamentInfo("Змінений", "Київ", DateTime.Today, DateTime.Today, "K123");
            t.DelPlayerFromTournament("P1", Men);

            t.RestoreTournamentOnline();

            Assert.Equal("Кубок", t.GetTournamentName());
            Assert.Equal(new[] { "P1", "P2", "P3" }, t.GetPlayersFromTournament(Men).Select(p => p.BasePass).OrderBy(p => p));
        }

        [Fact]
        public void UploadWithAWrongPasswordIsRefused()
        {
            StartServer("інший пароль");
            var t = Fixture.NewTournament("online.pt");
            t.SetTournamentInfo("Кубок", "Львів", DateTime.Today, DateTime.Today, "K123");
            // Assert.Throws needs the exact type Exception, not a subclass.
            var ex = Assert.Throws<Exception>(() => t.ExportToDataBase());
            Assert.Contains("пароль", ex.Message);
            // No file for the key is written to the server's tournaments folder.
            Assert.False(File.Exists(Path.Combine(dataDir, "tournaments", "K123.pt")));
        }

        [Fact]
        public void XmlFileHoldsTheDrawAndTheTimetable()
        {
            // No server is started: the export only writes a local file.
            var t = Fixture.NewTournament("online.pt");
            t.SetTournamentInfo("Кубок", "Львів", DateTime.Today, DateTime.Today, "K123");
            t.SetCategory(Men, true, '1');
            Fixture.AddPlayers(t, Men, Main, 4);
            t.SetTournamentMainDrawSize(Men, 4);
            t.StartSeeding(Men, Main, 0);
            t.StartMainDraw(Men, 0);
            var match = t.GetMainLegs(Men)[0].GetAllMatches()[0];
            t.SetMatchToTime(match.MatchId, t.GetDays().Keys.First(), t.GetCourts().Keys.First(), 0);
            string path = Fixture.TempFile("online.xml");

            t.GenerateXmlFile(path);

            var xml = new XmlDocument();
            xml.Load(path);
            Assert.Equal("Кубок", xml.SelectSingleNode("/tournament/name").InnerText);
            // XPath down to category 25, the main draw, and the match with this id at any depth
            // below it.
            var m = xml.SelectSingleNode("/tournament/categories/category[id='25']/draws/draw[type='main']//match[match_id='" + match.MatchId + "']");
            Assert.Equal(match.Player1, m.SelectSingleNode("player1/pass").InnerText);
            Assert.Equal(match.Team2, m.SelectSingleNode("player2/team").InnerText);
            // Timetable path from day and court down to the run that holds the match.
            Assert.NotNull(xml.SelectSingleNode("/tournament/timetable/day/courts/court/runs/run[match_id='" + match.MatchId + "']"));
        }
    }
}
