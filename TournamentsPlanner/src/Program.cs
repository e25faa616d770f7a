/*
 * Starts the planner as a single instance: a named mutex gates startup, files listed for deletion
 * are removed, settings are upgraded once, and the main form opens. Without command-line
 * arguments, a start window first supplies the file path and the new/last flags. The held mutex is
 * handed to the main form.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
    /// <summary>
    /// Класс для инициализации и запуска приложения
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Точка входа приложения
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var mutex = new Mutex(true, "TournamentsPlanner");
            try
            {
                // The two-second wait lets a closing instance release the mutex; a timeout means
                // another copy is running, so this one exits.
                if (!mutex.WaitOne(2000, true))
                {
                    MessageBox.Show(Resources.Program_Main_У_Вас_вже_запущена_програма__Планувальник_турнірів__,
                        Resources.Program_Main_Планувальник_турнірів, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (AbandonedMutexException) { }

            // The file lists one path per line. Paths that no longer exist or can't be deleted are
            // skipped, and the list itself is deleted afterwards.
            var deleteFile = new FileInfo(Application.StartupPath + "\\FilesToDelete");
            if (deleteFile.Exists)
            {
                using (var reader = new StreamReader(deleteFile.FullName))
                {
                    while (true)
                    {
                        var name = reader.ReadLine();
                        if (name == null)
                            break;

                        var fileToDelete = new FileInfo(name);
                        try
                        {
                            if (fileToDelete.Exists)
                                fileToDelete.Delete();
                        }
                        catch (IOException) { }
                        catch (UnauthorizedAccessException) { }
                    }
                }
                deleteFile.Delete();
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Upgrade runs only while the flag is true, and clearing it stops later launches from
            // repeating it.
            if (Settings.Default.CallUpgrade)
            {
                Settings.Default.Upgrade();
                Settings.Default.CallUpgrade = false;
            }

            bool isNew = false, isLast = false;
            if (args.Length == 0)
            {
                var form = new FirstWindow();
                Application.Run(form);
                // IsClose means the start window was dismissed without a choice, so the
                // application exits.
                if (form.IsClose)
                    return;
                // The chosen path becomes the only argument, so MainForm gets the same shape as a
                // command-line launch.
                args = new[] { form.FilePath };
                isNew = form.IsNew;
                isLast = form.IsLast;
            }
            Application.Run(new MainForm(args, isNew, isLast, mutex));
        }
    }
}
