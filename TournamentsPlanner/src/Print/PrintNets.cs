/*
 * A dialog that lets the user pick an age category and a draw, then previews, prints or saves that
 * draw as a PNG image. Choosing a category refills the draw list. Choosing a draw maps its label
 * back to a key in _draws and, for the main draw, loads its consolation rounds. Printing() builds
 * a fresh PrinterNets from the current choices, and the PrintPage handler keeps asking it for
 * pages until it reports none left. Print, Preview and SaveImage are enabled only while both the
 * category index and the draw key are non-negative.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using pt;
using TournamentsPlanner.Properties;
// ReSharper disable LocalizableElement

namespace TournamentsPlanner.Print
{
    public partial class PrintNets : Form
    {
        /// <summary>
        /// Maps draw keys to the labels shown in the Draw combo. The selection is resolved by
        /// comparing the combo text with these values, so the labels must be distinct.
        /// </summary>
        private readonly Dictionary<int, string> _draws;
        /// <summary>
        /// Index into the tournament's full GetAgeCategories list, not into the Category combo,
        /// which holds only active categories; -1 means no category is chosen.
        /// </summary>
        private int _ageCategory;
        /// <summary>
        /// Key into _draws of the chosen draw, or -1 when none is chosen.
        /// </summary>
        private int _draw;

        /// <summary>
        /// Replaced by Printing() before each preview or print; PrintDocument1PrintPage draws its
        /// pages from it.
        /// </summary>
        private PrinterNets _myPrinter;

        public PrintNets()
        {
            InitializeComponent();

            _draws = new Dictionary<int, string>
                            {
                                {0, Resources.String_Draw_Main},
                                {1, Resources.String_Draw_Qual},
                                {2, "Групи"},
                                {3, "Другий етап"}
                            };

            Print.Enabled = false;

            // Starting at -1 keeps the buttons disabled until both a category and a draw resolve.
            _draw = -1;
            _ageCategory = -1;

            // Setting SelectedItem there raises CategorySelectedIndexChanged, which fills Draw and
            // can already enable the buttons.
            InitListCategory();

            Printing();
            // Fits the page width to the control width; for example, a control 542 wide over a
            // paper width of 850 gives a zoom of about 0.64.
            printPreviewControl1.Zoom = (float) printPreviewControl1.Size.Width/
                                        printDocument1.DefaultPageSettings.PaperSize.Width;
        }

        /// <summary>
        /// Заполняем список категорий
        /// </summary>
        private void InitListCategory()
        {
            // FindIndex by reference then converts the combo's active-only position into the
            // full-list index that the tournament methods expect.
            foreach (AgeCategory ac in Singleton.Instance.Tournament.GetActiveAgeCategories())
                Category.Items.Add(ac);

            if (Category.Items.Count > 0)
            {
                Category.SelectedItem = Category.Items[0];
                AgeCategory ageCategory = (AgeCategory) Category.SelectedItem;
                int selectedCategoryIndex =
                    Singleton.Instance.Tournament.GetAgeCategories().FindIndex(a => a == ageCategory);
                _ageCategory = selectedCategoryIndex;
            }
        }

        private void CategorySelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combos share this handler, and the branch is chosen by the sender's Name.
            if (((ComboBox) sender).Name == "Category")
            {
                _ageCategory =
                    Singleton.Instance.Tournament.GetAgeCategories().FindIndex(a => a == Category.SelectedItem);

                Draw.Items.Clear();
                // Group categories get Groups, Second stage and Qualification and show the
                // groups-per-sheet spinner; other categories get Main and Qualification.
                if (Singleton.Instance.Tournament.IsGroup(_ageCategory))
                {
                    numericUpDown1.Visible = true;
                    label4.Visible = true;
                    Draw.Items.Add(_draws[2]);
                    Draw.Items.Add(_draws[3]);
                    Draw.Items.Add(_draws[1]);
                }
                else
                {
                    numericUpDown1.Visible = false;
                    label4.Visible = false;
                    Draw.Items.Add(_draws[0]);
                    Draw.Items.Add(_draws[1]);
                }

                if (Draw.Items.Count > 0)
                {
                    // Selecting the first draw also raises this handler for Draw, which sets up
                    // consolation rounds; the loop below still resolves _draw for the current
                    // call.
                    Draw.Text = (string)Draw.Items[0];
                    Draw.SelectedItem = Draw.Text;
                    _draw = -1;

                    foreach (KeyValuePair<int, string> i in _draws)
                    {
                        // Reverse lookup by label; if nothing matches, _draw stays -1 and the
                        // buttons are disabled below.
                        if (i.Value == (string) Draw.SelectedItem)
                        {
                            _draw = i.Key;
                            break;
                        }
                    }
                }
            }

            if (((ComboBox) sender).Name == "Draw")
            {
                _draw = -1;

                foreach (KeyValuePair<int, string> i in _draws)
                {
                    if (i.Value == (string) Draw.SelectedItem)
                    {
                        _draw = i.Key;
                        break;
                    }
                }
                
                // утішний раунд
                if (_draw == 0)
                {
                    // Consolation rounds apply only to the main draw (key 0). Each round becomes a
                    // ComboItem that shows its number, or the Plus2 text for the Alternative
                    // value, and keeps the int for Printing().
                    List<int> utishRounds = Singleton.Instance.Tournament.GetConsolationRounds(_ageCategory);
                    сonsolationRounds.Items.Clear();
                    if (utishRounds.Count > 0)
                    {
                        сonsolationRounds.Visible = true;
                        isConsolationRounds.Visible = true;
                        label5.Visible = true;
                        foreach (int t in utishRounds)
                        {
                            сonsolationRounds.Items.Add(new ComboItem(t==(int)Consolations.Alternative?Resources.String_Draw_Plus2:$"{t}", t));
                        }

                        // Preselecting the first round gives the combo non-empty Text, which
                        // Printing() checks before it reads the round.
                        сonsolationRounds.SelectedIndex = 0;
                    }
                    else
                    {
                        сonsolationRounds.Visible = false;
                        label5.Visible = false;
                        isConsolationRounds.Visible = false;
                    }
                }
                else
                {
                    сonsolationRounds.Items.Clear();
                    сonsolationRounds.Visible = false;
                    label5.Visible = false;
                    isConsolationRounds.Visible = false;
                }
            }

            if (_draw >= 0 && _ageCategory >= 0)
            {
                Print.Enabled = true;
                Preview.Enabled = true;
                SaveImage.Enabled = true;
            }
            else
            {
                Print.Enabled = false;
                Preview.Enabled = false;
                SaveImage.Enabled = false;
            }
        }

        /// <summary>
        /// Настройка параметров печати
        /// </summary>
        private bool SetupThePrinting()
        {
            // Limits the dialog to printing the whole document on a chosen printer.
            MyPrintDialog.AllowCurrentPage = false;
            MyPrintDialog.AllowPrintToFile = false;
            MyPrintDialog.AllowSelection = false;
            MyPrintDialog.AllowSomePages = false;
            MyPrintDialog.PrintToFile = false;
            MyPrintDialog.ShowHelp = false;
            MyPrintDialog.ShowNetwork = false;

            // A cancelled dialog leaves the document name and the printer settings unchanged.
            if (MyPrintDialog.ShowDialog() != DialogResult.OK)
                return false;

            printDocument1.DocumentName = "Сітка " + Category.Text + " " + Draw.Text;
            printDocument1.PrinterSettings = MyPrintDialog.PrinterSettings;

            return true;
        }

        private void PrintClick(object sender, EventArgs e)
        {
            try
            {
                if (SetupThePrinting())
                {
                    // Rebuilds the printer so the printout reflects the current choices rather
                    // than the last preview.
                    Printing();
                    // Mono's preview leaves its own controller on the document, which only redraws the preview.
                    printDocument1.PrintController = new StandardPrintController();
                    printDocument1.Print();
                }
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "PrintClick");
            }
        }

        private void PrintDocument1PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                if (_myPrinter != null)
                {
                    // PrintNets returns true while pages remain; once it returns false, this page
                    // is the last and Clear is called on the printer.
                    if (_myPrinter.PrintNets(e.Graphics))
                        e.HasMorePages = true;
                    else
                        _myPrinter.Clear();
                }
            }
            catch (Exception ex)
            {
                // Any exception shows a message and cancels the whole job, not just the current
                // page.
                GenericMetod.ErrorMessage(ex.Message, "PrintDocument1PrintPage");
                e.Cancel = true;
            }
        }

        private void PrintNetsResize(object sender, EventArgs e)
        {
            // Recomputes the same fit-to-width zoom as the constructor whenever the form is
            // resized.
            printPreviewControl1.Zoom = (double) printPreviewControl1.Size.Width/
                                        printDocument1.DefaultPageSettings.PaperSize.Width;
        }

        private void PreviewClick(object sender, EventArgs e)
        {
            Printing();
            // InvalidatePreview makes the control render the pages again from the new printer.
            printPreviewControl1.InvalidatePreview();
            printPreviewControl1.Zoom = (float) printPreviewControl1.Size.Width/
                                        printDocument1.DefaultPageSettings.PaperSize.Width;
        }

        private void Printing()
        {
            // -1 means no consolation round; it is replaced only when the checkbox is ticked and a
            // round is selected.
            int consolationRound = -1;
            printDocument1.DefaultPageSettings.Landscape = false;
            if (isConsolationRounds.Checked && сonsolationRounds.Text!=string.Empty)
            {
                consolationRound = ((ComboItem) сonsolationRounds.SelectedItem).ToInt();
                // Orientation is reset on every call, so only the Alternative round prints
                // landscape.
                printDocument1.DefaultPageSettings.Landscape = consolationRound==(int)Consolations.Alternative;

            }
            // The spinner's value, limited to 1–5, is passed as the number of groups per sheet.
            _myPrinter = new PrinterNets(printDocument1, _ageCategory, _draw, (int) numericUpDown1.Value,
                checkBoxShowReferee.Checked, consolationRound);
        }

        private void SaveImageClick(object sender, EventArgs e)
        {
            if (saveDraws.ShowDialog() == DialogResult.OK)
            {
                // This constructor receives no print document, group count or consolation round,
                // only the category, draw and referee flag.
                PrinterNets p = new PrinterNets(_ageCategory, _draw, checkBoxShowReferee.Checked);
                p.SaveNets(saveDraws.FileName);
            }
        }
    }
}
