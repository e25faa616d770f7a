/*
 * Keeps one shared set of tournament settings, created on first access to Instance and marked
 * serializable so the tournament details, draw size limits, courts-per-day count and match id
 * counter are saved and restored with the object. Web service addresses and the export password
 * are left out of serialization, so their getters supply values instead of relying on stored ones.
 * Read-only layout sizes and highlight colours sit alongside for drawing code to read. Match ids
 * come from a counter that moves forward on every read of NewMatchId.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace pt {
	[Serializable]
	public class Settings {
		private static Settings instance;		
		private int courtMatchByDay;
		private int newMatchId;
		private int maxMainDrawSize;
		private int maxQualDrawSize;
		private string tournamentName;
		private string tournamentCity;
		private string tournamentKey;
		private DateTime tournamentStartDate;
		private DateTime tournamentEndDate;
		/// <summary>
		/// Fields marked this way come back null after deserialization, which is why the matching
		/// getters assign them again.
		/// </summary>
		[NonSerialized()]
		private string exportUrlAdress;
		[NonSerialized()]
		private string authorizeUrlAdress;
		[NonSerialized()]
		private string loadPlayersUrlAdress;
		[NonSerialized()]
		private string exportPassword;
		public readonly int marginLeftMatchLeg;
				
		/// <summary>
		/// Defaults for a new tournament: both draw limits at 128, the id counter at 1, and start
		/// and end dates both set to today.
		/// </summary>
		private Settings() {
			maxMainDrawSize = 128;
			maxQualDrawSize = 128;
			newMatchId = 1;
			courtMatchByDay = 5;
			tournamentStartDate = DateTime.Today;
			tournamentEndDate = DateTime.Today;
			exportUrlAdress = "http://federation.example/api.php?service=import_results";
		    exportPassword = "EXPORT_PASSWORD_PLACEHOLDER";
		}
		public string ExportUrlAdress {
			get {
				// Puts back the default address when the field is null, as it is after
				// deserialization, and also replaces one specific older address with it.
				if (exportUrlAdress == null || "http://legacy-export.example/imports/turnirs.php" == exportUrlAdress) {
					exportUrlAdress = "http://federation.example/api.php?service=import_results";
				}
				return exportUrlAdress;
			}
			set {
				exportUrlAdress = value;
			}
		}
		public string ExportPassword {
			get {
				exportPassword = "EXPORT_PASSWORD_PLACEHOLDER";
				return exportPassword;
			}
			set {
				exportPassword = value;
			}
		}
		public string AuthorizeUrlAdress {
			get {
			    authorizeUrlAdress = "http://federation.example/api.php?service=authorize_players";
				return authorizeUrlAdress;
			}
			set {
				authorizeUrlAdress = value;
			}
		}
		public string LoadPlayersUrlAdress {
			get {
				loadPlayersUrlAdress = "http://federation.example/api.php?service=get_players";
				return loadPlayersUrlAdress;
			}
			set {
				loadPlayersUrlAdress = value;
			}
		}
		public string RestoreTournamentUrl {
			get {
				return "http://federation.example/api.php?service=restore_tournament";
			}
		}
		public int MaxMainDrawSize {
			get {
				return maxMainDrawSize;
			}
		}
		public int MaxQualDrawSize {
			get {
				return maxQualDrawSize;
			}
		}
		/// <summary>
		/// Increments before returning, so with the constructor's starting value of 1 the first id
		/// handed out is 2; every read uses up an id.
		/// </summary>
		public int NewMatchId {
			get {
				return ++newMatchId;
			}
		}
		/// <summary>
		/// Gives the most recently issued id without moving the counter forward.
		/// </summary>
		public int LastMatchId {
			get {
				return newMatchId;
			}
		}
		public int CourtMatchByDay {
			get {
				return courtMatchByDay;
			}
			set {
				if (courtMatchByDay == 0) {
					courtMatchByDay = value;
				}
			}
		}
		public readonly int widthMatchRect = 250;
		public readonly int heightMatchRect = 40;
		public readonly int marginTopMatchGrid = 30;
		public readonly int marginLeftMatchGrid = 10;
		public readonly int widthGroupCell = 70;
		public readonly int defaultCourtsNum = 4;
		public readonly int fileFormat = 11;

		public readonly Color nearColor = Color.FromArgb(251, 130, 129);
		public readonly Color inDayColor = Color.FromArgb(175, 233, 176);
		public readonly Color defaultColor = SystemColors.Control;

		/// <summary>
		/// Creates the instance lazily on first read; the internal setter lets code in the same
		/// assembly swap in another instance, such as one read back from a saved file.
		/// </summary>
		public static Settings Instance {
			get {
				if (instance == null) {
					instance = new Settings();
				}
				return instance;
			}
			internal set {
				instance = value;
			}
		}

		public string TournamentName {
			get {
				return tournamentName;
			}
			set {
				tournamentName = value;
			}
		}
		public string TournamentCity {
			get {
				return tournamentCity;
			}
			set {
				tournamentCity = value;
			}
		}
		public DateTime TournamentStartDate {
			get {
				return tournamentStartDate;
			}
			set {
				tournamentStartDate = value;
			}
		}
		public DateTime TournamentEndDate {
			get {
				return tournamentEndDate;
			}
			set {
				tournamentEndDate = value;
			}
		}
		public string TournamentKey {
			get {
				return tournamentKey;
			}
			set {
				tournamentKey = value;
			}
		}
		
		/// <summary>
		/// For positive keys this returns the largest, e.g. keys 3, 7, 5 give 7; an empty
		/// dictionary gives 0. The lastKey == 0 test lets the first key seed the result.
		/// </summary>
		public static int GetLastDictKey<TValue>(Dictionary<int,TValue> dict) {
			int lastKey = 0;
			foreach(KeyValuePair<int, TValue> pair in dict) {
				if (lastKey == 0 || lastKey < pair.Key) lastKey = pair.Key;
			}
			return lastKey;
		}
	}
}
