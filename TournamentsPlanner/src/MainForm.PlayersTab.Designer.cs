using System.Windows.Forms;

namespace TournamentsPlanner
{
    public partial class MainForm
    {
        /// <summary>
        /// Вкладка "Гравці": зліва база гравців, справа категорія, список та його заявки;
        /// пункти меню "Гравці" та "Друк" - "Список гравців".
        /// </summary>
        partial void InitializePlayersTab()
        {
            this.playersSplit = new System.Windows.Forms.SplitContainer();
            this.basePlayersControl = new TournamentsPlanner.BasePlayersControl();
            this.entriesGrid = new TournamentsPlanner.MyDataGridView();
            this.entriesTopPanel = new System.Windows.Forms.Panel();
            this.categoryLabel = new System.Windows.Forms.Label();
            this.categoryChoice = new System.Windows.Forms.ComboBox();
            this.listLabel = new System.Windows.Forms.Label();
            this.listChoice = new System.Windows.Forms.ComboBox();
            this.seedsLabel = new System.Windows.Forms.Label();
            this.seedsCount = new MyNumericUpDown();
            this.entriesMenu = new System.Windows.Forms.ContextMenuStrip();
            this.moveToListItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToListItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signInItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signOutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seedingItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadBaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFromTournamentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newPlayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printListMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogBase = new System.Windows.Forms.OpenFileDialog();
            this.listPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.listPrintPreview = new System.Windows.Forms.PrintPreviewDialog();
            this.playersSplit.Panel1.SuspendLayout();
            this.playersSplit.Panel2.SuspendLayout();
            this.playersSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.entriesGrid)).BeginInit();
            this.entriesTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seedsCount)).BeginInit();
            this.entriesMenu.SuspendLayout();
            this.playersPage.SuspendLayout();
            // 
            // playersSplit
            // 
            this.playersSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.playersSplit.Location = new System.Drawing.Point(0, 0);
            this.playersSplit.Name = "playersSplit";
            this.playersSplit.Panel1.Controls.Add(this.basePlayersControl);
            this.playersSplit.Panel2.Controls.Add(this.entriesGrid);
            this.playersSplit.Panel2.Controls.Add(this.entriesTopPanel);
            this.playersSplit.Size = new System.Drawing.Size(992, 650);
            this.playersSplit.SplitterDistance = 430;
            this.playersSplit.TabIndex = 0;
            // 
            // basePlayersControl
            // 
            this.basePlayersControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basePlayersControl.Location = new System.Drawing.Point(0, 0);
            this.basePlayersControl.Name = "basePlayersControl";
            this.basePlayersControl.Size = new System.Drawing.Size(430, 650);
            this.basePlayersControl.TabIndex = 0;
            this.basePlayersControl.BasePlayersAdd += new TournamentsPlanner.BasePlayersControl.BasePlayersAddEvent(this.BasePlayersAdd);
            // 
            // entriesGrid
            // 
            this.entriesGrid.AllowDrop = true;
            this.entriesGrid.AllowUserToAddRows = false;
            this.entriesGrid.AllowUserToDeleteRows = false;
            this.entriesGrid.AllowUserToResizeRows = false;
            this.entriesGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.entriesGrid.ContextMenuStrip = this.entriesMenu;
            this.entriesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.entriesGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.entriesGrid.Location = new System.Drawing.Point(0, 32);
            this.entriesGrid.Name = "entriesGrid";
            this.entriesGrid.ReadOnly = true;
            this.entriesGrid.RowHeadersWidth = 5;
            this.entriesGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.entriesGrid.Size = new System.Drawing.Size(558, 618);
            this.entriesGrid.TabIndex = 1;
            this.entriesGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.EntriesGridDragDrop);
            this.entriesGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.EntriesGridDragEnter);
            // 
            // entriesTopPanel
            // 
            this.entriesTopPanel.Controls.Add(this.categoryLabel);
            this.entriesTopPanel.Controls.Add(this.categoryChoice);
            this.entriesTopPanel.Controls.Add(this.listLabel);
            this.entriesTopPanel.Controls.Add(this.listChoice);
            this.entriesTopPanel.Controls.Add(this.seedsLabel);
            this.entriesTopPanel.Controls.Add(this.seedsCount);
            this.entriesTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.entriesTopPanel.Location = new System.Drawing.Point(0, 0);
            this.entriesTopPanel.Name = "entriesTopPanel";
            this.entriesTopPanel.Size = new System.Drawing.Size(558, 32);
            this.entriesTopPanel.TabIndex = 0;
            // 
            // categoryLabel
            // 
            this.categoryLabel.AutoSize = true;
            this.categoryLabel.Location = new System.Drawing.Point(3, 9);
            this.categoryLabel.Name = "categoryLabel";
            this.categoryLabel.Text = "Категорія";
            // 
            // categoryChoice
            // 
            this.categoryChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryChoice.Location = new System.Drawing.Point(70, 5);
            this.categoryChoice.Name = "categoryChoice";
            this.categoryChoice.Size = new System.Drawing.Size(90, 21);
            this.categoryChoice.TabIndex = 0;
            this.categoryChoice.SelectedIndexChanged += new System.EventHandler(this.CategoryChoiceChanged);
            // 
            // listLabel
            // 
            this.listLabel.AutoSize = true;
            this.listLabel.Location = new System.Drawing.Point(175, 9);
            this.listLabel.Name = "listLabel";
            this.listLabel.Text = "Список";
            // 
            // listChoice
            // 
            this.listChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listChoice.Items.AddRange(EntryLists);
            this.listChoice.Location = new System.Drawing.Point(230, 5);
            this.listChoice.Name = "listChoice";
            this.listChoice.Size = new System.Drawing.Size(150, 21);
            this.listChoice.TabIndex = 1;
            this.listChoice.SelectedIndex = 0;
            this.listChoice.SelectedIndexChanged += new System.EventHandler(this.ListChoiceChanged);
            // 
            // seedsLabel
            // 
            this.seedsLabel.AutoSize = true;
            this.seedsLabel.Location = new System.Drawing.Point(395, 9);
            this.seedsLabel.Name = "seedsLabel";
            this.seedsLabel.Text = "Сіяних";
            // 
            // seedsCount
            // 
            this.seedsCount.Location = new System.Drawing.Point(450, 5);
            this.seedsCount.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
            this.seedsCount.Name = "seedsCount";
            this.seedsCount.Size = new System.Drawing.Size(50, 20);
            this.seedsCount.TabIndex = 2;
            // 
            // entriesMenu
            // 
            this.entriesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveToListItem,
            this.copyToListItem,
            this.signInItem,
            this.signOutItem,
            this.statusItem,
            this.deleteItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.seedingItem});
            this.entriesMenu.Name = "entriesMenu";
            // 
            // moveToListItem
            // 
            this.moveToListItem.Name = "moveToListItem";
            this.moveToListItem.Text = "Перемістити до списку";
            // 
            // copyToListItem
            // 
            this.copyToListItem.Name = "copyToListItem";
            this.copyToListItem.Text = "Копіювати до списку";
            // 
            // signInItem
            // 
            this.signInItem.Name = "signInItem";
            this.signInItem.Text = "Зареєструвати";
            this.signInItem.Click += new System.EventHandler(this.SignInClick);
            // 
            // signOutItem
            // 
            this.signOutItem.Name = "signOutItem";
            this.signOutItem.Text = "Скасувати реєстрацію";
            this.signOutItem.Click += new System.EventHandler(this.SignOutClick);
            // 
            // statusItem
            // 
            this.statusItem.Name = "statusItem";
            this.statusItem.Text = "Змінити статус";
            // 
            // deleteItem
            // 
            this.deleteItem.Name = "deleteItem";
            this.deleteItem.Text = "Видалити зі списку";
            this.deleteItem.Click += new System.EventHandler(this.DeleteClick);
            // 
            // seedingItem
            // 
            this.seedingItem.Name = "seedingItem";
            this.seedingItem.Text = "Провести посів";
            this.seedingItem.Click += new System.EventHandler(this.SeedingClick);
            // 
            // loadBaseMenuItem
            // 
            this.loadBaseMenuItem.Name = "loadBaseMenuItem";
            this.loadBaseMenuItem.Text = "Завантажити базу гравців...";
            this.loadBaseMenuItem.Click += new System.EventHandler(this.LoadBaseClick);
            // 
            // loadFromTournamentMenuItem
            // 
            this.loadFromTournamentMenuItem.Name = "loadFromTournamentMenuItem";
            this.loadFromTournamentMenuItem.Text = "Завантажити гравців з іншого турніру...";
            this.loadFromTournamentMenuItem.Click += new System.EventHandler(this.LoadFromTournamentClick);
            // 
            // newPlayerMenuItem
            // 
            this.newPlayerMenuItem.Name = "newPlayerMenuItem";
            this.newPlayerMenuItem.Text = "Новий гравець...";
            this.newPlayerMenuItem.Click += new System.EventHandler(this.NewPlayerClick);
            // 
            // playersMenu
            // 
            this.playersMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadBaseMenuItem,
            this.loadFromTournamentMenuItem,
            this.newPlayerMenuItem});
            // 
            // printListMenuItem
            // 
            this.printListMenuItem.Name = "printListMenuItem";
            this.printListMenuItem.Text = "Список гравців";
            this.printListMenuItem.Click += new System.EventHandler(this.PrintListClick);
            // 
            // printMenu
            // 
            this.printMenu.DropDownItems.Add(this.printListMenuItem);
            // 
            // openFileDialogBase
            // 
            this.openFileDialogBase.Filter = "База гравців (*.txt)|*.txt|Усі файли (*.*)|*.*";
            this.openFileDialogBase.Title = "База гравців";
            // 
            // listPrintDocument
            // 
            this.listPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.ListPrintPage);
            // 
            // listPrintPreview
            // 
            this.listPrintPreview.Name = "listPrintPreview";
            this.listPrintPreview.Text = "Список гравців";
            this.listPrintPreview.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            // 
            // playersPage
            // 
            this.playersPage.Controls.Add(this.playersSplit);
            this.playersPage.VisibleChanged += new System.EventHandler(this.PlayersPageVisibleChanged);
            this.playersSplit.Panel1.ResumeLayout(false);
            this.playersSplit.Panel2.ResumeLayout(false);
            this.playersSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.entriesGrid)).EndInit();
            this.entriesTopPanel.ResumeLayout(false);
            this.entriesTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seedsCount)).EndInit();
            this.entriesMenu.ResumeLayout(false);
            this.playersPage.ResumeLayout(false);
            FillEntriesMenu();
        }

        private SplitContainer playersSplit;
        private BasePlayersControl basePlayersControl;
        private MyDataGridView entriesGrid;
        private Panel entriesTopPanel;
        private Label categoryLabel;
        private ComboBox categoryChoice;
        private Label listLabel;
        private ComboBox listChoice;
        private Label seedsLabel;
        private NumericUpDown seedsCount;
        private ContextMenuStrip entriesMenu;
        private ToolStripMenuItem moveToListItem;
        private ToolStripMenuItem copyToListItem;
        private ToolStripMenuItem signInItem;
        private ToolStripMenuItem signOutItem;
        private ToolStripMenuItem statusItem;
        private ToolStripMenuItem deleteItem;
        private ToolStripMenuItem seedingItem;
        private ToolStripMenuItem loadBaseMenuItem;
        private ToolStripMenuItem loadFromTournamentMenuItem;
        private ToolStripMenuItem newPlayerMenuItem;
        private ToolStripMenuItem printListMenuItem;
        private OpenFileDialog openFileDialogBase;
        private System.Drawing.Printing.PrintDocument listPrintDocument;
        private PrintPreviewDialog listPrintPreview;
    }
}
