/*
 * Lets the user set up and start a draw for one age category and player list, handing the work to
 * the tournament held by Singleton.Instance. The constructor picks the screen by list: qualifying
 * goes straight to the representatives panel, the main list first shows the system choice and
 * waits for NextClick, and consolation draws at once. NextClick records in _isGoup whether the
 * group or elimination system was picked, and DrawStartClick reads it to call StartGroupDraw or
 * StartDraw. Both start methods treat an InvalidOperationException as a draw already made and, if
 * the user answers Yes, repeat the call with an extra true argument.
 */
using System;
using System.Windows.Forms;
using pt;

namespace TournamentsPlanner
{
    public partial class Draw : Form
    {
        readonly int _ageCategory;
        readonly int _entries;
        readonly int _playerList;
        /// <summary>
        /// Set only by NextClick, so on the qualifying path it stays false and DrawStartClick takes
        /// the elimination branch.
        /// </summary>
        bool _isGoup;

        public Draw(int ageCategory, int entries, int playerList)
        {
            // Runs first because every later line writes to the designer's controls.
            InitializeComponent();

            int drawSize = 0;
            _playerList = playerList;
            _ageCategory = ageCategory;
            _entries = entries;

            if (playerList == (int)Lists.Qual)
            {
                // A list with more entries than the qualifying draw size throws out of the
                // constructor, so the form is never built.
                if (Singleton.Instance.Tournament.GetTournamentQualDrawSize(ageCategory) - entries < 0)
                {
                    throw new Exception("Кількість чоловік в списку перевищує турнітну сітку. Видаліть зайвих гравців");
                }
                countLL.Enabled = false;
                drawSize = Singleton.Instance.Tournament.GetTournamentQualDrawSize(ageCategory);
                panel1.Visible = true;
            }
            else if (playerList == (int)Lists.Main)
            {
                Common.Visible = false;
                DrawStart.Visible = false;
                Next.Visible = true;
                Choice.Visible = true;
                countLL.Enabled = true;
                drawSize = Singleton.Instance.Tournament.GetTournamentMainDrawSize(ageCategory);
            }
            else if (playerList == (int)Lists.Consolation)
            {
                // Consolation needs no input: it draws with no empty seats and empty
                // representative names, and the return skips the label setup below.
                StartDraw(0, "", "");
                return;
            }
            gridSize.Text = drawSize.ToString();
            groupCountPlayers.Text = countPlayers.Text = entries.ToString();
            // Empty seats are the draw size minus the entries minus the Q/LL places, e.g. 32 − 27
            // − 2 = 3. CountLLValueChanged repeats this whenever countLL changes.
            countX.Text = (Convert.ToInt32(gridSize.Text) - Convert.ToInt32(countPlayers.Text) - (int) countLL.Value).ToString();
            // Assignment runs right to left, so Value is set before Minimum and this fires
            // NumericUpDown1ValueChanged. The minimum is one group per eight entries, rounded up:
            // 20 entries give 3.
            numericUpDown1.Minimum = numericUpDown1.Value = (decimal) Math.Ceiling(entries / 8.0);
            // The maximum is one group per three entries, rounded down: 20 entries give 6. When
            // that falls below the minimum, e.g. 2 entries give 0 against 1, the range collapses
            // to the minimum alone.
            if ((decimal) Math.Floor(entries / 3.0) < numericUpDown1.Minimum)
            {
                numericUpDown1.Maximum = numericUpDown1.Minimum;
                return;
            }
            numericUpDown1.Maximum = (decimal) Math.Floor(entries / 3.0);
        }

        void CountLLValueChanged(object sender, EventArgs e)
        {
            countX.Text = (Convert.ToInt32(gridSize.Text) - Convert.ToInt32(countPlayers.Text) - (int)countLL.Value).ToString();
        }

        void DrawStartClick(object sender, EventArgs e)
        {
            // Both representative fields need more than two characters; otherwise the form stays
            // open and shows an error.
            if (Pl1.Text.Length > 2 && Pl2.Text.Length > 2)
            {
                if (!_isGoup)
                {
                    StartDraw(Convert.ToInt32(countX.Text), Pl1.Text, Pl2.Text);
                }
                else
                {
                    StartGroupDraw((int)numericUpDown1.Value,(int)numericUpDown2.Value,checkBox1.Checked, Pl1.Text, Pl2.Text);
                }
                // Runs even when the start method reported an error, since StartDraw and
                // StartGroupDraw catch their own exceptions.
                Close();
            }
            else
            {
                GenericMetod.ErrorMessage(TournamentsPlanner.Properties.Resources.Draw_DrawStartClick_Поля_представники_гравців_повинні_бути_заповнені, "DrawStartClick");
            }
        }

