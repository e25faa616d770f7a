using System.Windows.Forms;
using pt;

namespace TournamentsPlanner
{
    /// <summary>
    /// Новий гравець бази: код (порожній - модель дасть свій), прізвище, ім'я, місто, дата
    /// народження, стать і рейтинг. Після OK гравець - у Player.
    /// </summary>
    public partial class NewPlayer : Form
    {
        public NewPlayer()
        {
            InitializeComponent();
            sex.SelectedIndex = 0;
        }

        public Player Player
        {
            get
            {
                return new Player
                {
                    BasePass = code.Text.Trim(),
                    LastName = lastName.Text.Trim(),
                    FirstName = firstName.Text.Trim(),
                    City = city.Text.Trim(),
                    BirthDate = birthDate.Value.Date,
                    Sex = (string)sex.SelectedItem,
                    Rating = new Rating { Value = (int)rating.Value }
                };
            }
        }
    }
}
