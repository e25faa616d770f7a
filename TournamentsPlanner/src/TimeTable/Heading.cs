using System;
using System.Windows.Forms;

namespace TournamentsPlanner.TimeTable
{
    /// <summary>
    /// Редагування тексту (заголовка матчу або вільного тексту ячейки)
    /// </summary>
    public partial class Heading : Form
    {
        /// <summary>
        /// caption becomes the window title. After OK the edited text is in Tag, where the caller
        /// reads it.
        /// </summary>
        public Heading(string text, string caption)
        {
            InitializeComponent();
            Text = caption;
            headingText.Text = text;
        }

        private void OkClick(object sender, EventArgs e)
        {
            Tag = headingText.Text;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
