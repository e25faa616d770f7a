/*
 * A start-up window offering three choices: create a tournament, open one through a file dialog,
 * or reopen the last file stored in the settings. Each choice records its outcome in public fields
 * (FilePath, IsNew, IsLast) and clears IsClose before closing the form, so the caller can read
 * them afterwards; IsClose stays true when the window is closed any other way. The _isClick flag
 * blocks a second choice while one is handled and is reset when a dialog is cancelled.
 * TournamentResources loads the button images from an Images folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace TournamentsPlanner
{
    public class FirstWindow : Form
    {
        public FirstWindow()
        {
            InitializeComponent();
            IsClose = true;
            // Any exception from reading the saved path is swallowed, leaving OpenLast disabled as
            // set in InitializeComponent.
            try
            {
                //Отримуємо інф про наявність останнього файла
                var fi = new FileInfo(Properties.Settings.Default.LastFilePath);
                if (fi.Exists)
                {
                    OpenLast.Enabled = true;
                }
            }
            catch (Exception)
            {
            }
        }

        #region Реквізити

        /// <summary>
        /// Шлях до файлу, що вибрали для роботи
        /// </summary>
        public string FilePath;

        /// <summary>
        /// Чи вибрали мы NEW
        /// </summary>
        public bool IsNew;

        /// <summary>
        /// Чи вибрали мы OpenLast
        /// </summary>
        public bool IsLast;

        /// <summary>
        /// Відмичати можна форму передпуску
        /// </summary>
        public bool IsClose;

        /// <summary>
        /// Чи здійснили вибір, щоб не завис вибір
        /// </summary>
        private bool _isClick;

        #endregion

        #region Обробники подій

        private void OpenClick(object sender, EventArgs e)
        {
            if (_isClick)
            {
                return;
            }
            _isClick = true;
            // A cancelled dialog resets _isClick so another button can still be used.
            if (openFileDialogTournament.ShowDialog() == DialogResult.OK)
            {
                FilePath = openFileDialogTournament.FileName;
                openFileDialogTournament.Dispose();
                IsClose = false;
                Close();
            }
            else
            {
                _isClick = false;
            }
        }

        private void OpenLastClick(object sender, EventArgs e)
        {
            if (_isClick)
            {
                return;
            }
            _isClick = true;
            IsClose = false;
            // FilePath is not set on this path; only IsLast marks the choice.
            IsLast = true;
            Close();
        }

        private void NewClick(object sender, EventArgs e)
        {
            if (_isClick)
            {
                return;
            }
            _isClick = true;
            try
            {
                if (saveFileDialogTournament.ShowDialog() == DialogResult.OK)
                {
                    IsNew = true;
                    FilePath = saveFileDialogTournament.FileName;
                    IsClose = false;
                    Close();
                }
                else
                {
                    _isClick = false;
                }
            }
            catch (Exception ex)
            {
                // Errors from the save dialog are reported through GenericMetod.ErrorMessage,
                // tagged with "NewTournamentClick".
                GenericMetod.ErrorMessage(ex.Message, "NewTournamentClick");
            }
        }

        #endregion

        #region Код, що згенерований конструктором форм Windows

        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ToolStripButton OpenLast;
        private OpenFileDialog openFileDialogTournament;
        private SaveFileDialog saveFileDialogTournament;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var toolStrip1 = new System.Windows.Forms.ToolStrip();
            var buttonNew = new System.Windows.Forms.ToolStripButton();
            OpenLast = new ToolStripButton();
            var buttonOpen = new System.Windows.Forms.ToolStripButton();
            openFileDialogTournament = new System.Windows.Forms.OpenFileDialog();
            saveFileDialogTournament = new System.Windows.Forms.SaveFileDialog();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.ImageScalingSize = new System.Drawing.Size(256, 256);
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { buttonNew, OpenLast, buttonOpen });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(793, 287);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // New
            // 
            buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            buttonNew.Image = TournamentResources.GetImage("New_Image.png");
            buttonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonNew.Name = "New";
            buttonNew.Size = new System.Drawing.Size(260, 284);
            buttonNew.Text = "Створити новий турнір";
            buttonNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            buttonNew.Click += NewClick;
            // 
            // OpenLast
            // 
            OpenLast.Enabled = false;
            OpenLast.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            OpenLast.Image = TournamentResources.GetImage("OpenLast_Image.png");
            OpenLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            OpenLast.Name = "OpenLast";
            OpenLast.Size = new System.Drawing.Size(262, 284);
            OpenLast.Text = "Відкрити останній турнір";
            OpenLast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            OpenLast.Click += OpenLastClick;
            // 
            // buttonOpen
            // 
            buttonOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            buttonOpen.Image = TournamentResources.GetImage("Open_Image.png");
            buttonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            buttonOpen.Name = "Open";
            buttonOpen.Size = new System.Drawing.Size(260, 284);
            buttonOpen.Text = "Відкрити турнір";
            buttonOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            buttonOpen.Click += OpenClick;
            // 
            // openFileDialogTournament
            // 
            openFileDialogTournament.DefaultExt = "pt";
            openFileDialogTournament.Filter = Properties.Resources.OpenTournamentFileFilter;
            openFileDialogTournament.Title = "Відкрити турнір";
            // 
            // saveFileDialogTournament
            // 
            saveFileDialogTournament.DefaultExt = "pt";
            saveFileDialogTournament.Filter = Properties.Resources.OpenTournamentFileFilter;
            saveFileDialogTournament.Title = "Створити турнір";
            // 
            // FirstWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(793, 286);
            Controls.Add(toolStrip1);
            Icon = Properties.Resources.Icon;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(809, 324);
            MinimumSize = new System.Drawing.Size(809, 324);
            Name = "FirstWindow";
            Text = "Планувальник Турнірів";
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }

    public class TournamentResources
    {
        /// <summary>
        /// Отримати зображення з теки Images у AppDomain.CurrentDomain.BaseDirectory
        /// </summary>
        /// <param name="name">Ім'я зображення з розширенням</param>
        /// <returns>Image</returns>
        public static Image GetImage(string name)
        {
            // Resolving against the application's base directory rather than the working directory
            // keeps the lookup independent of where the program is started; Image.FromFile throws
            // if the file is missing or not an image.
            return Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", name));
        }
    }
}
