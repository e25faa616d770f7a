/*
 * A combo box that edits one age category's Importance: it offers 1, 2, 3 and A, shows the bound
 * category's Importance as its text, and every non-empty text change, including the one caused by
 * binding, stores the first character back into the category.
 */
using System;
using System.Windows.Forms;

namespace TournamentsPlanner
{
    #region Оповістити про зміну тексту

    internal class AgeCategoryComboBox : ComboBox
    {
        #region ctov

        public AgeCategoryComboBox()
        {
            Items.AddRange(new object[] {
                "1",
                "2",
                "3",
                "A"});
        }

        #endregion

        #region Реквізити

        private pt.AgeCategory _ageCat;

        public pt.AgeCategory AgeCat
        {
            get { return _ageCat; }
            set
            {
                if (value == null)
                {
                    return;
                }
                _ageCat = value;
                Text = _ageCat.Importance.ToString();
            }
        }

        #endregion

        #region Обробники подій

        protected override void OnTextChanged(EventArgs e)
        {
            if (!string.IsNullOrEmpty(Text))
            {
                // Only the first character is kept, so typed text such as "12" stores '1'.
                _ageCat.Importance = Text.ToCharArray()[0]; //Зберегти при зміні
            }
            base.OnTextChanged(e); // Виклик базової події
        }

        #endregion
    }

    #endregion
}
