namespace TournamentsPlanner.TimeTable
{
    partial class DayPropety
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.Label labelCourts;
            System.Windows.Forms.Label labelRounds;
            System.Windows.Forms.Label labelFreeText;
            System.Windows.Forms.Button Ok;
            System.Windows.Forms.Button cancel;
            this.courtsList = new System.Windows.Forms.CheckedListBox();
            this.rounds = new MyNumericUpDown();
            this.freeText = new System.Windows.Forms.TextBox();
            labelCourts = new System.Windows.Forms.Label();
            labelRounds = new System.Windows.Forms.Label();
            labelFreeText = new System.Windows.Forms.Label();
            Ok = new System.Windows.Forms.Button();
            cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.rounds)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCourts
            // 
            labelCourts.AutoSize = true;
            labelCourts.Location = new System.Drawing.Point(12, 9);
            labelCourts.Name = "labelCourts";
            labelCourts.Size = new System.Drawing.Size(38, 13);
            labelCourts.TabIndex = 0;
            labelCourts.Text = "Корти";
            // 
            // courtsList
            // 
            this.courtsList.CheckOnClick = true;
            this.courtsList.FormattingEnabled = true;
            this.courtsList.Location = new System.Drawing.Point(12, 25);
            this.courtsList.Name = "courtsList";
            this.courtsList.Size = new System.Drawing.Size(170, 244);
            this.courtsList.TabIndex = 1;
            // 
            // labelRounds
            // 
            labelRounds.AutoSize = true;
            labelRounds.Location = new System.Drawing.Point(194, 9);
            labelRounds.Name = "labelRounds";
            labelRounds.Size = new System.Drawing.Size(83, 13);
            labelRounds.TabIndex = 2;
            labelRounds.Text = "Кількість турів";
            // 
            // rounds
            // 
            this.rounds.Location = new System.Drawing.Point(197, 25);
            this.rounds.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.rounds.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rounds.Name = "rounds";
            this.rounds.Size = new System.Drawing.Size(80, 20);
            this.rounds.TabIndex = 3;
            this.rounds.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelFreeText
            // 
            labelFreeText.AutoSize = true;
            labelFreeText.Location = new System.Drawing.Point(194, 53);
            labelFreeText.Name = "labelFreeText";
            labelFreeText.Size = new System.Drawing.Size(76, 13);
            labelFreeText.TabIndex = 4;
            labelFreeText.Text = "Вільний текст";
            // 
            // freeText
            // 
            this.freeText.AcceptsReturn = true;
            this.freeText.Location = new System.Drawing.Point(197, 69);
            this.freeText.Multiline = true;
            this.freeText.Name = "freeText";
            this.freeText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.freeText.Size = new System.Drawing.Size(175, 200);
            this.freeText.TabIndex = 5;
            // 
            // Ok
            // 
            Ok.Location = new System.Drawing.Point(216, 296);
            Ok.Name = "Ok";
            Ok.Size = new System.Drawing.Size(75, 23);
            Ok.TabIndex = 6;
            Ok.Text = "Прийняти";
            Ok.UseVisualStyleBackColor = true;
            Ok.Click += new System.EventHandler(this.OkClick);
            // 
            // cancel
            // 
            cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(297, 296);
            cancel.Name = "cancel";
            cancel.Size = new System.Drawing.Size(75, 23);
            cancel.TabIndex = 7;
            cancel.Text = "Скасувати";
            cancel.UseVisualStyleBackColor = true;
            // 
            // DayPropety
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = cancel;
            this.ClientSize = new System.Drawing.Size(384, 331);
            this.Controls.Add(labelCourts);
            this.Controls.Add(this.courtsList);
            this.Controls.Add(labelRounds);
            this.Controls.Add(this.rounds);
            this.Controls.Add(labelFreeText);
            this.Controls.Add(this.freeText);
            this.Controls.Add(Ok);
            this.Controls.Add(cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DayPropety";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Властивості дня";
            ((System.ComponentModel.ISupportInitialize)(this.rounds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckedListBox courtsList;
        private System.Windows.Forms.NumericUpDown rounds;
        private System.Windows.Forms.TextBox freeText;
    }
}
