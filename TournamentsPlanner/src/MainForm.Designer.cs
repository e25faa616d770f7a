using System.Windows.Forms;

namespace TournamentsPlanner
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playersMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.drawMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tournamentPage = new System.Windows.Forms.TabPage();
            this.playersPage = new System.Windows.Forms.TabPage();
            this.drawsPage = new System.Windows.Forms.TabPage();
            this.timeTablePage = new System.Windows.Forms.TabPage();
            this.openFileDialogTournament = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogTournament = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenu,
            this.playersMenu,
            this.drawMenu,
            this.printMenu,
            this.exportMenu,
            this.helpMenu});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenu
            // 
            this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.exitMenuItem});
            this.fileMenu.Name = "fileMenu";
            this.fileMenu.Text = "Файл";
            // 
            // newMenuItem
            // 
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.Text = "Новий";
            this.newMenuItem.Click += new System.EventHandler(this.NewClick);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.Text = "Відкрити";
            this.openMenuItem.Click += new System.EventHandler(this.OpenClick);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveMenuItem.Text = "Зберегти";
            this.saveMenuItem.Click += new System.EventHandler(this.SaveClick);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Name = "saveAsMenuItem";
            this.saveAsMenuItem.Text = "Зберегти як";
            this.saveAsMenuItem.Click += new System.EventHandler(this.SaveAsClick);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Text = "Вихід";
            this.exitMenuItem.Click += new System.EventHandler(this.ExitClick);
            // 
            // playersMenu
            // 
            this.playersMenu.Name = "playersMenu";
            this.playersMenu.Text = "Гравці";
            // 
            // drawMenu
            // 
            this.drawMenu.Name = "drawMenu";
            this.drawMenu.Text = "Жеребкування";
            // 
            // printMenu
            // 
            this.printMenu.Name = "printMenu";
            this.printMenu.Text = "Друк";
            // 
            // exportMenu
            // 
            this.exportMenu.Name = "exportMenu";
            this.exportMenu.Text = "Експорт";
            // 
            // helpMenu
            // 
            this.helpMenu.Name = "helpMenu";
            this.helpMenu.Text = "Допомога";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tournamentPage);
            this.tabControl.Controls.Add(this.playersPage);
            this.tabControl.Controls.Add(this.drawsPage);
            this.tabControl.Controls.Add(this.timeTablePage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 24);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1000, 676);
            this.tabControl.TabIndex = 1;
            // 
            // tournamentPage
            // 
            this.tournamentPage.Name = "tournamentPage";
            this.tournamentPage.Text = "Турнір";
            this.tournamentPage.UseVisualStyleBackColor = true;
            // 
            // playersPage
            // 
            this.playersPage.Name = "playersPage";
            this.playersPage.Text = "Гравці";
            this.playersPage.UseVisualStyleBackColor = true;
            // 
            // drawsPage
            // 
            this.drawsPage.Name = "drawsPage";
            this.drawsPage.Text = "Сітки";
            this.drawsPage.UseVisualStyleBackColor = true;
            // 
            // timeTablePage
            // 
            this.timeTablePage.Name = "timeTablePage";
            this.timeTablePage.Text = "Розклад";
            this.timeTablePage.UseVisualStyleBackColor = true;
            // 
            // openFileDialogTournament
            // 
            this.openFileDialogTournament.Filter = Properties.Resources.OpenTournamentFileFilter;
            // 
            // saveFileDialogTournament
            // 
            this.saveFileDialogTournament.Filter = Properties.Resources.OpenTournamentFileFilter;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.menuStrip);
            this.Icon = Properties.Resources.Icon;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Планувальник турнірів";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private MenuStrip menuStrip;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem newMenuItem;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem saveMenuItem;
        private ToolStripMenuItem saveAsMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem playersMenu;
        private ToolStripMenuItem drawMenu;
        private ToolStripMenuItem printMenu;
        private ToolStripMenuItem exportMenu;
        private ToolStripMenuItem helpMenu;
        private TabControl tabControl;
        private TabPage tournamentPage;
        private TabPage playersPage;
        private TabPage drawsPage;
        private TabPage timeTablePage;
        private OpenFileDialog openFileDialogTournament;
        private SaveFileDialog saveFileDialogTournament;
    }
}
