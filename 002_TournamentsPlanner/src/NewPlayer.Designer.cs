namespace TournamentsPlanner
{
    partial class NewPlayer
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
            this.playerProperties = new System.Windows.Forms.PropertyGrid();
            Ok = new System.Windows.Forms.Button();
            cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // playerProperties
            // 
            this.playerProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.playerProperties.Location = new System.Drawing.Point(12, 12);
            this.playerProperties.Name = "playerProperties";
            this.playerProperties.PropertySort = System.Windows.Forms.PropertySort.NoSort;
            this.playerProperties.Size = new System.Drawing.Size(360, 300);
            this.playerProperties.TabIndex = 0;
            this.playerProperties.ToolbarVisible = false;
            // 
            // Ok
            // 
            Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            Ok.Location = new System.Drawing.Point(216, 318);
            Ok.Name = "Ok";
            Ok.Size = new System.Drawing.Size(75, 23);
            Ok.TabIndex = 1;
            Ok.Text = "Прийняти";
            Ok.UseVisualStyleBackColor = true;
            // 
            // cancel
            // 
            cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(297, 318);
            cancel.Name = "cancel";
            cancel.Size = new System.Drawing.Size(75, 23);
            cancel.TabIndex = 2;
            cancel.Text = "Скасувати";
            cancel.UseVisualStyleBackColor = true;
            // 
            // NewPlayer
            // 
            this.AcceptButton = Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = cancel;
            this.ClientSize = new System.Drawing.Size(384, 353);
            this.Controls.Add(this.playerProperties);
            this.Controls.Add(Ok);
            this.Controls.Add(cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "NewPlayer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Новий гравець";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PropertyGrid playerProperties;
    }
}
