using System.Windows.Forms;

namespace TournamentsPlanner
{
    public partial class MainForm
    {
        /// <summary>
        /// Вкладка "Розклад": сторінки днів, матчі поза розкладом, судді, очищення розкладу;
        /// меню "Друк" - "Розклад".
        /// </summary>
        partial void InitializeTimeTableTab()
        {
            this.timeTableDays = new System.Windows.Forms.TabControl();
            this.timeTableSidePanel = new System.Windows.Forms.Panel();
            this.unplacedMatches = new TournamentsPlanner.MyDataGridView();
            this.matchCategoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.matchTeam1Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.matchTeam2Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timeTableReferees = new TournamentsPlanner.MyDataGridView();
            this.refereeNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clearTimeTableButton = new System.Windows.Forms.Button();
            this.printTimeTableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeTablePrintDocument = new System.Drawing.Printing.PrintDocument();
            ((System.ComponentModel.ISupportInitialize)(this.unplacedMatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTableReferees)).BeginInit();
            this.timeTableSidePanel.SuspendLayout();
            this.timeTablePage.SuspendLayout();
            // 
            // timeTableDays
            // 
            this.timeTableDays.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeTableDays.Name = "timeTableDays";
            this.timeTableDays.TabIndex = 0;
            // 
            // timeTableSidePanel
            // 
            this.timeTableSidePanel.Controls.Add(this.unplacedMatches);
            this.timeTableSidePanel.Controls.Add(this.timeTableReferees);
            this.timeTableSidePanel.Controls.Add(this.clearTimeTableButton);
            this.timeTableSidePanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.timeTableSidePanel.Name = "timeTableSidePanel";
            this.timeTableSidePanel.Width = 340;
            this.timeTableSidePanel.TabIndex = 1;
            // 
            // unplacedMatches
            // 
            this.unplacedMatches.AllowUserToAddRows = false;
            this.unplacedMatches.AllowUserToDeleteRows = false;
            this.unplacedMatches.AllowUserToResizeRows = false;
            this.unplacedMatches.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.unplacedMatches.BackgroundColor = System.Drawing.SystemColors.Control;
            this.unplacedMatches.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.matchCategoryColumn,
            this.matchTeam1Column,
            this.matchTeam2Column});
            this.unplacedMatches.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unplacedMatches.MultiSelect = false;
            this.unplacedMatches.Name = "unplacedMatches";
            this.unplacedMatches.ReadOnly = true;
            this.unplacedMatches.RowHeadersVisible = false;
            this.unplacedMatches.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.unplacedMatches.TabIndex = 0;
            this.unplacedMatches.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.UnplacedMatchesCellMouseDown);
            // 
            // matchCategoryColumn
            // 
            this.matchCategoryColumn.HeaderText = "Категорія";
            this.matchCategoryColumn.Name = "matchCategoryColumn";
            this.matchCategoryColumn.FillWeight = 60;
            // 
            // matchTeam1Column
            // 
            this.matchTeam1Column.HeaderText = "Учасник 1";
            this.matchTeam1Column.Name = "matchTeam1Column";
            // 
            // matchTeam2Column
            // 
            this.matchTeam2Column.HeaderText = "Учасник 2";
            this.matchTeam2Column.Name = "matchTeam2Column";
            // 
            // timeTableReferees
            // 
            this.timeTableReferees.AllowUserToAddRows = false;
            this.timeTableReferees.AllowUserToDeleteRows = false;
            this.timeTableReferees.AllowUserToResizeRows = false;
            this.timeTableReferees.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.timeTableReferees.BackgroundColor = System.Drawing.SystemColors.Control;
            this.timeTableReferees.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.refereeNameColumn});
            this.timeTableReferees.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.timeTableReferees.Height = 200;
            this.timeTableReferees.MultiSelect = false;
            this.timeTableReferees.Name = "timeTableReferees";
            this.timeTableReferees.ReadOnly = true;
            this.timeTableReferees.RowHeadersVisible = false;
            this.timeTableReferees.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.timeTableReferees.TabIndex = 1;
            this.timeTableReferees.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.TimeTableRefereesCellMouseDown);
            // 
            // refereeNameColumn
            // 
            this.refereeNameColumn.HeaderText = "Судді";
            this.refereeNameColumn.Name = "refereeNameColumn";
            // 
            // clearTimeTableButton
            // 
            this.clearTimeTableButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.clearTimeTableButton.Name = "clearTimeTableButton";
            this.clearTimeTableButton.TabIndex = 2;
            this.clearTimeTableButton.Text = "Очистити розклад";
            this.clearTimeTableButton.UseVisualStyleBackColor = true;
            this.clearTimeTableButton.Click += new System.EventHandler(this.ClearTimeTableClick);
            // 
            // printTimeTableMenuItem
            // 
            this.printTimeTableMenuItem.Name = "printTimeTableMenuItem";
            this.printTimeTableMenuItem.Text = "Розклад";
            this.printTimeTableMenuItem.Click += new System.EventHandler(this.PrintTimeTableClick);
            this.printMenu.DropDownItems.Add(this.printTimeTableMenuItem);
            // 
            // timeTablePage
            // 
            this.timeTablePage.Controls.Add(this.timeTableDays);
            this.timeTablePage.Controls.Add(this.timeTableSidePanel);
            ((System.ComponentModel.ISupportInitialize)(this.unplacedMatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTableReferees)).EndInit();
            this.timeTableSidePanel.ResumeLayout(false);
            this.timeTablePage.ResumeLayout(false);
        }

        private TabControl timeTableDays;
        private Panel timeTableSidePanel;
        private MyDataGridView unplacedMatches;
        private DataGridViewTextBoxColumn matchCategoryColumn;
        private DataGridViewTextBoxColumn matchTeam1Column;
        private DataGridViewTextBoxColumn matchTeam2Column;
        private MyDataGridView timeTableReferees;
        private DataGridViewTextBoxColumn refereeNameColumn;
        private Button clearTimeTableButton;
        private ToolStripMenuItem printTimeTableMenuItem;
        private System.Drawing.Printing.PrintDocument timeTablePrintDocument;
    }
}
