/*
 * Models a round-robin group as a square table of cells keyed by row and column, with one match
 * per pair of players, one player slot per row and one points record per row. Init or ReInit must
 * run first to build the table and the matches. InsertPlayer then fills slots and writes each
 * player into that row's matches, and CountPoints reads match winners back into the cells and the
 * per-row points. An empty slot value marks a free place.
 */
using System;
using System.Collections.Generic;


namespace pt {
    [Serializable]
    public class Group {
        /// <summary>
        /// Per-row points record, whose point value CountPoints overwrites.
        /// </summary>
        internal Dictionary<int, PointPlace> arrangement;
        /// <summary>
        /// Indexed as table[row][column]; the two mirrored cells of a pair carry the same matchId.
        /// </summary>
        internal Dictionary<int, Dictionary<int, GroupCell>> table;
        internal Dictionary<int, string> players;
        internal List<Match> matches;
        internal string name;
        internal bool isInited;

        public Group() {
            this.isInited = false;
            this.name = "";
            this.players = new Dictionary<int, string>();
            this.matches = new List<Match>();
            this.arrangement = new Dictionary<int, PointPlace>();
            this.table = new Dictionary<int, Dictionary<int, GroupCell>>();
        }

        /// <summary>
        /// Copies references, not contents, so both Group objects share the same dictionaries and
        /// match list, and a change made through one is seen through the other.
        /// </summary>
        public Group(Group group) {
            this.isInited = group.isInited;
            this.name = group.name;
            this.players = group.players;
            this.matches = group.matches;
            this.arrangement = group.arrangement;
            this.table = group.table;
        }

        public override string ToString() {
            return this.name;
        }

        internal void ReInit(string name, int playersNum) {
            this.Init(name, playersNum, true);
        }

        internal void Init(string name, int playersNum) {
            this.Init(name, playersNum, false);
        }

        /// <summary>
        /// If isReInit is false and the group is already built, nothing changes. Otherwise all four
        /// collections are cleared and rebuilt, and isInited stays false until the rebuild
        /// completes.
        /// </summary>
        private void Init(string name, int playersNum, bool isReInit) {
            if (isReInit || !this.isInited) {
                this.isInited = false;
                this.arrangement.Clear();
                this.matches.Clear();
                this.table.Clear();
                this.players.Clear();
                this.name = "Група " + name;
                for (int i = 0; i < playersNum; i++) {
                    Dictionary<int, GroupCell> rowCells;
                    this.players.Add(i, "");
                    this.arrangement.Add(i, new PointPlace(1));
                    this.table.Add(i, rowCells = new Dictionary<int, GroupCell>());
                    for (int j = 0; j < playersNum; j++) {
                        GroupCell cell = new GroupCell();
                        // Only cells above the diagonal create a Match. A cell below copies the id
                        // from its mirror table[j][i], which already exists because row j, being
                        // less than i, was built in an earlier pass. Three players therefore give
                        // three matches: (0,1), (0,2) and (1,2). Diagonal cells keep the GroupCell
                        // defaults.
                        if (j > i) {
                            Match match = new Match(Settings.Instance.NewMatchId);
                            cell.matchId = match.MatchId;
                            this.matches.Add(match);
                        } else if (j < i) {
                            cell.matchId = this.table[j][i].matchId;
                        }
                        rowCells.Add(j, cell);
                    }
                }
                this.isInited = true;
            }
        }

        internal bool IsFull {
            get {
                foreach (KeyValuePair<int, string> pair in this.players) {
                    if (pair.Value == "") {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Fills the first empty slot met while enumerating players and throws if none is empty.
        /// </summary>
        internal void InsertPlayer(string basePass) {
            foreach (KeyValuePair<int, string> pair in this.players) {
                if (pair.Value == "") {
                    this.InsertPlayer(pair.Key, basePass);
                    return;
                }
            }
            throw new Exception("Немає вільних місць в групі");
        }

        /// <summary>
        /// Throws for a row that does not exist or a slot that is already taken.
        /// </summary>
        internal void InsertPlayer(int row, string basePass) {
            if (!this.players.ContainsKey(row) || !this.table.ContainsKey(row)) {
                throw new Exception("Такої позиції в групі не існує");
            }
            if (this.players[row] != "") {
                throw new Exception("Це місце в групі вже зайняте");
            }
            this.players[row] = basePass;
            // The row's player becomes first player in matches to its right (column > row) and
            // second player in matches to its left. This matches Init, where the lower-numbered
            // row of each pair created the match.
            foreach (KeyValuePair<int, GroupCell> grCellKV in this.table[row]) {
                Match match = this.matches.Find(fm => fm.MatchId == grCellKV.Value.matchId);
                if (match != null) {
                    if (grCellKV.Key > row) {
                        match.Set1stPlayer(basePass);
                    } else if (grCellKV.Key < row) {
                        match.Set2ndPlayer(basePass);
                    }
                }
            }
        }

        /// <summary>
        /// Only cells above the diagonal read their match. Each result is also written to the
        /// mirror cell so both sides agree: a Player1 win sets the row cell to 1 and the mirror to
        /// 0, and no winner yet sets both to -1. A winner that matches neither player leaves both
        /// cells unchanged.
        /// </summary>
        internal void CountPoints() {
            foreach (KeyValuePair<int, Dictionary<int, GroupCell>> pair in this.table) {
                int point = 0;
                foreach (KeyValuePair<int, GroupCell> cellKV in pair.Value) {
                    if (cellKV.Key > pair.Key) {
                        Match match = this.matches.Find(m => m.MatchId == cellKV.Value.matchId);
                        if (match != null) {
                            if (match.Winner == "") {
                                cellKV.Value.isWinner = -1;
                                this.table[cellKV.Key][pair.Key].isWinner = -1;
                            } else if (match.Winner == match.Player1) {
                                cellKV.Value.isWinner = 1;
                                this.table[cellKV.Key][pair.Key].isWinner = 0;
                            } else if (match.Winner == match.Player2) {
                                cellKV.Value.isWinner = 0;
                                this.table[cellKV.Key][pair.Key].isWinner = 1;
                            }
                        }
                    }
                    // Counts every cell in the row, including cells below the diagonal whose
                    // values were written while the opposite row was processed, so point is the
                    // row's number of wins.
                    point += (cellKV.Value.isWinner == 1) ? 1 : 0;
                }
                // Rows without an arrangement entry still set their cells but record no points.
                if (this.arrangement.ContainsKey(pair.Key)) {
                    this.arrangement[pair.Key].point = point;
                }
            }
        }

        public int NumPlayers {
            get {
                return this.players.Count;
            }
        }

        /// <summary>
        /// Throws when either the row key or the column key is missing.
        /// </summary>
        public GroupCell GetGroupCell(int row, int coll) {
            if (this.table.ContainsKey(row) && this.table[row].ContainsKey(coll)) {
                return this.table[row][coll];
            }
            throw new Exception("Такої комірки не існує");
        }

        public PointPlace GetPointPlace(int row) {
            if (this.arrangement.ContainsKey(row)) {
                return this.arrangement[row];
            }
            throw new Exception("Такої позиції в групі не існує");
        }

        public string GetBasePass(int row) {
            if (this.players.ContainsKey(row)) {
                return this.players[row];
            }
            throw new Exception("Такої позиції в групі не існує");
        }       
    }
}
