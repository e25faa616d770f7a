namespace TournamentsPlanner.TimeTable
{
    partial class Heading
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
            System.Windows.Forms.Button Ok;
            System.Windows.Forms.Button cancel;
            this.headingText = new System.Windows.Forms.TextBox();
            Ok = new System.Windows.Forms.Button();
            cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // headingText
            // 
            this.headingText.AcceptsReturn = true;
            this.headingText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headingText.Location = new System.Drawing.Point(12, 12);
            this.headingText.Multiline = true;
            this.headingText.Name = "headingText";
            this.headingText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.headingText.Size = new System.Drawing.Size(360, 100);
            this.headingText.TabIndex = 0;
            // 
            // Ok
            // 
            Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            Ok.Location = new System.Drawing.Point(216, 118);
            Ok.Name = "Ok";
            Ok.Size = new System.Drawing.Size(75, 23);
            Ok.TabIndex = 1;
            Ok.Text = "Прийняти";
            Ok.UseVisualStyleBackColor = true;
            Ok.Click += new System.EventHandler(this.OkClick);
            // 
            // cancel
            // 
            cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(297, 118);
            cancel.Name = "cancel";
            cancel.Size = new System.Drawing.Size(75, 23);
            cancel.TabIndex = 2;
            cancel.Text = "Скасувати";
            cancel.UseVisualStyleBackColor = true;
            // 
            // Heading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = cancel;
            this.ClientSize = new System.Drawing.Size(384, 153);
            this.Controls.Add(this.headingText);
            this.Controls.Add(Ok);
            this.Controls.Add(cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 150);
            this.Name = "Heading";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Heading";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox headingText;
    }
}
