/*
 * Shows a dialog that previews and prints a tournament's timetable for one chosen day. The day
 * list comes from Singleton.Instance.Tournament.GetDays(). Choosing an entry maps that day back to
 * its key in _dayId, which enables printing. A PrinterTimeTable built from printDocument1, the day
 * key and the referee checkbox draws the pages, one page per PrintPage event, for both the preview
 * control and Print(). Preview and Print each build a new printer from the current settings before
 * drawing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace TournamentsPlanner.Print
{
	public class PrintTimeTable : Form
	{
		/// <summary>
		/// Preview and Print replace this printer rather than reuse it. PrintPage draws nothing
		/// while it is null.
		/// </summary>
		private PrinterTimeTable _myPrinter;
		private IContainer components;
		private CheckBox checkBoxShowReferee;
		private CheckBox landscape;
		private PrintDocument printDocument1;
		private PrintPreviewControl printPreviewControl1;
		private Label label1;
		private Label label2;
		private ComboBox Days;
		private PrintDialog MyPrintDialog;
		private Button bPrint;
		/// <summary>
		/// Holds the key of the selected day in GetDays(). int.MinValue means no day is chosen.
		/// </summary>
		private int _dayId = int.MinValue;

    	/// <summary>
    	/// Print is disabled before the list is filled. Selecting an item in InitListCategory
    	/// raises DaysSelectedIndexChanged, which turns printing back on once a day is matched.
    	/// </summary>
    	public PrintTimeTable(PageSettings pageSettings)
		{
			// This must run first, because it creates every control used below.
			InitializeComponent();
			printDocument1.DefaultPageSettings = pageSettings;
			bPrint.Enabled = false;			

			InitListCategory();
            // The first day key overrides whatever the list selection set, so the preview starts
            // on the first day. With no days, _dayId stays int.MinValue.
            foreach (var myDic in Singleton.Instance.Tournament.GetDays()) {
                _dayId = myDic.Key;
                break;
            }
           // The referee checkbox is still unchecked here, so the first preview starts with that
           // option off.
           _myPrinter = new PrinterTimeTable(printDocument1, _dayId, checkBoxShowReferee.Checked);
            // Fits the page width to the control width, e.g. 274 / 827 ≈ 0.33 for a portrait A4
            // page.
            printPreviewControl1.Zoom = (printPreviewControl1.Size.Width / (float)printDocument1.DefaultPageSettings.PaperSize.Width);
            // If the value changes, this raises LandscapeCheckedChanged, which writes the same
            // value back to the page settings.
            landscape.Checked =  printDocument1.DefaultPageSettings.Landscape;
		}

        /// <summary>
        /// Unlike the other constructor, this one keeps printDocument1's default page settings and
        /// does not sync the landscape box with them.
        /// </summary>
        public PrintTimeTable(int dayId) {
            // Set before InitListCategory so the combo preselects this day. dayId must be a key of
            // GetDays().
            _dayId = dayId;
            InitializeComponent();
            bPrint.Enabled = false;
            InitListCategory();

           _myPrinter = new PrinterTimeTable(printDocument1, dayId, checkBoxShowReferee.Checked);
            printPreviewControl1.Zoom = (printPreviewControl1.Size.Width / (float)printDocument1.DefaultPageSettings.PaperSize.Width);
        }
		
		private void InitListCategory()
		{
			var myDays = Singleton.Instance.Tournament.GetDays();
			foreach (var myDic in myDays)
			{
				// The items are the day values themselves, so the handler can map the selected
				// value back to its key.
				Days.Items.Add(myDic.Value);
			}
			if (Days.Items.Count > 0)
			{
                // Setting SelectedItem raises DaysSelectedIndexChanged, which resolves _dayId and
                // enables Print.
                Days.SelectedItem = _dayId != int.MinValue ? myDays[_dayId] : Days.Items[0];
			}
		}

        void DaysSelectedIndexChanged(object sender, EventArgs e)
		{
			var myDays = Singleton.Instance.Tournament.GetDays();
			var d = (pt.Day)Days.SelectedItem;
			// A day that is not in the tournament list leaves _dayId unchanged.
			if (myDays.ContainsValue(d))
			{
				foreach (var myDic in myDays) {
                    if (d == myDic.Value) {
                        _dayId = myDic.Key;
						break;
					}
                    _dayId = int.MinValue;
				}
			}
            // The preview is not redrawn here. It shows the new day after Preview is clicked.
            bPrint.Enabled = _dayId != int.MinValue;
		}
		
		private bool SetupThePrinting()
		{
			// Only whole-document printing is offered. Page ranges, selection and print-to-file
			// are all turned off.
			MyPrintDialog.AllowCurrentPage = false;
			MyPrintDialog.AllowPrintToFile = false;
			MyPrintDialog.AllowSelection = false;
			MyPrintDialog.AllowSomePages = false;
			MyPrintDialog.PrintToFile = false;
			MyPrintDialog.ShowHelp = false;
			MyPrintDialog.ShowNetwork = false;
			MyPrintDialog.Document = printDocument1;
			// On cancel, printDocument1 is left unchanged and PrintClick stops without printing.
			if (MyPrintDialog.ShowDialog() != DialogResult.OK) {
				return false;
			}
            printDocument1.DocumentName = "Розклад " + Days.Text;
			// Print() then goes to the printer and options chosen in the dialog.
			printDocument1.PrinterSettings = MyPrintDialog.PrinterSettings;
			return true;
		}
		
		void PrintClick(object sender, EventArgs e)
		{
		    try {
		        if (SetupThePrinting() == false) { return; }
		        // The printer is rebuilt after the dialog, so the current day, referee flag and
		        // orientation are read at print time.
		        _myPrinter = new PrinterTimeTable(printDocument1, _dayId, checkBoxShowReferee.Checked);
		        // Mono's preview leaves its own controller on the document, which only redraws the preview.
		        printDocument1.PrintController = new StandardPrintController();
		        printDocument1.Print();
            }
		    catch (Exception ex) {
                // A failure in the dialog, in building the printer or in printing is shown to the
                // user and not rethrown, so the form stays open.
                GenericMetod.ErrorMessage(ex.Message, "PrintClick");
            }

		}
		
		private void PrintDocument1PrintPage(object sender, PrintPageEventArgs e)
		{
		    try {
		        // With no printer, the page stays blank and HasMorePages stays false, which ends
		        // the job.
		        if (_myPrinter != null) {
		            // True means another page follows. After the last page, Clear resets the page
		            // count so the next preview or print starts from the first page.
		            if (_myPrinter.PrintTimeTables(e.Graphics, _dayId))
		                e.HasMorePages = true;
		            else
		                _myPrinter.Clear();
		        }
		    }
		    catch (System.Exception ex) {
                GenericMetod.ErrorMessage(ex.Message, "PrintDocument1PrintPage");
		        // Cancel stops the current job after the error is shown.
		        e.Cancel = true;
		    }

		}

      
		private void PrintTimeTableResize(object sender, EventArgs e)
		{
			// In landscape the paper's sides swap. The smaller ratio keeps the whole page visible,
			// e.g. min(274 / 1169, 380 / 827) ≈ 0.23.
			if (printDocument1.DefaultPageSettings.Landscape) 
				printPreviewControl1.Zoom = Math.Min(printPreviewControl1.Size.Width / (double)printDocument1.DefaultPageSettings.PaperSize.Height, printPreviewControl1.Size.Height / (double)printDocument1.DefaultPageSettings.PaperSize.Width);
			else 
				printPreviewControl1.Zoom = Math.Min(printPreviewControl1.Size.Width / (double)printDocument1.DefaultPageSettings.PaperSize.Width, printPreviewControl1.Size.Height / (double)printDocument1.DefaultPageSettings.PaperSize.Height);
		}
		
		private void LandscapeCheckedChanged(object sender, EventArgs e)
		{
			// Only the page settings change here. The preview shows the new orientation after
			// Preview builds a new printer.
			printDocument1.DefaultPageSettings.Landscape = landscape.Checked;
		}
		
		/// <summary>
		/// A new printer restarts page counting from the first page and reads the current day,
		/// referee option and orientation. InvalidatePreview then regenerates the preview pages
		/// through PrintPage.
		/// </summary>
		private void PreveiwClick(object sender, EventArgs e)
        {
            // Does nothing until a day has been resolved.
            if (_dayId != int.MinValue) {
                _myPrinter = new PrinterTimeTable(printDocument1, _dayId, checkBoxShowReferee.Checked);
                printPreviewControl1.InvalidatePreview();
            }
        }

		/// <summary>
		/// The components container is disposed only on explicit disposal. base.Dispose then
		/// disposes the form's child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires the Print, Preview, day list, landscape, PrintPage and
		/// Resize handlers. The preview is anchored on all sides so it grows with the form, while
		/// the other controls stay at the top right. AutoZoom is off so the zoom set in code holds.
		/// The cancel button is the form's CancelButton, so Escape closes the dialog with
		/// DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			bPrint = new Button();
			label2 = new Label();
			Days = new ComboBox();
			label1 = new Label();
			printPreviewControl1 = new PrintPreviewControl();
			printDocument1 = new PrintDocument();
			MyPrintDialog = new PrintDialog();
			landscape = new CheckBox();
			checkBoxShowReferee = new CheckBox();
			Button cancelButton = new Button();
			Panel panel2 = new Panel();
			Button preveiwButton = new Button();
			panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(450, 90);
			cancelButton.Name = "Cancel";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 2;
			cancelButton.Text = "Скасувати";
			cancelButton.UseVisualStyleBackColor = true;
			// 
			// bPrint
			// 
			bPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			bPrint.Location = new Point(288, 90);
			bPrint.Name = "bPrint";
			bPrint.Size = new Size(75, 23);
			bPrint.TabIndex = 10;
			bPrint.Text = "Друкувати";
			bPrint.UseVisualStyleBackColor = true;
			bPrint.Click += new EventHandler(PrintClick);
			// 
			// panel2
			// 
			panel2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			panel2.Controls.Add(label2);
			panel2.Controls.Add(Days);
			panel2.Controls.Add(label1);
			panel2.Location = new Point(288, 12);
			panel2.Name = "panel2";
			panel2.Size = new Size(231, 72);
			panel2.TabIndex = 12;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(11, 37);
			label2.Name = "label2";
			label2.Size = new Size(34, 13);
			label2.TabIndex = 14;
			label2.Text = "День";
			// 
			// Days
			// 
			Days.DropDownStyle = ComboBoxStyle.DropDownList;
			Days.FormattingEnabled = true;
			Days.Location = new Point(81, 34);
			Days.Name = "Days";
			Days.Size = new Size(121, 21);
			Days.TabIndex = 15;
			Days.SelectedIndexChanged += new EventHandler(DaysSelectedIndexChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
			label1.Location = new Point(22, 0);
			label1.Name = "label1";
			label1.Size = new Size(161, 16);
			label1.TabIndex = 13;
			label1.Text = "Оберіть день для друку";
			// 
			// printPreviewControl1
			// 
			printPreviewControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			printPreviewControl1.AutoZoom = false;
			printPreviewControl1.Document = printDocument1;
			printPreviewControl1.Location = new Point(8, 8);
			printPreviewControl1.Name = "printPreviewControl1";
			printPreviewControl1.Size = new Size(274, 380);
			printPreviewControl1.TabIndex = 14;
			printPreviewControl1.UseAntiAlias = true;
			printPreviewControl1.Zoom = 0.32078699743370404;
			// 
			// printDocument1
			// 
			printDocument1.PrintPage += new PrintPageEventHandler(PrintDocument1PrintPage);
			// 
			// MyPrintDialog
			// 
			MyPrintDialog.UseEXDialog = true;
			// 
			// landscape
			// 
			landscape.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			landscape.Location = new Point(288, 119);
			landscape.Name = "landscape";
			landscape.Size = new Size(126, 24);
			landscape.TabIndex = 15;
			landscape.Text = "Альбомний формат";
			landscape.UseVisualStyleBackColor = true;
			landscape.CheckedChanged += new EventHandler(LandscapeCheckedChanged);
			// 
			// Preveiw
			// 
			preveiwButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			preveiwButton.Location = new Point(369, 90);
			preveiwButton.Name = "Preveiw";
			preveiwButton.Size = new Size(75, 23);
			preveiwButton.TabIndex = 16;
			preveiwButton.Text = "Перегляд";
			preveiwButton.UseVisualStyleBackColor = true;
			preveiwButton.Click += new EventHandler(PreveiwClick);
			// 
			// checkBoxShowReferee
			// 
			checkBoxShowReferee.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			checkBoxShowReferee.AutoSize = true;
			checkBoxShowReferee.Location = new Point(288, 149);
			checkBoxShowReferee.Name = "checkBoxShowReferee";
			checkBoxShowReferee.Size = new Size(127, 17);
			checkBoxShowReferee.TabIndex = 25;
			checkBoxShowReferee.Text = "Відображати рефері";
			checkBoxShowReferee.UseVisualStyleBackColor = true;
			// 
			// PrintTimeTable
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = cancelButton;
			this.ClientSize = new Size(531, 400);
			this.Controls.Add(checkBoxShowReferee);
			this.Controls.Add(preveiwButton);
			this.Controls.Add(landscape);
			this.Controls.Add(printPreviewControl1);
			this.Controls.Add(panel2);
			this.Controls.Add(bPrint);
			this.Controls.Add(cancelButton);
			this.DoubleBuffered = true;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(514, 232);
			this.Name = "PrintTimeTable";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Друк розкладу";
			this.Resize += new EventHandler(PrintTimeTableResize);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
