using System;
using System.Collections.Generic;
using System.Windows.Forms;
using pt;

namespace TournamentsPlanner.TimeTable
{
    /// <summary>
    /// Властивості дня: корти, що працюють у цей день, кількість турів і вільний текст
    /// </summary>
    public partial class DayPropety : Form
    {
        private readonly int _dayId;

        /// <summary>
        /// Court ids in the order of the items of courtsList.
        /// </summary>
        private readonly List<int> _courtIds = new List<int>();

        public DayPropety(int dayId)
        {
            InitializeComponent();
            _dayId = dayId;
            try
            {
                foreach (KeyValuePair<int, Court> court in Singleton.Instance.Tournament.GetCourts())
                {
                    _courtIds.Add(court.Key);
                    courtsList.Items.Add(court.Value.ToString(), Singleton.Instance.Tournament.IsCourtInDay(_dayId, court.Key));
                }
                rounds.Value = Math.Max(rounds.Minimum, Math.Min(rounds.Maximum, Singleton.Instance.Tournament.GetDayRounds(_dayId)));
                freeText.Text = Singleton.Instance.Tournament.GetDayFreeText(_dayId);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "DayPropety");
            }
        }

        private void OkClick(object sender, EventArgs e)
        {
            try
            {
                // A court with placed matches can't leave the day: all are checked before any is
                // taken off, so a refusal keeps the day's courts. Courts added afterwards get their
                // places from SetDayRounds.
                var grid = Singleton.Instance.Tournament.GetTimeTable(_dayId);
                for (var i = 0; i < _courtIds.Count; i++)
                    if (!courtsList.GetItemChecked(i) && grid.ContainsKey(_courtIds[i]) && grid[_courtIds[i]].Exists(p => p.MatchId > 0))
                        throw new Exception("Операція неможлива");
                for (var i = 0; i < _courtIds.Count; i++)
                    if (!courtsList.GetItemChecked(i))
                        Singleton.Instance.Tournament.SetCourtToDay(_dayId, _courtIds[i], false);
                for (var i = 0; i < _courtIds.Count; i++)
                    if (courtsList.GetItemChecked(i))
                        Singleton.Instance.Tournament.SetCourtToDay(_dayId, _courtIds[i], true);
                Singleton.Instance.Tournament.SetDayRounds(_dayId, (int)rounds.Value);
                Singleton.Instance.Tournament.SetDayFreeText(_dayId, freeText.Text);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The dialog stays open so the values can be corrected.
                GenericMetod.ErrorMessage(ex.Message, "OkClick");
            }
        }
    }
}
