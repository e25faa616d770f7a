/*
 * Two grids let the user pick which group-stage players of one age category go on to the second
 * stage. The constructor fills a table with every player of every group in that category, with
 * points, place and group name, and shows it on the left. Dragging from the left grid and dropping
 * on the right copies the selected rows into a second table with the same columns. OK passes that
 * table to the tournament to set up the second stage. Cancel closes the form without passing it
 * on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using pt;

namespace TournamentsPlanner
{
	public partial class AddPlayersTo2NdStage : Form
	{
		private readonly int _ageCategory;

		private readonly DataTable _dt2NdStage;

		private DataTable _dtG;

		private MyDataGridView Players2ndStage;

		private MyDataGridView PlayersGroup;
		private Panel panel1;
		private SplitContainer splitContainer1;
		private Button Ok;
		private Button cancel;
		#region Main

		public AddPlayersTo2NdStage(int ageCategory)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			_ageCategory = ageCategory;

			InitializeComponent();
			InitGroupPlayers();
			_dt2NdStage = new DataTable();
			// The columns match _dtG in the same order, because InitPlayers2NdStage copies cells
			// by index 0 to 3.
			_dt2NdStage.Columns.Add("Гравець", typeof(PlayerExt));
			_dt2NdStage.Columns.Add("Очки", typeof(int));
			_dt2NdStage.Columns.Add("Місце в групі", typeof(int));
			_dt2NdStage.Columns.Add("Група", typeof(string));
		}

		private void InitGroupPlayers()
		{
			var groupsNum = Singleton.Instance.Tournament.GetGroupsNum(_ageCategory);
			_dtG = new DataTable();
			_dtG.Columns.Add("Гравець", typeof(PlayerExt));
			_dtG.Columns.Add("Очки", typeof(int));
			_dtG.Columns.Add("Місце в групі", typeof(int));
			_dtG.Columns.Add("Група", typeof(string));
			// One array serves for every row, because Rows.Add copies its values into a new
			// DataRow.
			var row = new object[4];
			for (var i = 0; i < groupsNum; i++)
			{
				var gr = Singleton.Instance.Tournament.GetGroup(_ageCategory, i);
				var count = gr.NumPlayers;
				for (var j = 0; j < count; j++)
				{
					var pass = gr.GetBasePass(j);
					var pl = Singleton.Instance.Tournament.GetPlayerByPass(_ageCategory, pass);
					row[0] = pl;
					// Index j is the player's position inside the group, used for the pass as well
					// as for the points and place.
					row[1] = gr.GetPointPlace(j).Point;
					row[2] = gr.GetPointPlace(j).Place;
					row[3] = gr.ToString();
					_dtG.Rows.Add(row);
				}
			}
			PlayersGroup.DataSource = new DataView(_dtG);
		}

		private void InitPlayers2NdStage()
		{
			for (var i = 0; i < PlayersGroup.SelectedRows.Count; i++)
			{
				var newRow = new object[4];
				newRow[0] = PlayersGroup.SelectedRows[i].Cells[0].Value;
				foreach (DataRow rowPlayer in _dt2NdStage.Rows)
					if (rowPlayer.ItemArray[0] == newRow[0])
					{
						GenericMetod.ErrorMessage("Гравець " + newRow[0] + " вже внесений в список 2-го етапу", "InitPlayers2NdStage");
						return;
					}
				newRow[1] = PlayersGroup.SelectedRows[i].Cells[1].Value;
				newRow[2] = PlayersGroup.SelectedRows[i].Cells[2].Value;
				newRow[3] = PlayersGroup.SelectedRows[i].Cells[3].Value;
				_dt2NdStage.Rows.Add(newRow);
			}
			Players2ndStage.DataSource = new DataView(_dt2NdStage);
		}
		#endregion

		#region DragAndDrops

		private void PlayersGroupDragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		private void Players2NdStageDragDrop(object sender, DragEventArgs e)
		{
			if (PlayersGroup.SelectedRows.Count > 0)
				InitPlayers2NdStage();
		}

		private void Players2NdStageDragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		private void PlayersGroupCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A drag starts only on a single left click on a data row, since RowIndex is -1 on the
			// header.
			if (e.Button == MouseButtons.Left && e.Clicks == 1 && e.RowIndex >= 0)
				try
				{
					// The payload 0 is never read; the drop handler works from the grid's current
					// selection instead.
					PlayersGroup.DoDragDrop(0, DragDropEffects.Copy);
				}
				catch (Exception ex)
				{
					GenericMetod.ErrorMessage(ex.Message, "PlayersGroupCellMouseDown");
				}
		}
		private void OkClick(object sender, EventArgs e)
		{
			try
			{
				// If Init2ndStage throws, the message is shown and the form stays open with its
				// list unchanged.
				Singleton.Instance.Tournament.Init2ndStage(_ageCategory, _dt2NdStage);
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				GenericMetod.ErrorMessage(ex.Message, "OkClick");
			}
		}
		#endregion
	}
}
