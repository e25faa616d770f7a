using System.Windows.Forms;

namespace TournamentsPlanner
{
    public partial class MainForm
    {
        /// <summary>
        /// Вкладка "Сітки", меню "Жеребкування" та пункт "Сітки" меню "Друк".
        /// </summary>
        partial void InitializeDrawsTab()
        {
            this.drawsPanel = new System.Windows.Forms.Panel();
            this.drawsCategoryLabel = new System.Windows.Forms.Label();
            this.drawsCategory = new System.Windows.Forms.ComboBox();
            this.drawsDrawLabel = new System.Windows.Forms.Label();
            this.drawsDraw = new System.Windows.Forms.ComboBox();
            this.drawsMatches = new MyDataGridView();
            this.drawsGroups = new MyDataGridView();
            this.drawsMatchMenu = new System.Windows.Forms.ContextMenuStrip();
            this.drawsReplaceItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawsReplace1Item = new System.Windows.Forms.ToolStripMenuItem();
            this.drawsReplace2Item = new System.Windows.Forms.ToolStripMenuItem();
            this.drawQualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawMainMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawConsolationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.draw2ndStageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawsHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printNetsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawsPage.SuspendLayout();
            this.drawsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawsMatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawsGroups)).BeginInit();
            this.drawsMatchMenu.SuspendLayout();
            // 
            // drawsPanel
            // 
            this.drawsPanel.Controls.Add(this.drawsCategoryLabel);
            this.drawsPanel.Controls.Add(this.drawsCategory);
            this.drawsPanel.Controls.Add(this.drawsDrawLabel);
            this.drawsPanel.Controls.Add(this.drawsDraw);
            this.drawsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.drawsPanel.Name = "drawsPanel";
            this.drawsPanel.Size = new System.Drawing.Size(992, 32);
            // 
            // drawsCategoryLabel
            // 
            this.drawsCategoryLabel.AutoSize = true;
            this.drawsCategoryLabel.Location = new System.Drawing.Point(6, 9);
            this.drawsCategoryLabel.Name = "drawsCategoryLabel";
            this.drawsCategoryLabel.Text = "Категорія";
            // 
            // drawsCategory
            // 
            this.drawsCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drawsCategory.Location = new System.Drawing.Point(72, 5);
            this.drawsCategory.Name = "drawsCategory";
            this.drawsCategory.Size = new System.Drawing.Size(100, 21);
            this.drawsCategory.SelectedIndexChanged += new System.EventHandler(this.DrawsCategorySelectedIndexChanged);
            // 
            // drawsDrawLabel
            // 
            this.drawsDrawLabel.AutoSize = true;
            this.drawsDrawLabel.Location = new System.Drawing.Point(190, 9);
            this.drawsDrawLabel.Name = "drawsDrawLabel";
            this.drawsDrawLabel.Text = "Сітка";
            // 
            // drawsDraw
            // 
            this.drawsDraw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drawsDraw.Location = new System.Drawing.Point(230, 5);
            this.drawsDraw.Name = "drawsDraw";
            this.drawsDraw.Size = new System.Drawing.Size(200, 21);
            this.drawsDraw.SelectedIndexChanged += new System.EventHandler(this.DrawsDrawSelectedIndexChanged);
            // 
            // drawsMatches
            // 
            this.drawsMatches.AllowUserToAddRows = false;
            this.drawsMatches.AllowUserToDeleteRows = false;
            this.drawsMatches.AllowUserToResizeRows = false;
            this.drawsMatches.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.drawsMatches.BackgroundColor = System.Drawing.SystemColors.Window;
            this.drawsMatches.ContextMenuStrip = this.drawsMatchMenu;
            this.drawsMatches.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawsMatches.MultiSelect = false;
            this.drawsMatches.Name = "drawsMatches";
            this.drawsMatches.ReadOnly = true;
            this.drawsMatches.RowHeadersWidth = 4;
            this.drawsMatches.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.drawsMatches.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DrawsMatchesCellDoubleClick);
            this.drawsMatches.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.DrawsMatchesBindingComplete);
            this.drawsMatches.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DrawsMatchesCellMouseDown);
            // 
            // drawsGroups
            // 
            this.drawsGroups.AllowUserToAddRows = false;
            this.drawsGroups.AllowUserToDeleteRows = false;
            this.drawsGroups.AllowUserToResizeRows = false;
            this.drawsGroups.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.drawsGroups.BackgroundColor = System.Drawing.SystemColors.Window;
            this.drawsGroups.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.drawsGroups.Name = "drawsGroups";
            this.drawsGroups.ReadOnly = true;
            this.drawsGroups.RowHeadersWidth = 4;
            this.drawsGroups.Size = new System.Drawing.Size(992, 300);
            this.drawsGroups.Visible = false;
            // 
            // drawsMatchMenu
            // 
            this.drawsMatchMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drawsReplaceItem});
            this.drawsMatchMenu.Name = "drawsMatchMenu";
            this.drawsMatchMenu.Opening += new System.ComponentModel.CancelEventHandler(this.DrawsMatchMenuOpening);
            // 
            // drawsReplaceItem
            // 
            this.drawsReplaceItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drawsReplace1Item,
            this.drawsReplace2Item});
            this.drawsReplaceItem.Name = "drawsReplaceItem";
            this.drawsReplaceItem.Text = "Замінити гравця";
            // 
            // drawsReplace1Item
            // 
            this.drawsReplace1Item.Name = "drawsReplace1Item";
            this.drawsReplace1Item.Tag = 1;
            this.drawsReplace1Item.Click += new System.EventHandler(this.ReplacePlayerClick);
            // 
            // drawsReplace2Item
            // 
            this.drawsReplace2Item.Name = "drawsReplace2Item";
            this.drawsReplace2Item.Tag = 2;
            this.drawsReplace2Item.Click += new System.EventHandler(this.ReplacePlayerClick);
            // 
            // drawQualMenuItem
            // 
            this.drawQualMenuItem.Name = "drawQualMenuItem";
            this.drawQualMenuItem.Text = "Кваліфікація";
            this.drawQualMenuItem.Click += new System.EventHandler(this.DrawQualClick);
            // 
            // drawMainMenuItem
            // 
            this.drawMainMenuItem.Name = "drawMainMenuItem";
            this.drawMainMenuItem.Text = "Основна сітка";
            this.drawMainMenuItem.Click += new System.EventHandler(this.DrawMainClick);
            // 
            // drawConsolationMenuItem
            // 
            this.drawConsolationMenuItem.Name = "drawConsolationMenuItem";
            this.drawConsolationMenuItem.Text = "Втішний турнір";
            this.drawConsolationMenuItem.Click += new System.EventHandler(this.DrawConsolationClick);
            // 
            // draw2ndStageMenuItem
            // 
            this.draw2ndStageMenuItem.Name = "draw2ndStageMenuItem";
            this.draw2ndStageMenuItem.Text = "Другий етап";
            this.draw2ndStageMenuItem.Click += new System.EventHandler(this.Draw2ndStageClick);
            // 
            // drawsHistoryMenuItem
            // 
            this.drawsHistoryMenuItem.Name = "drawsHistoryMenuItem";
            this.drawsHistoryMenuItem.Text = "Історія жеребкувань";
            this.drawsHistoryMenuItem.Click += new System.EventHandler(this.DrawsHistoryClick);
            // 
            // drawMenu
            // 
            this.drawMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drawQualMenuItem,
            this.drawMainMenuItem,
            this.drawConsolationMenuItem,
            this.draw2ndStageMenuItem,
            this.drawsHistoryMenuItem});
            // 
            // printNetsMenuItem
            // 
            this.printNetsMenuItem.Name = "printNetsMenuItem";
            this.printNetsMenuItem.Text = "Сітки";
            this.printNetsMenuItem.Click += new System.EventHandler(this.PrintNetsClick);
            // 
            // printMenu
            // 
            this.printMenu.DropDownItems.Add(this.printNetsMenuItem);
            // 
            // drawsPage
            // 
            this.drawsPage.Controls.Add(this.drawsMatches);
            this.drawsPage.Controls.Add(this.drawsGroups);
            this.drawsPage.Controls.Add(this.drawsPanel);
            this.drawsPanel.ResumeLayout(false);
            this.drawsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.drawsMatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.drawsGroups)).EndInit();
            this.drawsMatchMenu.ResumeLayout(false);
            this.drawsPage.ResumeLayout(false);
        }

        private Panel drawsPanel;
        private Label drawsCategoryLabel;
        private ComboBox drawsCategory;
        private Label drawsDrawLabel;
        private ComboBox drawsDraw;
        private MyDataGridView drawsMatches;
        private MyDataGridView drawsGroups;
        private ContextMenuStrip drawsMatchMenu;
        private ToolStripMenuItem drawsReplaceItem;
        private ToolStripMenuItem drawsReplace1Item;
        private ToolStripMenuItem drawsReplace2Item;
        private ToolStripMenuItem drawQualMenuItem;
        private ToolStripMenuItem drawMainMenuItem;
        private ToolStripMenuItem drawConsolationMenuItem;
        private ToolStripMenuItem draw2ndStageMenuItem;
        private ToolStripMenuItem drawsHistoryMenuItem;
        private ToolStripMenuItem printNetsMenuItem;
    }
}
