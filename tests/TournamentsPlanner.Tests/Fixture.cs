using System;
using System.IO;
using System.Reflection;
using pt;
using Xunit;

// The facade keeps one work folder and Settings.Instance is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// A new tournament file as the program starts one: fresh settings, a facade, New(path).
    /// </summary>
    internal static class Fixture
    {
        public static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "pt-tests");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            if (File.Exists(path))
                File.Delete(path);
            return path;
        }

        public static TournamentsManager NewTournament(string name = "t.pt")
        {
            typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var t = new TournamentsManager();
            t.New(TempFile(name));
            return t;
        }

        /// <summary>Adds n base players P1..Pn (rating i) and enters them into catId's list (list 0: base only).</summary>
        public static void AddPlayers(TournamentsManager t, int catId, int list, int n, string prefix = "P", bool isMale = true)
        {
            for (int i = 1; i <= n; i++)
            {
                var p = new Player(prefix + i, "Ім'я", "Місто" + i, new DateTime(2000, 1, 1), 0, i, isMale) { BasePass = prefix + i };
                t.InsPlayerToBase(p);
                if (list != 0)
                    t.InsPlayerToTournament(p.BasePass, catId, list);
            }
        }
    }
}
