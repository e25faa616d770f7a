namespace TournamentsPlanner
{
    partial class BasePlayersControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox PlayerSearch;
        private MyDataGridView BasePlayers;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PlayerSearch = new System.Windows.Forms.TextBox();
            this.BasePlayers = new MyDataGridView();
            System.Windows.Forms.Panel panelSearPlayer = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label labelSearch = new System.Windows.Forms.Label();
            System.Windows.Forms.Panel panelBasePlayer = new System.Windows.Forms.Panel();
            panelSearPlayer.SuspendLayout();
            panelBasePlayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BasePlayers)).BeginInit();
            this.SuspendLayout();
            // 
            // panelSearPlayer
            // 
            panelSearPlayer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelSearPlayer.Controls.Add(labelSearch);
            panelSearPlayer.Controls.Add(this.PlayerSearch);
            panelSearPlayer.Dock = System.Windows.Forms.DockStyle.Top;
            panelSearPlayer.Location = new System.Drawing.Point(0, 0);
            panelSearPlayer.Name = "panelSearPlayer";
            panelSearPlayer.Size = new System.Drawing.Size(325, 45);
            panelSearPlayer.TabIndex = 12;
            // 
            // labelSearch
            // 
            labelSearch.AutoSize = true;
            labelSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            labelSearch.Location = new System.Drawing.Point(3, 7);
            labelSearch.Name = "labelSearch";
            labelSearch.Size = new System.Drawing.Size(50, 16);
            labelSearch.TabIndex = 9;
            labelSearch.Text = "Пошук";
            // 
            // PlayerSearch
            // 
            this.PlayerSearch.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PlayerSearch.Location = new System.Drawing.Point(59, 3);
            this.PlayerSearch.Name = "PlayerSearch";
            this.PlayerSearch.Size = new System.Drawing.Size(141, 20);
            this.PlayerSearch.TabIndex = 8;
            this.PlayerSearch.TextChanged += new System.EventHandler(this.PlayerSearchTextChanged);
            this.PlayerSearch.Enter += new System.EventHandler(this.PlayerSearchEnter);
            this.PlayerSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlayerSearchKeyDown);
            this.PlayerSearch.Leave += new System.EventHandler(this.PlayerSearchLeave);
            // 
            // panelBasePlayer
            // 
            panelBasePlayer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelBasePlayer.Controls.Add(this.BasePlayers);
            panelBasePlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            panelBasePlayer.Location = new System.Drawing.Point(0, 45);
            panelBasePlayer.Name = "panelBasePlayer";
            panelBasePlayer.Size = new System.Drawing.Size(325, 225);
            panelBasePlayer.TabIndex = 12;
            // 
            // BasePlayers
            // 
            this.BasePlayers.AllowUserToAddRows = false;
            this.BasePlayers.AllowUserToDeleteRows = false;
            this.BasePlayers.AllowUserToOrderColumns = true;
            this.BasePlayers.AllowUserToResizeRows = false;
            this.BasePlayers.BackgroundColor = System.Drawing.SystemColors.Window;
            this.BasePlayers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.BasePlayers.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.BasePlayers.ColumnHeadersHeight = 46;
            this.BasePlayers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.BasePlayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BasePlayers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.BasePlayers.GridColor = System.Drawing.SystemColors.Control;
            this.BasePlayers.Location = new System.Drawing.Point(0, 0);
            this.BasePlayers.Name = "BasePlayers";
            this.BasePlayers.ReadOnly = true;
            this.BasePlayers.RowHeadersVisible = false;
            this.BasePlayers.RowHeadersWidth = 5;
            this.BasePlayers.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.BasePlayers.RowTemplate.Height = 27;
            this.BasePlayers.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.BasePlayers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.BasePlayers.ShowCellErrors = false;
            this.BasePlayers.ShowEditingIcon = false;
            this.BasePlayers.ShowRowErrors = false;
            this.BasePlayers.Size = new System.Drawing.Size(323, 223);
            this.BasePlayers.TabIndex = 0;
            this.BasePlayers.TabStop = false;
            this.BasePlayers.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BasePlayersMouseDoubleClick);
            this.BasePlayers.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BasePlayersCellMouseDown);
            this.BasePlayers.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.BasePlayersCellMouseLeave);
            this.BasePlayers.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.BasePlayersCellMouseUp);
            this.BasePlayers.DragOver += new System.Windows.Forms.DragEventHandler(this.BasePlayersDragOver);
            // 
            // BasePlayersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(panelBasePlayer);
            this.Controls.Add(panelSearPlayer);
            this.Name = "BasePlayersControl";
            this.Size = new System.Drawing.Size(325, 270);
            panelSearPlayer.ResumeLayout(false);
            panelSearPlayer.PerformLayout();
            panelBasePlayer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BasePlayers)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
