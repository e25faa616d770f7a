/*
 * Builds the main window from the designer layout and the per-tab partial methods, then loads the
 * tournament chosen at startup. Every successful new, open or save goes through RememberFile,
 * which stores the path as the last file, puts the tournament name and path in the title and
 * refreshes all tabs. Failures are shown by GenericMetod.ErrorMessage and leave the previous file
 * and title in place. If the startup file fails, the window closes itself once loaded.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
    /// <summary>
    /// Головне вікно: меню та вкладки "Турнір", "Гравці", "Сітки", "Розклад".
    /// Кожна вкладка заповнюється у своєму файлі MainForm.*.cs.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Тримає м'ютекс програми, поки живе головне вікно.
        /// </summary>
        private readonly Mutex _mutex;

        /// <summary>
        /// Файл не вдалося відкрити: вікно закривається при завантаженні.
        /// </summary>
        private bool _isFailed;

        /// <summary>
        /// Відкриває турнір, переданий з Program: новий, останній або файл з аргументу.
        /// </summary>
        public MainForm(string[] args, bool isNew, bool isLast, Mutex mutex)
        {
            _mutex = mutex;
            InitializeComponent();
            // Runs after InitializeComponent because the tab and menu code adds items to designer
            // controls such as helpMenu.
            InitializeTabs();
            try
            {
                // A new tournament and a file named on the command line both take their path from
                // args[0], so args must have an element unless isLast is set.
                if (isNew)
                    Singleton.Instance.Tournament.New(args[0]);
                else
                    Singleton.Instance.Tournament.Open(isLast ? Settings.Default.LastFilePath : args[0]);
                // Skipped when New or Open throws, so LastFilePath keeps the previous file for the
                // next start.
                RememberFile(isLast ? Settings.Default.LastFilePath : args[0]);
            }
            catch (Exception ex)
            {
                // Read in OnLoad, since a constructor cannot stop Application.Run from showing the
                // form.
                _isFailed = true;
                GenericMetod.ErrorMessage(ex.Message, "MainForm");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_isFailed)
                BeginInvoke(new MethodInvoker(Close)); // Mono: Close() inside OnLoad disposes the form before Application.Run shows it
        }

        /// <summary>
        /// A partial method with no body in another MainForm file does nothing when called, so a
        /// tab can be left out without touching InitializeTabs or RefreshAll.
        /// </summary>
        partial void InitializeTournamentTab();
        partial void InitializePlayersTab();
        partial void InitializeDrawsTab();
        partial void InitializeTimeTableTab();
        partial void InitializeExportMenu();
        partial void InitializeUpdateMenu();
        partial void RefreshTournamentTab();
        partial void RefreshPlayersTab();
        partial void RefreshDrawsTab();
        partial void RefreshTimeTableTab();

        private void InitializeTabs()
        {
            InitializeTournamentTab();
            InitializePlayersTab();
            InitializeDrawsTab();
            InitializeTimeTableTab();
            InitializeExportMenu();
            InitializeUpdateMenu();
        }

        /// <summary>
        /// Зчитати всі вкладки з моделі (після відкриття файлу).
        /// </summary>
        internal void RefreshAll()
        {
            RefreshTournamentTab();
            RefreshPlayersTab();
            RefreshDrawsTab();
            RefreshTimeTableTab();
        }

        /// <summary>
        /// Запам'ятати файл як останній і показати назву турніру в заголовку.
        /// </summary>
        private void RememberFile(string filePath)
        {
            // Saved at once, so a start with isLast reopens this file even if the program later
            // ends abnormally.
            Settings.Default.LastFilePath = filePath;
            Settings.Default.Save();
            Text = Resources.Program_Main_Планувальник_турнірів + " - "
                + Singleton.Instance.Tournament.GetTournamentName() + " (" + filePath + ")";
            // Refreshes every tab after each load or save, so the tabs show the tournament just
            // loaded or saved.
            RefreshAll();
        }

        #region Меню "Файл"

        internal void NewClick(object sender, EventArgs e)
        {
            // Cancelling the dialog returns before any model call, leaving the current tournament
            // open.
            if (saveFileDialogTournament.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                Singleton.Instance.Tournament.New(saveFileDialogTournament.FileName);
                RememberFile(saveFileDialogTournament.FileName);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "NewClick");
            }
        }

        internal void OpenClick(object sender, EventArgs e)
        {
            if (openFileDialogTournament.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                Singleton.Instance.Tournament.Open(openFileDialogTournament.FileName);
                RememberFile(openFileDialogTournament.FileName);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "OpenClick");
            }
        }

        internal void SaveClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.Save();
                // The backup is written after the main save succeeds; if Save throws, neither the
                // backup nor the title changes.
                Singleton.Instance.Tournament.SaveBackUp();
                // Relies on RememberFile having stored the current file as LastFilePath on every
                // earlier open, new or save-as.
                RememberFile(Settings.Default.LastFilePath);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "SaveClick");
            }
        }

        internal void SaveAsClick(object sender, EventArgs e)
        {
            if (saveFileDialogTournament.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                // After SaveAs the new path becomes the current file, so later Save calls write
                // there.
                Singleton.Instance.Tournament.SaveAs(saveFileDialogTournament.FileName);
                RememberFile(saveFileDialogTournament.FileName);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "SaveAsClick");
            }
        }

        private void ExitClick(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
