/*
 * Shows the waiting-list players of an age category so one can be picked to replace a given pass
 * in one match. The constructor turns the searched pass into display text for the title, builds a
 * table from the tournament's players, reorders and trims its columns, filters it to the waiting
 * list, adds an "X" row when the match is not 0, and binds and labels the grid. OkClick reads the
 * chosen row's BasePass, asks for confirmation, and calls ReplacePlayer. Choosing "X" also calls
 * DelMatchFromTimeGrid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
	public partial class ReplacePlayerInNets : Form
	{
		private MyDataGridView LLPlayers;
		/// <summary>
		/// _ageCategory is used for pass lookups in both the constructor and OkClick. _match is
		/// passed to ReplacePlayer and DelMatchFromTimeGrid.
		/// </summary>
		private readonly int _ageCategory, _match;
		/// <summary>
		/// The pass being replaced. It may be "X" or "LL" as well as a real player pass.
		/// </summary>
		private string _searchPass;
		/// <summary>
		/// Display text for the replaced player, used in the title and in the confirmation message.
		/// </summary>
		private string _searchFio;

		/// <summary>
		/// Lists the waiting-list players of an age category so one can replace the player with
		/// pass searchPass in the given match; isDoubleCat switches the grid to pair columns.
		/// </summary>
		public ReplacePlayerInNets(int ageCategory, int match, string searchPass, bool isDoubleCat)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			_ageCategory = ageCategory;

			this._searchPass = searchPass;
			// "X" and "LL" are not player passes, so they are shown as they are instead of being
			// looked up.
			if (this._searchPass == "X")
				_searchFio = "X";
			else if (this._searchPass == "LL")
				_searchFio = "LL";
			else
			{
				// This lookup is outside the try below, so an exception here leaves the
				// constructor instead of showing a message.
				var player = Singleton.Instance.Tournament.GetPlayerByPass(_ageCategory, this._searchPass);
				_searchFio = player.ToString();
			}
			Text = Resources.ReplacePlayerInNets_ReplacePlayerInNets_Заміна_гравця_ + _searchFio;

			_match = match;
			// With a negative age category the grid is left unbound.
			if (ageCategory >= 0)
				try
				{
					var dt = GenericMetod.ToDataTable<PlayerExt>(Singleton.Instance.Tournament.GetPlayersFromTournament(ageCategory));

					// Each SetOrdinal shifts the columns between the old and new position. Running
					// these calls in ascending order leaves LastName through City at positions 1
					// to 8.
					dt.Columns["LastName"].SetOrdinal(1);
					dt.Columns["FirstName"].SetOrdinal(2);
					dt.Columns["BirthDate"].SetOrdinal(3);
					dt.Columns["Rating"].SetOrdinal(4);
					dt.Columns["Signed"].SetOrdinal(5);
					dt.Columns["DrawStatus"].SetOrdinal(6);
					dt.Columns["SeedNumber"].SetOrdinal(7);
					dt.Columns["City"].SetOrdinal(8);
					// These columns are removed after the reordering, so later Columns lookups
					// must not name them.
					dt.Columns.Remove("Age");
					dt.Columns.Remove("AgeCategoryId");

					// Only waiting-list players are offered.
					var dv = new DataView(dt)
					{ RowFilter = "List=" + (int)Lists.Waiting };
					if (match != 0) // не финал
					{
						// Offers "X" as a replacement, but never for match 0.
						DataRowView newRow = dv.AddNew();
						// Only these two cells are set. BasePass "X" is the value OkClick reads
						// back from the selected row.
						newRow["BasePass"] = "X";
						newRow["LastName"] = "X";
					}

					// Mono binds again when the grid's handle is created, which would drop the column
					// setup below, so the handle is made first.
					_ = LLPlayers.Handle;
					// Captions, visibility and widths need the columns that binding generates, so
					// they are set after this line.
					LLPlayers.DataSource = dv;
					// Any name missing from the bound columns throws here, and the catch then
					// skips the rest of the setup.
					LLPlayers.Columns["LastName"].HeaderText = Resources.Players_LastName;
					LLPlayers.Columns["FirstName"].HeaderText = Resources.Players_FirstName;
					LLPlayers.Columns["City"].HeaderText = Resources.City_Name;
					LLPlayers.Columns["BirthDate"].HeaderText = Resources.BirthDate_Name;
					LLPlayers.Columns["Sex"].HeaderText = Resources.Sex_Name;
					LLPlayers.Columns["Rating"].HeaderText = Resources.Rating_Name;
					LLPlayers.Columns["DrawStatus"].HeaderText = Resources.DrawStatus_Name;
					LLPlayers.Columns["Signed"].HeaderText = Resources.Signed_Name;
					LLPlayers.Columns["SeedNumber"].HeaderText = Resources.SeedNumber_Name;
					LLPlayers.Columns["BasePass"].Visible = false;
					LLPlayers.Columns["List"].Visible = false;
					LLPlayers.Columns["IsMale"].Visible = false;
					LLPlayers.Columns["IsAuthorized"].Visible = false;
					LLPlayers.Columns["Rating"].Width = 30;
					LLPlayers.Columns["Signed"].Width = 30;
					LLPlayers.Columns["DrawStatus"].Width = 40;
					LLPlayers.Columns["SeedNumber"].Width = 30;
					LLPlayers.Columns["BirthDate"].Width = 65;
					LLPlayers.Columns["Sex"].Width = 60;
					LLPlayers.Columns["City"].Width = 100;
					LLPlayers.Columns["LastName"].Width = 100;
					LLPlayers.Columns["FirstName"].Width = 100;

					// Pair categories hide birth date and city, relabel the two name columns and
					// show Priority. Singles hide Priority.
					if (isDoubleCat)
					{
						LLPlayers.Columns["BirthDate"].Visible = false;
						LLPlayers.Columns["LastName"].HeaderText = Resources.MainForm_TournamentPlayers_FIO_1;
						LLPlayers.Columns["FirstName"].HeaderText = Resources.MainForm_TournamentPlayers_FIO_2;
						LLPlayers.Columns["City"].Visible = false;
						LLPlayers.Columns["Priority"].HeaderText = Resources.MainForm_TournamentPlayers_Priority;
						LLPlayers.Columns["Priority"].Visible = true;
						LLPlayers.Columns["Priority"].Width = 40;
					}
					else
						LLPlayers.Columns["Priority"].Visible = false;
				}
				catch (Exception ex)
				{
					// A failure only shows a message, and the form still opens.
					GenericMetod.ErrorMessage(ex.Message, "ReplacePlayerInNets");
				}
		}

		/// <summary>
		/// Sealed so the constructor's assignment to Text cannot reach an override in a derived
		/// class.
		/// </summary>
		public override sealed string Text
		{
			// Forwards to the base property unchanged.
			get { return base.Text; }
			set { base.Text = value; }
		}

		private void OkClick(object sender, EventArgs e)
		{
			try
			{
				// With no row selected the click does nothing and the dialog stays open.
				if (LLPlayers.SelectedRows.Count > 0)
				{
					// MultiSelect is off, so the first selected row is the only one.
					string newPass = LLPlayers.SelectedRows[0].Cells["BasePass"].Value.ToString();

					// "X" is not looked up as a player.
					string newFio = newPass == "X" ? "X" : Singleton.Instance.Tournament.GetPlayerByPass(_ageCategory, newPass).ToString();

					// Only Yes applies the change. No and Cancel keep the dialog open.
					if (MessageBox.Show(string.Format(Resources.AddLLToGrid_Change_Player, _searchFio, newFio), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// newPass may be "X" as well as a waiting-list player's pass.
						Singleton.Instance.Tournament.ReplacePlayer(_ageCategory, _match, _searchPass, newPass);
						if (newPass == "X")
						{
							// Choosing "X" also takes the match off the time grid, after the
							// replacement is made.
							Singleton.Instance.Tournament.DelMatchFromTimeGrid(_match);
						}
						// OK is set before Close so the caller can tell a finished replacement
						// from Cancel.
						DialogResult = DialogResult.OK;
						Close();
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception shows a message and keeps the dialog open. If ReplacePlayer
				// succeeded and DelMatchFromTimeGrid then failed, the replacement stays in place.
				GenericMetod.ErrorMessage(ex.Message, "OkClick");
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on explicit disposal, and the base form is released
			// in both cases.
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

            this.LLPlayers = new MyDataGridView();
            System.Windows.Forms.Button Ok;
            System.Windows.Forms.Button cancel;

            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Ok = new System.Windows.Forms.Button();
            cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LLPlayers)).BeginInit();
            this.SuspendLayout();
            // 
            // cancel
            // 
            cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(246, 254);
            cancel.Name = "cancel";
            cancel.Size = new System.Drawing.Size(75, 23);
            cancel.TabIndex = 7;
            cancel.Text = "Скасувати";
            cancel.UseVisualStyleBackColor = true;
            // 
            // Ok
            // 
            Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            Ok.Location = new System.Drawing.Point(165, 254);
            Ok.Name = "Ok";
            Ok.Size = new System.Drawing.Size(75, 23);
            Ok.TabIndex = 6;
            Ok.Text = "Прийняти";
            Ok.UseVisualStyleBackColor = true;
            Ok.Click += new System.EventHandler(this.OkClick);
            // 
            // LLPlayers
            // 
            this.LLPlayers.AllowUserToAddRows = false;
            this.LLPlayers.AllowUserToDeleteRows = false;
            this.LLPlayers.AllowUserToOrderColumns = true;
            this.LLPlayers.AllowUserToResizeRows = false;
            this.LLPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LLPlayers.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LLPlayers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.LLPlayers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.LLPlayers.DefaultCellStyle = dataGridViewCellStyle2;
            this.LLPlayers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.LLPlayers.Location = new System.Drawing.Point(12, 12);
            this.LLPlayers.MultiSelect = false;
            this.LLPlayers.Name = "LLPlayers";
            this.LLPlayers.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LLPlayers.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.LLPlayers.RowHeadersWidth = 5;
            this.LLPlayers.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.LLPlayers.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LLPlayers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LLPlayers.Size = new System.Drawing.Size(485, 236);
            this.LLPlayers.TabIndex = 8;
            // 
            // ReplacePlayerInNets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 289);
            this.Controls.Add(this.LLPlayers);
            this.Controls.Add(cancel);
            this.Controls.Add(Ok);
            this.MinimizeBox = false;
            this.Name = "ReplacePlayerInNets";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "AddLLToGrid";
            ((System.ComponentModel.ISupportInitialize)(this.LLPlayers)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
