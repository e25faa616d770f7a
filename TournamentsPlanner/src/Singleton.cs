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
                var isFull = m.IsFull();
                if (isFull) {
                    var mutM = m;
                    // The dialog gets the match by ref and may replace mutM; the three set scores
                    // are then copied into m.
                    var pm = new MatchResult(ref mutM, ageCategory);
                    ret = pm.ShowDialog();
                    pm.Dispose();
                    if (ret == System.Windows.Forms.DialogResult.OK) {
                        var mSets = m.GetSets();
                        var mutMSets = mutM.GetSets();
                        for (var ii2 = 0; ii2 < 3; ii2++) {
                            mSets[ii2].score1 = mutMSets[ii2].score1;
                            mSets[ii2].score2 = mutMSets[ii2].score2;
                            mSets[ii2].tieBreak = mutMSets[ii2].tieBreak;
                        }
                        // If the winner is neither player, p stays 0 and no winner is set, but
                        // winners are still pushed.
                        var p = 0;
                        if (m.Player1 == mutM.Winner) {
                            p = 1;
                        }
                        else if (m.Player2 == mutM.Winner) {
                            p = 2;
                        }
                        if (p == 1 || p == 2) {
                            m.SetWinner(p);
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
