/*
 * A double-buffered DataGridView whose sort sends any column with "Img" in its name to the column
 * of the same name without "Img", reversing a repeated direction and setting the sort glyph on the
 * clicked column.
 */
using System.Windows.Forms;

namespace TournamentsPlanner
{
    public class MyDataGridView : DataGridView
    {
        public MyDataGridView()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Сортування по колонкам з ImgText
        /// </summary>
        /// <param name="dataGridViewColumn"> Колонка, по яку сортуємо </param>
        /// <param name="direction"> напрям </param>
        public override void Sort(DataGridViewColumn dataGridViewColumn, System.ComponentModel.ListSortDirection direction)
        {
            if (dataGridViewColumn.Name.Contains("Img"))
            {
                // A request in the direction the glyph already shows is reversed, so repeated
                // clicks toggle; for example, glyph Ascending with an Ascending request sorts
                // Descending.
                if (dataGridViewColumn.HeaderCell.SortGlyphDirection == SortOrder.Ascending
                    && direction == System.ComponentModel.ListSortDirection.Ascending)
                {
                    direction = System.ComponentModel.ListSortDirection.Descending;
                }
                else if (dataGridViewColumn.HeaderCell.SortGlyphDirection == SortOrder.Descending
                 && direction == System.ComponentModel.ListSortDirection.Descending)
                {
                    direction = System.ComponentModel.ListSortDirection.Ascending;
                }
                // For example, a column named "NameImg" is sorted by the data of column "Name".
                base.Sort(Columns[dataGridViewColumn.Name.Replace("Img", "")], direction);
                dataGridViewColumn.HeaderCell.SortGlyphDirection = direction == System.ComponentModel.ListSortDirection.Ascending
                    ? SortOrder.Ascending
                    : SortOrder.Descending;
            }
            else
            {
                base.Sort(dataGridViewColumn, direction);
            }
        }
    }
}
