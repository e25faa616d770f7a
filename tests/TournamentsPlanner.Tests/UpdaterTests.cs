/*
 * Runs the help menu's update command end to end. A one-shot HTTP responder on loopback serves a
 * 500,000-byte body, the update address in the settings is pointed at it, and clicking the menu
 * item opens UpdaterForm. The test keeps references to its progress bar and label, then runs a
 * message loop. Afterwards it checks the file beside the program, the final progress and byte
 * count, and that no FilesToDelete file remains. The old address is put back and the file deleted
 * in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TournamentsPlanner.Tests
{
    /// <summary>
    /// "Допомога" - "Оновити програму": UpdaterForm with the AutoUpdate stand-in, the file served
    /// on 127.0.0.1; the update ends the message loop (Application.Exit), closed after 60 s otherwise.
    /// </summary>
    public class UpdaterTests
    {
        private const string Name = "update-test.bin";
        /// <summary>
        /// Expected download target: the program folder, with the same name as the last segment of
        /// the URL.
        /// </summary>
        private static readonly string FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Name);
        /// <summary>
        /// This file must not exist once the update has finished.
        /// </summary>
        private static readonly string ListPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FilesToDelete");

        /// <summary>Answers one GET with body; returns the file's address.</summary>
        private static string Serve(byte[] body)
        {
            // Port 0 takes a free port, which is read back from LocalEndpoint for the URL.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // A background thread serves a single connection and then stops the listener; being
            // background, it does not keep the process alive if no request comes.
            new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    // Reads lines up to the empty one that ends the request headers; the request
                    // itself is ignored.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    // Content-Length gives the client the full size for its progress; Connection:
                    // close ends the exchange after the body.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length
                        + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            // The listener is already started, so the URL can be used at once.
            return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/" + Name;
        }

        [Fact]
        public void UpdateMenuDownloadsTheFileBesideTheProgramWithProgressAndEndsIt()
        {
            // Byte i mod 256 over 500,000 bytes, so a missing or reordered chunk shows in the
            // comparison.
            byte[] body = Enumerable.Range(0, 500000).Select(i => (byte)i).ToArray();
            // Kept so that finally can put back the shared setting.
            string address = Properties.Settings.Default.UpdateAddress;
            Properties.Settings.Default.UpdateAddress = Serve(body);
            ProgressBar bar = null;
            Label received = null;
            try
            {
                using (var form = MainFormTests.NewMainForm("update.pt"))
                using (var timeout = new System.Windows.Forms.Timer { Interval = 60000 })
                {
                    var menu = (MenuStrip)form.Controls.Find("menuStrip", true).Single();
                    ((ToolStripMenuItem)menu.Items["helpMenu"]).DropDownItems["updateMenuItem"].PerformClick();
                    var updater = Application.OpenForms.OfType<UpdaterForm>().Single();
                    bar = (ProgressBar)updater.Controls.Find("progressBar1", true).Single();
                    received = (Label)updater.Controls.Find("label1", true).Single();
                    // The timer ticks on this thread inside Application.Run; ExitThread ends the
                    // loop if the update never does.
                    timeout.Tick += (s, e) => Application.ExitThread();
                    timeout.Start();
                    // A message loop on this thread processes the updater form's events and the
                    // timer.
                    Application.Run();
                }
                Assert.Equal(body, File.ReadAllBytes(FilePath));
                // The references taken before the loop still give the final state of the controls.
                Assert.Equal(100, bar.Value);
                // The label shows the number of bytes received.
                Assert.Equal(body.Length.ToString(), received.Text);
                Assert.False(File.Exists(ListPath));
            }
            finally
            {
                Properties.Settings.Default.UpdateAddress = address;
                File.Delete(FilePath);
            }
        }
    }
}
