/*
 * Shows a borderless, fixed-size window that tracks a download run by the AutoUpdate object passed
 * in. On load the form subscribes to that object's DownloadProgress event and then calls Update.
 * Each event moves the progress bar and writes the received and total byte counts into the two
 * value labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoUpdate;
namespace TournamentsPlanner
{
    /// <summary>
    /// Класс для отображения информации о скачивании обновлений
    /// </summary>
    public class UpdaterForm : Form
    {
        /// <summary>
        /// The update object comes from the caller and is only subscribed to and started here; this
        /// form does not dispose it.
        /// </summary>
        private AutoUpdate.AutoUpdate _update;
        private IContainer components;
        private ProgressBar progressBar1;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Конструктор с инициализацией
        /// </summary>
        /// <param name="update">Объект для получения информации об обновлении</param>
        public UpdaterForm(AutoUpdate.AutoUpdate update)
        {
            InitializeComponent();
            _update = update;
        }

        private void UpdateDownloadProgress(int progress, long bytesReceived, long bytesToDowload)
        {
            // Invoke runs each assignment on the control's own thread, so this handler may be
            // raised from another thread. The progress value must stay within the bar's range.
            progressBar1.Invoke((MethodInvoker)delegate { progressBar1.Value = progress; });
            // label1 sits beside "Загружено" and label2 beside "Всего".
            label1.Invoke((MethodInvoker) (() => { label1.Text = bytesReceived.ToString(); }));
            label2.Invoke((MethodInvoker) (() => { label2.Text = bytesToDowload.ToString(); }));
        }

        private void UpdaterFormLoad(object sender, EventArgs e)
        {
            // The handler is subscribed before Update starts so the earliest progress is not
            // missed.
            _update.DownloadProgress += UpdateDownloadProgress;
            _update.Update();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the handler added to DownloadProgress
            // stays subscribed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// label3 and label4 are locals that hold fixed captions, so only the two value labels stay
        /// as fields.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar1 = new ProgressBar();
            label1 = new Label();
            label2 = new Label();
            var label3 = new Label();
            var label4 = new Label();
            SuspendLayout();
            // 
            // progressBar1
            // 
            progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            progressBar1.Location = new Point(12, 12);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(276, 23);
            progressBar1.TabIndex = 0;
            progressBar1.UseWaitCursor = true;
            // 
            // label1
            // 
            label1.Location = new Point(172, 62);
            label1.Name = "label1";
            label1.Size = new Size(100, 13);
            label1.TabIndex = 2;
            label1.TextAlign = ContentAlignment.MiddleRight;
            label1.UseWaitCursor = true;
            // 
            // label2
            // 
            label2.Location = new Point(172, 38);
            label2.Name = "label2";
            label2.Size = new Size(100, 13);
            label2.TabIndex = 3;
            label2.TextAlign = ContentAlignment.MiddleRight;
            label2.UseWaitCursor = true;
            // 
            // label3
            // 
            label3.Location = new Point(12, 38);
            label3.Name = "label3";
            label3.Size = new Size(100, 13);
            label3.TabIndex = 8;
            label3.Text = "Всего";
            label3.TextAlign = ContentAlignment.MiddleLeft;
            label3.UseWaitCursor = true;
            // 
            // label4
            // 
            label4.Location = new Point(12, 62);
            label4.Name = "label4";
            label4.Size = new Size(100, 13);
            label4.TabIndex = 7;
            label4.Text = "Загружено";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            label4.UseWaitCursor = true;
            // 
            // UpdaterForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(300, 88);
            ControlBox = false;
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(progressBar1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MaximumSize = new Size(300, 88);
            MinimizeBox = false;
            MinimumSize = new Size(300, 88);
            Name = "UpdaterForm";
            StartPosition = FormStartPosition.CenterParent;
            UseWaitCursor = true;
            Load += UpdaterFormLoad;
            ResumeLayout(false);
        }
    }
}
