using System;
using pt;

namespace TournamentsPlanner {
    class Singleton {
        private Singleton() {
            Tournament = new TournamentsManager();
        }

        public TournamentsManager Tournament { get; private set; }

        private static Singleton _instance = null;

        /// <summary>
        /// Created on first access, without locking; all callers share one TournamentsManager.
        /// </summary>
        public static Singleton Instance { get { return _instance ?? (_instance = new Singleton()); } }

        /// @brief Ввод результата матча и продвижение победителей
        ///
        /// @param[in] m
        /// @param[in] ageCategory
        /// @param[in] isMainGrid
        internal System.Windows.Forms.DialogResult SetResultToMatch(Match m, int ageCategory, bool isMainGrid) {
            var ret = System.Windows.Forms.DialogResult.Cancel;
            try {
                // A match that is not full opens no dialog and returns Cancel.
                if (m.IsFull()) {
                    var editedMatch = m;
                    // The dialog gets the match by ref and may replace editedMatch; the three set
                    // scores are then copied into m.
                    var dialog = new MatchResult(ref editedMatch, ageCategory);
                    ret = dialog.ShowDialog();
                    dialog.Dispose();
                    if (ret == System.Windows.Forms.DialogResult.OK) {
                        var mSets = m.GetSets();
                        var editedSets = editedMatch.GetSets();
                        for (var i = 0; i < 3; i++) {
                            mSets[i].score1 = editedSets[i].score1;
                            mSets[i].score2 = editedSets[i].score2;
                            mSets[i].tieBreak = editedSets[i].tieBreak;
                        }
                        // If the winner is neither player, place stays 0 and no winner is set, but
                        // winners are still pushed.
                        var place = 0;
                        if (m.Player1 == editedMatch.Winner) {
                            place = (int)MatchPlayers.Player1;
                        }
                        else if (m.Player2 == editedMatch.Winner) {
                            place = (int)MatchPlayers.Player2;
                        }
                        if (place == (int)MatchPlayers.Player1 || place == (int)MatchPlayers.Player2) {
                            m.SetWinner(place);
                        }
                        if (isMainGrid == false) {
                            Instance.Tournament.PushQualWinners(ageCategory);
                        }
                        else {
                            Instance.Tournament.PushMainWinners(ageCategory);
                        }
                    }
                }
            }
            catch (Exception e) {
                // ret keeps the dialog result even if a later step throws.
                GenericMetod.ErrorMessage(e.Message, "SetResultToMatch");
            }
            return ret;
        }
    }
}
