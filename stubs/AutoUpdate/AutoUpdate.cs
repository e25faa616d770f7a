// Stand-in for the outside library AutoUpdate, which no package registry serves: only the members
// that TournamentsPlanner.UpdaterForm calls (the DownloadProgress event and Update()), written
// from its callers.
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace AutoUpdate
{
    /// <summary>
    /// Хід завантаження: відсоток (0..100), отримано байтів, усього байтів (-1, поки невідомо).
    /// </summary>
    public delegate void DownloadProgressEventHandler(int progress, long bytesReceived, long bytesToDownload);

    /// <summary>
    /// Завантажує файл нової версії з адреси в теку програми (ім'я файлу - з адреси) і завершує
    /// програму: вікно оновлення не має кнопки закриття.
    /// </summary>
    public class AutoUpdate
    {
        private readonly Uri _address;

        /// <summary>
        /// Шлях, куди лягає завантажений файл.
        /// </summary>
        private readonly string _filePath;

        /// <summary>
        /// Піднімається у потоці, що викликав Update (через його SynchronizationContext).
        /// </summary>
        public event DownloadProgressEventHandler DownloadProgress;

        public AutoUpdate(string address)
        {
            _address = new Uri(address);
            string name = Path.GetFileName(_address.LocalPath);
            if (name == "")
                throw new ArgumentException("В адресі оновлення немає імені файлу: " + address);
            _filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        /// <summary>
        /// Починає завантаження й одразу повертається. Файл пишеться поруч під тимчасовим
        /// ім'ям; готовий займає місце старого, а старий (його, можливо, виконують зараз)
        /// перейменовується на *.old і записується у FilesToDelete, який програма видаляє при
        /// старті. Наприкінці (і при помилці - після повідомлення) програма завершується.
        /// </summary>
        public void Update()
        {
            string temp = _filePath + ".download";
            WebClient client = new WebClient();
            client.DownloadProgressChanged += (s, e) =>
                DownloadProgress?.Invoke(e.ProgressPercentage, e.BytesReceived, e.TotalBytesToReceive);
            client.DownloadFileCompleted += (s, e) =>
            {
                client.Dispose();
                try
                {
                    if (e.Error != null)
                        throw e.Error;
                    Install(temp);
                }
                catch (Exception ex)
                {
                    File.Delete(temp);
                    MessageBox.Show("Оновлення не завантажено: " + ex.Message, "Оновлення програми",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Ends the message loop (and so the program). Mono does not end it from inside a
                // modal loop (ShowDialog): show the progress window with Show.
                Application.Exit();
            };
            client.DownloadFileAsync(_address, temp);
        }

        private void Install(string temp)
        {
            if (File.Exists(_filePath))
            {
                string old = _filePath + ".old";
                File.Delete(old);
                File.Move(_filePath, old);
                File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FilesToDelete"),
                    old + Environment.NewLine);
            }
            File.Move(temp, _filePath);
        }
    }
}
