using System;
using System.ComponentModel;
using System.Windows.Forms;
using pt;

namespace TournamentsPlanner
{
    /// <summary>
    /// Новий гравець бази: властивості нового Player у PropertyGrid. Після OK гравець - у Player.
    /// </summary>
    public partial class NewPlayer : Form
    {
        static NewPlayer()
        {
            // Рейтинг розгортається в PropertyGrid, щоб його значення можна було ввести.
            TypeDescriptor.AddAttributes(typeof(Rating), new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
        }

        public NewPlayer()
        {
            InitializeComponent();
            Player = new Player { BirthDate = DateTime.Today };
            playerProperties.SelectedObject = Player;
        }

        public Player Player { get; private set; }
    }
}
