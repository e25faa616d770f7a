using System.Windows.Forms;
using pt;

// ReSharper disable LocalizableElement

namespace TournamentsPlanner.Print
{
    partial class PrintNets
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComboBox сonsolationRounds;
        private CheckBox checkBoxShowReferee;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Print = new Button();
            Button Cancel = new Button();
            Preview = new Button();
            saveDraws = new SaveFileDialog();
            SaveImage = new Button();
            checkBoxShowReferee = new CheckBox();
            Panel panel2 = new Panel();
            isConsolationRounds = new CheckBox();
            сonsolationRounds = new ComboBox();
            numericUpDown1 = new MyNumericUpDown();
            label5 = new Label();
            label4 = new Label();
            Label label3 = new Label();
            Draw = new ComboBox();
            Label label2 = new Label();
            Category = new ComboBox();
            label1 = new Label();
            printDocument1 = new System.Drawing.Printing.PrintDocument();
            printPreviewControl1 = new PrintPreviewControl();
            MyPrintDialog = new PrintDialog();
            Panel panel1 = new Panel();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (numericUpDown1)).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // Cancel
            // 
            Cancel.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.Location = new System.Drawing.Point(162, 3);
            Cancel.Name = "Cancel";
            Cancel.Size = new System.Drawing.Size(75, 23);
            Cancel.TabIndex = 2;
            Cancel.Text = @"Скасувати";
            Cancel.UseVisualStyleBackColor = true;
            // 
            // Print
            // 
            Print.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            Print.Location = new System.Drawing.Point(0, 3);
            Print.Name = "Print";
            Print.Size = new System.Drawing.Size(75, 23);
            Print.TabIndex = 10;
            Print.Text = @"Друкувати";
            Print.UseVisualStyleBackColor = true;
            Print.Click += new System.EventHandler(PrintClick);
            // 
            // panel2
            // 
            panel2.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            panel2.AutoSize = true;
            panel2.Controls.Add(isConsolationRounds);
            panel2.Controls.Add(сonsolationRounds);
            panel2.Controls.Add(numericUpDown1);
            panel2.Controls.Add(label5);
            panel2.Controls.Add(label4);
            panel2.Controls.Add(label3);
            panel2.Controls.Add(Draw);
            panel2.Controls.Add(label2);
            panel2.Controls.Add(Category);
            panel2.Controls.Add(label1);
            panel2.Location = new System.Drawing.Point(556, 12);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(236, 111);
            panel2.TabIndex = 12;
            // 
            // isConsolationRounds
            // 
            isConsolationRounds.AutoSize = true;
            isConsolationRounds.Location = new System.Drawing.Point(112, 84);
            isConsolationRounds.Name = "isConsolationRounds";
            isConsolationRounds.Size = new System.Drawing.Size(15, 14);
            isConsolationRounds.TabIndex = 29;
            isConsolationRounds.UseVisualStyleBackColor = true;
            isConsolationRounds.Visible = false;
            // 
            // сonsolationRounds
            // 
            сonsolationRounds.Anchor = ((AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right));
            сonsolationRounds.AutoCompleteMode = AutoCompleteMode.Append;
            сonsolationRounds.AutoCompleteSource = AutoCompleteSource.ListItems;
            сonsolationRounds.DropDownStyle = ComboBoxStyle.DropDownList;
            сonsolationRounds.Location = new System.Drawing.Point(162, 81);
            сonsolationRounds.Name = "сonsolationRounds";
            сonsolationRounds.Size = new System.Drawing.Size(71, 21);
            сonsolationRounds.TabIndex = 28;
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new System.Drawing.Point(187, 82);
            numericUpDown1.Maximum = new decimal(new[] {5, 0, 0, 0});
            numericUpDown1.Minimum = new decimal(new[] {1, 0, 0, 0});
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(46, 20);
            numericUpDown1.TabIndex = 21;
            numericUpDown1.Value = new decimal(new[] {2, 0, 0, 0});
            // 
            // label5
            // 
            label5.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(11, 84);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(80, 13);
            label5.TabIndex = 27;
            label5.Text = @"Утішний раунд";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(11, 84);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(130, 13);
            label4.TabIndex = 20;
            label4.Text = @"Кількість груп на листку";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(11, 58);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(33, 13);
            label3.TabIndex = 19;
            label3.Text = @"Сітка";
            // 
            // Draw
            // 
            Draw.AutoCompleteMode = AutoCompleteMode.Append;
            Draw.AutoCompleteSource = AutoCompleteSource.ListItems;
            Draw.DropDownStyle = ComboBoxStyle.DropDownList;
            Draw.Location = new System.Drawing.Point(112, 55);
            Draw.Name = "Draw";
            Draw.Size = new System.Drawing.Size(121, 21);
            Draw.TabIndex = 18;
            Draw.SelectedIndexChanged += new System.EventHandler(CategorySelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(11, 31);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 13);
            label2.TabIndex = 14;
            label2.Text = @"Категорія";
            // 
            // Category
            // 
            Category.AutoCompleteMode = AutoCompleteMode.Append;
            Category.AutoCompleteSource = AutoCompleteSource.ListItems;
            Category.DropDownStyle = ComboBoxStyle.DropDownList;
            Category.FormattingEnabled = true;
            Category.Location = new System.Drawing.Point(112, 28);
            Category.Name = "Category";
            Category.Size = new System.Drawing.Size(121, 21);
            Category.TabIndex = 15;
            Category.SelectedIndexChanged += new System.EventHandler(CategorySelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            label1.Location = new System.Drawing.Point(21, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(195, 16);
            label1.TabIndex = 13;
            label1.Text = @"Оберіть категорію для друку";
            // 
            // printDocument1
            // 
            printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocument1PrintPage);
            // 
            // printPreviewControl1
            // 
            printPreviewControl1.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                             | AnchorStyles.Left)
                                                            | AnchorStyles.Right)));
            printPreviewControl1.AutoZoom = false;
            printPreviewControl1.Document = printDocument1;
            printPreviewControl1.Location = new System.Drawing.Point(8, 8);
            printPreviewControl1.Name = "printPreviewControl1";
            printPreviewControl1.Size = new System.Drawing.Size(542, 543);
            printPreviewControl1.TabIndex = 14;
            printPreviewControl1.UseAntiAlias = true;
            printPreviewControl1.Zoom = 0.12318220701454234D;
            // 
            // MyPrintDialog
            // 
            MyPrintDialog.Document = printDocument1;
            MyPrintDialog.UseEXDialog = true;
            // 
            // Preview
            // 
            Preview.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            Preview.Enabled = false;
            Preview.Location = new System.Drawing.Point(81, 3);
            Preview.Name = "Preview";
            Preview.Size = new System.Drawing.Size(75, 23);
            Preview.TabIndex = 15;
            Preview.Text = @"Перегляд";
            Preview.UseVisualStyleBackColor = true;
            Preview.Click += new System.EventHandler(PreviewClick);
            // 
            // saveDraws
            // 
            saveDraws.DefaultExt = "png";
            saveDraws.Filter = @"Зображення (*.png)|*.png";
            // 
            // SaveImage
            // 
            SaveImage.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            SaveImage.Enabled = false;
            SaveImage.Location = new System.Drawing.Point(0, 32);
            SaveImage.Name = "SaveImage";
            SaveImage.Size = new System.Drawing.Size(237, 23);
            SaveImage.TabIndex = 16;
            SaveImage.Text = @"Зберегти сітку в файл";
            SaveImage.UseVisualStyleBackColor = true;
            SaveImage.Click += new System.EventHandler(SaveImageClick);
            // 
            // panel1
            // 
            panel1.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            panel1.AutoSize = true;
            panel1.Controls.Add(Print);
            panel1.Controls.Add(SaveImage);
            panel1.Controls.Add(Cancel);
            panel1.Controls.Add(Preview);
            panel1.Location = new System.Drawing.Point(556, 129);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(236, 67);
            panel1.TabIndex = 17;
            // 
            // checkBoxShowReferee
            // 
            checkBoxShowReferee.Anchor = ((AnchorStyles) (AnchorStyles.Top | AnchorStyles.Right));
            checkBoxShowReferee.AutoSize = true;
            checkBoxShowReferee.Location = new System.Drawing.Point(556, 202);
            checkBoxShowReferee.Name = "checkBoxShowReferee";
            checkBoxShowReferee.Size = new System.Drawing.Size(127, 17);
            checkBoxShowReferee.TabIndex = 26;
            checkBoxShowReferee.Text = @"Відображати рефері";
            checkBoxShowReferee.UseVisualStyleBackColor = true;
            // 
            // PrintNets
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Cancel;
            ClientSize = new System.Drawing.Size(804, 563);
            Controls.Add(checkBoxShowReferee);
            Controls.Add(panel1);
            Controls.Add(printPreviewControl1);
            Controls.Add(panel2);
            DoubleBuffered = true;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(514, 232);
            Name = "PrintNets";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = @"Друк сіток";
            Resize += new System.EventHandler(PrintNetsResize);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (numericUpDown1)).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PrintPreviewControl printPreviewControl1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Draw;
        private System.Windows.Forms.ComboBox Category;
        private System.Windows.Forms.PrintDialog MyPrintDialog;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.SaveFileDialog saveDraws;
        private System.Windows.Forms.CheckBox isConsolationRounds;
        private Label label4;
        private Label label5;
        private Button Preview;
        private Button SaveImage;
        private Button Print;
    }
}
