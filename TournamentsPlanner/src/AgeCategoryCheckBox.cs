/*
 * A check box bound to one age category: assigning the category shows its IsIn flag, and each
 * toggle writes the new state back into that category before the usual CheckedChanged event fires.
 */
using System;
using System.Windows.Forms;

namespace TournamentsPlanner
{
    #region Оповистити що стан чекбоксу змінено

    internal class AgeCategoryCheckBox : CheckBox
    {
        #region Реквізити

        private pt.AgeCategory _ageCat;

        public pt.AgeCategory AgeCat
        {
            get { return _ageCat; }
            set
            {
                // A null value is ignored, leaving the previous category bound.
                if (value == null)
                {
                    return;
                }
                _ageCat = value;
                Checked = _ageCat.IsIn;
            }
        }

        #endregion

        #region Обробники подій

        protected override void OnCheckedChanged(EventArgs e)
        {
            // Зберегти при зміні
            _ageCat.IsIn = Checked;

            // Виклик базової події
            base.OnCheckedChanged(e);
        }

        #endregion
    }

    #endregion
}
