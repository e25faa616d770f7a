/*
 * Shows a searchable, read-only grid of players from a bound data source and passes chosen
 * players' BasePass values out. A player leaves by double-click or by Enter in the search box,
 * both through the BasePlayersAdd event, or as a list of strings in a copy drag. The host sets
 * BasePlayersDataSource and then calls BasePlayersRecalcColumns, which reads, relabels and hides
 * columns by name. _isDrag links the mouse-down, mouse-up and cell-leave handlers. MultiSelect is
 * switched between the search handlers and IsDoubleCat so that a search works on one row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
    public partial class BasePlayersControl : UserControl
    {
        /// <summary>
        /// When true the grid stays single-select; PlayerSearchLeave checks it before turning
        /// multi-select back on.
        /// </summary>
        private bool _isDoubleCat;
        /// <summary>
        /// Armed by a left press on a data row and cleared on release or when a drag starts.
        /// </summary>
        private bool _isDrag;

        public bool IsDoubleCat
        {
            set
            {
                _isDoubleCat = value;
                // A double category takes one row at a time, so multi-select is off; setting false
                // turns it back on.
                BasePlayers.MultiSelect = !value;
            }
        }

        public object BasePlayersDataSource
        {
            set { BasePlayers.DataSource = value; }
        }

        public DataGridViewSelectedRowCollection BasePlayersSelectedRows
        {
            get { return BasePlayers.SelectedRows; }
        }

        [Browsable(true)]
        public ContextMenuStrip BasePlayersContextMenuStrip
        {
            set { BasePlayers.ContextMenuStrip = value; }
        }

        public BasePlayersControl()
        {
            InitializeComponent();
        }

        /// @brief Пересчет колонок в БД игроков
        public void BasePlayersRecalcColumns()
        {
            var imgMale = TournamentResources.GetImage("user_male.png");
            var imgFemale = TournamentResources.GetImage("user_female.png");
            var imgGreenBall = TournamentResources.GetImage("Green_Ball_icon.png");
            var imgRedBall = TournamentResources.GetImage("Red_Ball_icon.png");
            /// Вычисляем пол и авторизацию - добавляем изображения в первую колонку
            foreach (DataGridViewRow row in BasePlayers.Rows)
            {
                // Fills the image columns from the bool columns, so each row's IsMale and
                // IsAuthorized cells must hold a bool for the casts to succeed.
                row.Cells["IsMaleImg"].Value = (bool)row.Cells["IsMale"].Value ? imgMale : imgFemale;
                row.Cells["IsAuthorizedImg"].Value = (bool)row.Cells["IsAuthorized"].Value ? imgGreenBall : imgRedBall;
            }
            /// Заголовки в верхней строке
            BasePlayers.Columns["IsMaleImg"].SortMode = DataGridViewColumnSortMode.Automatic;
            BasePlayers.Columns["IsAuthorizedImg"].SortMode = DataGridViewColumnSortMode.Automatic;
            BasePlayers.Columns["IsMaleImg"].HeaderText = Resources.Sex_Name;
            BasePlayers.Columns["IsAuthorizedImg"].HeaderText = "";
            BasePlayers.Columns["BirthDate"].HeaderText = Resources.BirthDate_Name;
            BasePlayers.Columns["Rating"].HeaderText = Resources.Rating_Name;
            BasePlayers.Columns["City"].HeaderText = Resources.City_Name;
            BasePlayers.Columns["LastName"].HeaderText = Resources.Players_LastName;
            BasePlayers.Columns["FirstName"].HeaderText = Resources.Players_FirstName;
            // The raw columns behind the images and the BasePass key are hidden, but BasePass is
            // still read by the drag, double-click and Enter handlers.
            BasePlayers.Columns["BasePass"].Visible = false;
            BasePlayers.Columns["IsMale"].Visible = false;
            BasePlayers.Columns["IsAuthorized"].Visible = false;
            BasePlayers.Columns["Age"].Visible = false;
            BasePlayers.Columns["IsMaleImg"].Width = 50;
            BasePlayers.Columns["IsAuthorizedImg"].Width = 30;
            BasePlayers.Columns["BirthDate"].Width = 80;
            BasePlayers.Columns["Rating"].Width = 30;
            BasePlayers.Columns["City"].Width = 100;
            BasePlayers.Columns["LastName"].Width = 100;
            BasePlayers.Columns["FirstName"].Width = 100;
        }

        /// @brief Обработка клика в результатах
        ///
        /// @param[in] sender
        /// @param[in] e
        void BasePlayersCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left press on a data row can start a drag, since RowIndex is -1 on the header
            // row.
            if (e.RowIndex >= 0 && e.Button == MouseButtons.Left)
            {
                _isDrag = true;
            }
        }

        void BasePlayersCellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            _isDrag = false;
        }

        /// @brief Обработка Drag
        ///
        /// @param[in] sender
        /// @param[in] e
        void BasePlayersCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (_isDrag)
            {
                // The drag loop takes the button release, so CellMouseUp never comes to clear it.
                _isDrag = false;
                // Moving out of the pressed cell with the button held starts the drag; every
                // selected row's BasePass goes into one list, so a multi-row selection is dragged
                // together.
                if (BasePlayers.SelectedRows.Count > 0)
                {
                    var basePassList = new List<string>();
                    foreach (DataGridViewRow row in BasePlayers.SelectedRows)
                    {
                        basePassList.Add(row.Cells["BasePass"].Value.ToString());
                    }
                    BasePlayers.DoDragDrop(basePassList, DragDropEffects.Copy);
                }
            }
        }

        void BasePlayersDragOver(object sender, DragEventArgs e)
        {
            // Shows the copy cursor whenever something is dragged over the grid itself.
            e.Effect = DragDropEffects.Copy;
        }

        public delegate void BasePlayersAddEvent(string basePass);

        [Browsable(true)]
        public event BasePlayersAddEvent BasePlayersAdd;

        /// @brief DoubleClick в БД участников - добавить в турнир
        ///
        /// @param[in] sender
        /// @param[in] e
        void BasePlayersMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks give RowIndex -1 and are ignored; the clicked row's BasePass
            // goes to the BasePlayersAdd subscriber.
            if (e.RowIndex >= 0)
            {
                var basePass = BasePlayers.Rows[e.RowIndex].Cells["BasePass"].Value.ToString();
                BasePlayersAdd.Invoke(basePass);
            }
        }

        /// @brief Поиск по БД участников
        void PlayerSearchEnter(object sender, EventArgs e)
        {
            // Keeps the search on one row so that Enter adds the row the search found.
            BasePlayers.MultiSelect = false;
        }

        /// @brief Поиск по БД участников - Нажали Enter
        void PlayerSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                if (BasePlayers.SelectedRows.Count > 0)
                {
                    // Only the first selected row is added, which under single-select is the row
                    // the search moved to.
                    BasePlayersAdd.Invoke(BasePlayers.SelectedRows[0].Cells["BasePass"].Value.ToString());
                }
                else
                {
                    MessageBox.Show(Resources.AddDoublePlayer_No_Player_selected, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        void PlayerSearchLeave(object sender, EventArgs e)
        {
            // Clearing the text raises PlayerSearchTextChanged, which sets MultiSelect false
            // before finding the empty search string; the check after this line then restores
            // multi-select.
            PlayerSearch.Text = "";
            if (_isDoubleCat == false)
            {
                BasePlayers.MultiSelect = true;
            }
        }

        /// @brief Поиск по БД участников
        void PlayerSearchTextChanged(object sender, EventArgs e)
        {
            BasePlayers.MultiSelect = false;
            try
            {
                var searchString = PlayerSearch.Text;
                // An empty search leaves the current row where it is.
                if (searchString.Length > 0)
                {
                    foreach (DataGridViewRow row in BasePlayers.Rows)
                    {
                        // Last and first names are joined without a space, so LastName "Ab" with
                        // FirstName "Cd" gives "AbCd", which matches "abc" but not "ab c"; the
                        // first matching row in grid order wins.
                        if (GenericMetod.StartsWithIgnoringCase((string)row.Cells["LastName"].Value + (string)row.Cells["FirstName"].Value, searchString) == true)
                        {
                            // Setting the current cell selects its whole row, because the grid
                            // uses full-row selection, and scrolls that row into view.
                            BasePlayers.CurrentCell = row.Cells["LastName"];
                            break;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Any failure during the search is shown in a message box titled with the handler
                // name instead of being passed up.
                GenericMetod.ErrorMessage(error.Message, "PlayerSearchTextChanged");
            }
        }
    }
}
