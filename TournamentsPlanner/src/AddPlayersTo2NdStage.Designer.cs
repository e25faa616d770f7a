using System;
using System.Windows.Forms;

namespace TournamentsPlanner
{
	public partial class AddPlayersTo2NdStage : Form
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
            this.Players2ndStage = new MyDataGridView();
            this.PlayersGroup = new MyDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.Ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Players2ndStage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlayersGroup)).BeginInit();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Players2ndStage
            // 
            this.Players2ndStage.AllowDrop = true;
            this.Players2ndStage.AllowUserToAddRows = false;
            this.Players2ndStage.AllowUserToResizeRows = false;
            this.Players2ndStage.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.Players2ndStage.BackgroundColor = System.Drawing.SystemColors.Control;
            this.Players2ndStage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Players2ndStage.Location = new System.Drawing.Point(0, 0);
            this.Players2ndStage.Name = "Players2ndStage";
            this.Players2ndStage.ReadOnly = true;
            this.Players2ndStage.RowHeadersWidth = 4;
            this.Players2ndStage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Players2ndStage.Size = new System.Drawing.Size(529, 339);
            this.Players2ndStage.TabIndex = 0;
            this.Players2ndStage.DragDrop += new System.Windows.Forms.DragEventHandler(this.Players2NdStageDragDrop);
            this.Players2ndStage.DragEnter += new System.Windows.Forms.DragEventHandler(this.Players2NdStageDragEnter);
            // 
            // PlayersGroup
            // 
            this.PlayersGroup.AllowUserToAddRows = false;
            this.PlayersGroup.AllowUserToDeleteRows = false;
            this.PlayersGroup.AllowUserToResizeRows = false;
            this.PlayersGroup.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.PlayersGroup.BackgroundColor = System.Drawing.SystemColors.Control;
            this.PlayersGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlayersGroup.Location = new System.Drawing.Point(0, 0);
            this.PlayersGroup.Name = "PlayersGroup";
            this.PlayersGroup.ReadOnly = true;
            this.PlayersGroup.RowHeadersWidth = 4;
            this.PlayersGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.PlayersGroup.Size = new System.Drawing.Size(330, 339);
            this.PlayersGroup.TabIndex = 1;
            this.PlayersGroup.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.PlayersGroupCellMouseDown);
            this.PlayersGroup.DragOver += new System.Windows.Forms.DragEventHandler(this.PlayersGroupDragOver);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(871, 343);
            this.panel1.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.PlayersGroup);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.Players2ndStage);
            this.splitContainer1.Size = new System.Drawing.Size(871, 343);
            this.splitContainer1.SplitterDistance = 334;
            this.splitContainer1.TabIndex = 0;
            // 
            // Ok
            // 
            this.Ok.Location = new System.Drawing.Point(725, 359);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(75, 23);
            this.Ok.TabIndex = 3;
            this.Ok.Text = "Прийняти";
            this.Ok.UseVisualStyleBackColor = true;
            this.Ok.Click += new System.EventHandler(this.OkClick);
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(806, 359);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 4;
            this.cancel.Text = "Скасувати";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // AddPlayersTo2NdStage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(891, 391);
            this.ControlBox = false;
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.Ok);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.MaximumSize = new System.Drawing.Size(907, 429);
            this.MinimumSize = new System.Drawing.Size(907, 429);
            this.Name = "AddPlayersTo2NdStage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Вибір гравців для 2 етапу змагань";
            ((System.ComponentModel.ISupportInitialize)(this.Players2ndStage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PlayersGroup)).EndInit();
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