        /// <summary>
        /// Dispatches on the list passed to the constructor. The representatives are set only after
        /// the draw call returns without throwing.
        /// </summary>
        internal void StartDraw(int xNum, string pl1, string pl2)
        {
            try
            {
                if (_playerList == (int)Lists.Qual)
                {
                    Singleton.Instance.Tournament.StartQualDraw(_ageCategory);
                    Singleton.Instance.Tournament.SetDelegateQualPlayers(_ageCategory, pl1, pl2);
                }
                else if (_playerList == (int)Lists.Main)
                {
                    Singleton.Instance.Tournament.StartMainDraw(_ageCategory, xNum);
                    Singleton.Instance.Tournament.SetDelegatePlayers(_ageCategory, pl1, pl2);
                }
                else if (_playerList == (int)Lists.Consolation)
                {
                    Singleton.Instance.Tournament.StartConsolationDraw(_ageCategory);
                }
            }
            catch (InvalidOperationException alreadyDrawn)
            {
                // The exception's message becomes a Yes/No question. Answering No leaves the
                // earlier draw as it is.
                if (
                    MessageBox.Show(alreadyDrawn.Message, "",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        if (_playerList == (int)Lists.Qual)
                        {
                            // The extra true argument is passed only on this retry.
                            Singleton.Instance.Tournament.StartQualDraw(_ageCategory, true);
                            Singleton.Instance.Tournament.SetDelegateQualPlayers(_ageCategory, pl1, pl2);
                        }
                        else if (_playerList == (int)Lists.Main)
                        {
                            Singleton.Instance.Tournament.StartMainDraw(_ageCategory, xNum, true);
                            Singleton.Instance.Tournament.SetDelegatePlayers(_ageCategory, pl1, pl2);
                        }
                        else if (_playerList == (int)Lists.Consolation)
                        {
                            // Consolation is retried with the same call and no extra argument.
                            Singleton.Instance.Tournament.StartConsolationDraw(_ageCategory);
                        }
                    }
                    catch (Exception ex)
                    {
                        GenericMetod.ErrorMessage(ex.Message, "StartDraw");
                    }
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "StartDraw");
            }
        }

        /// <summary>
        /// Follows the same pattern as StartDraw for the group system; is2NdStage comes from
        /// checkBox1.
        /// </summary>
        internal void StartGroupDraw(int countGroups,int seedNum, bool is2NdStage, string pl1, string pl2)
        {
            try
            {
                Singleton.Instance.Tournament.StartGroupDraw(_ageCategory, countGroups, seedNum, is2NdStage);
                Singleton.Instance.Tournament.SetDelegatePlayers(_ageCategory, pl1, pl2);
            }
            catch (InvalidOperationException alreadyDrawn)
            {
                if (
                    MessageBox.Show(alreadyDrawn.Message, "",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.Yes)
                {
                    try
                    {
                        Singleton.Instance.Tournament.StartGroupDraw(_ageCategory, countGroups, seedNum, is2NdStage,true);
                        Singleton.Instance.Tournament.SetDelegatePlayers(_ageCategory, pl1, pl2);
                    }
                    catch (Exception ex)
                    {
                        GenericMetod.ErrorMessage(ex.Message, "StartGroupDraw");
                    }
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "StartGroupDraw");
            }
        }

        void NextClick(object sender, EventArgs e)
        {
            try
            {
                Next.Visible = false;
                DrawStart.Visible = true;
                Choice.Visible = false;
                panel1.Visible = true;
                
                // Common and Group sit at the same spot inside panel1, so only the panel for the
                // chosen system is made visible.
                if (olimpChoice.Checked)
                {
                    Common.Visible = true;
                    // The main draw size is checked only here, and only for the elimination
                    // system, not in the constructor.
                    if (
                        Singleton.Instance.Tournament.GetTournamentMainDrawSize(_ageCategory) - _entries < 0)
                    {
                        throw new Exception("Кількість чоловік в списку перевищує турнітну сітку. Видаліть зайвих гравців");
                    }
                    _isGoup = false;
                }
                else if(groupChoice.Checked)
                {
                    Group.Visible = true;
                    _isGoup = true;
                }
            }
            catch (Exception ex)
            {
                // A failure closes the form before the error is shown.
                Close();
                GenericMetod.ErrorMessage(ex.Message, "NextClick");
            }
        }

        void NumericUpDown1ValueChanged(object sender, EventArgs e)
        {            
            // More than one group forces the combined system on and locks it. With exactly one
            // group the box is unlocked but keeps its current state.
            if (numericUpDown1.Value > 1)
            {                
                checkBox1.Enabled = false; 
                checkBox1.Checked = true;
                return;
            }
            checkBox1.Enabled = true;
        }


    }
}
