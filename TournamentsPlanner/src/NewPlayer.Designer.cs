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
            System.Windows.Forms.Label labelCode;
            System.Windows.Forms.Label labelLastName;
            System.Windows.Forms.Label labelFirstName;
            System.Windows.Forms.Label labelCity;
            System.Windows.Forms.Label labelBirthDate;
            System.Windows.Forms.Label labelSex;
            System.Windows.Forms.Label labelRating;
            System.Windows.Forms.Button Ok;
            System.Windows.Forms.Button cancel;
            labelCode = new System.Windows.Forms.Label();
            this.code = new System.Windows.Forms.TextBox();
            labelLastName = new System.Windows.Forms.Label();
            this.lastName = new System.Windows.Forms.TextBox();
            labelFirstName = new System.Windows.Forms.Label();
            this.firstName = new System.Windows.Forms.TextBox();
            labelCity = new System.Windows.Forms.Label();
            this.city = new System.Windows.Forms.TextBox();
            labelBirthDate = new System.Windows.Forms.Label();
            this.birthDate = new System.Windows.Forms.DateTimePicker();
            labelSex = new System.Windows.Forms.Label();
            this.sex = new System.Windows.Forms.ComboBox();
            labelRating = new System.Windows.Forms.Label();
            this.rating = new MyNumericUpDown();
            Ok = new System.Windows.Forms.Button();
            cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.rating)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCode
            // 
            labelCode.AutoSize = true;
            labelCode.Location = new System.Drawing.Point(12, 15);
            labelCode.Name = "labelCode";
            labelCode.TabIndex = 0;
            labelCode.Text = "Код";
            // 
            // code
            // 
            this.code.Location = new System.Drawing.Point(120, 12);
            this.code.Name = "code";
            this.code.Size = new System.Drawing.Size(170, 20);
            this.code.TabIndex = 1;
            // 
            // labelLastName
            // 
            labelLastName.AutoSize = true;
            labelLastName.Location = new System.Drawing.Point(12, 41);
            labelLastName.Name = "labelLastName";
            labelLastName.TabIndex = 2;
            labelLastName.Text = "Прізвище";
            // 
            // lastName
            // 
            this.lastName.Location = new System.Drawing.Point(120, 38);
            this.lastName.Name = "lastName";
            this.lastName.Size = new System.Drawing.Size(170, 20);
            this.lastName.TabIndex = 3;
            // 
            // labelFirstName
            // 
            labelFirstName.AutoSize = true;
            labelFirstName.Location = new System.Drawing.Point(12, 67);
            labelFirstName.Name = "labelFirstName";
            labelFirstName.TabIndex = 4;
            labelFirstName.Text = "Ім'я";
            // 
            // firstName
            // 
            this.firstName.Location = new System.Drawing.Point(120, 64);
            this.firstName.Name = "firstName";
            this.firstName.Size = new System.Drawing.Size(170, 20);
            this.firstName.TabIndex = 5;
            // 
            // labelCity
            // 
            labelCity.AutoSize = true;
            labelCity.Location = new System.Drawing.Point(12, 93);
            labelCity.Name = "labelCity";
            labelCity.TabIndex = 6;
            labelCity.Text = "Місто";
            // 
            // city
            // 
            this.city.Location = new System.Drawing.Point(120, 90);
            this.city.Name = "city";
            this.city.Size = new System.Drawing.Size(170, 20);
            this.city.TabIndex = 7;
            // 
            // labelBirthDate
            // 
            labelBirthDate.AutoSize = true;
            labelBirthDate.Location = new System.Drawing.Point(12, 119);
            labelBirthDate.Name = "labelBirthDate";
            labelBirthDate.TabIndex = 8;
            labelBirthDate.Text = "Дата народження";
            // 
            // birthDate
            // 
            this.birthDate.Location = new System.Drawing.Point(120, 116);
            this.birthDate.Name = "birthDate";
            this.birthDate.Size = new System.Drawing.Size(170, 20);
            this.birthDate.TabIndex = 9;
            this.birthDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // labelSex
            // 
            labelSex.AutoSize = true;
            labelSex.Location = new System.Drawing.Point(12, 145);
            labelSex.Name = "labelSex";
            labelSex.TabIndex = 10;
            labelSex.Text = "Стать";
            // 
            // sex
            // 
            this.sex.Location = new System.Drawing.Point(120, 142);
            this.sex.Name = "sex";
            this.sex.Size = new System.Drawing.Size(170, 20);
            this.sex.TabIndex = 11;
            this.sex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sex.Items.AddRange(new object[] { "Чоловіча", "Жіноча" });
            // 
            // labelRating
            // 
            labelRating.AutoSize = true;
            labelRating.Location = new System.Drawing.Point(12, 171);
            labelRating.Name = "labelRating";
            labelRating.TabIndex = 12;
            labelRating.Text = "Рейтинг";
            // 
            // rating
            // 
            this.rating.Location = new System.Drawing.Point(120, 168);
            this.rating.Name = "rating";
            this.rating.Size = new System.Drawing.Size(170, 20);
            this.rating.TabIndex = 13;
            this.rating.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // Ok
            // 
            Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            Ok.Location = new System.Drawing.Point(134, 204);
            Ok.Name = "Ok";
            Ok.Size = new System.Drawing.Size(75, 23);
            Ok.TabIndex = 14;
            Ok.Text = "Прийняти";
            Ok.UseVisualStyleBackColor = true;
            // 
            // cancel
            // 
            cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancel.Location = new System.Drawing.Point(215, 204);
            cancel.Name = "cancel";
            cancel.Size = new System.Drawing.Size(75, 23);
            cancel.TabIndex = 15;
            cancel.Text = "Скасувати";
            cancel.UseVisualStyleBackColor = true;
            // 
            // NewPlayer
            // 
            this.AcceptButton = Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = cancel;
            this.ClientSize = new System.Drawing.Size(302, 239);
            this.Controls.Add(labelCode);
            this.Controls.Add(this.code);
            this.Controls.Add(labelLastName);
            this.Controls.Add(this.lastName);
            this.Controls.Add(labelFirstName);
            this.Controls.Add(this.firstName);
            this.Controls.Add(labelCity);
            this.Controls.Add(this.city);
            this.Controls.Add(labelBirthDate);
            this.Controls.Add(this.birthDate);
            this.Controls.Add(labelSex);
            this.Controls.Add(this.sex);
            this.Controls.Add(labelRating);
            this.Controls.Add(this.rating);
            this.Controls.Add(Ok);
            this.Controls.Add(cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewPlayer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Новий гравець";
            ((System.ComponentModel.ISupportInitialize)(this.rating)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox code;
        private System.Windows.Forms.TextBox lastName;
        private System.Windows.Forms.TextBox firstName;
        private System.Windows.Forms.TextBox city;
        private System.Windows.Forms.DateTimePicker birthDate;
        private System.Windows.Forms.ComboBox sex;
        private System.Windows.Forms.NumericUpDown rating;
    }
}
