using System.Windows.Forms;
using System.Drawing;

namespace TournamentsPlanner
{
    partial class Draw
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private NumericUpDown countLL;
        private Button DrawStart;
        private Label gridSize;
        private Label countPlayers;
        private Label countX;
        private TextBox Pl1;
        private TextBox Pl2;
        private Label label5;
        private Label label6;
        private Panel Common;
        private Panel Group;
        private Panel Choice;
        private RadioButton groupChoice;
        private RadioButton olimpChoice;
        private Button Next;
        private Panel panel1;
        private Label groupCountPlayers;
        private Label label8;
        private Label label9;
        private Label label10;
        private NumericUpDown numericUpDown2;
        private NumericUpDown numericUpDown1;
        private CheckBox checkBox1;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            countLL = new MyNumericUpDown();
            DrawStart = new Button();
            gridSize = new Label();
            countPlayers = new Label();
            countX = new Label();
            Pl1 = new TextBox();
            Pl2 = new TextBox();
            label5 = new Label();
            label6 = new Label();
            Common = new Panel();
            Group = new Panel();
            numericUpDown2 = new MyNumericUpDown();
            numericUpDown1 = new MyNumericUpDown();
            checkBox1 = new CheckBox();
            groupCountPlayers = new Label();
            label8 = new Label();
            label9 = new Label();
            label10 = new Label();
            Choice = new Panel();

            groupChoice = new RadioButton();
            olimpChoice = new RadioButton();

            Next = new Button();

            Label labelchoice = new Label();
            Button Close = new Button();

            panel1 = new Panel();

            ((System.ComponentModel.ISupportInitialize)(countLL)).BeginInit();
            Common.SuspendLayout();
            Group.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).BeginInit();
            Choice.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // labelchoice
            // 
            labelchoice.AutoSize = true;
            labelchoice.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (204)));
            labelchoice.Location = new Point(25, 18);
            labelchoice.MaximumSize = new Size(200, 0);
            labelchoice.Name = "label7";
            labelchoice.Size = new Size(183, 16);
            labelchoice.TabIndex = 6;
            labelchoice.Text = "Вибір системи проведення";
            // 
            // Cancel
            // 
            Close.DialogResult = DialogResult.Cancel;
            Close.Location = new Point(170, 169);

            Close.Name = "Cancel";
            Close.Size = new Size(75, 23);
            Close.TabIndex = 6;
            Close.Text = "Скасувати";
            Close.UseVisualStyleBackColor = true;

            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(3, 0);
            label1.Name = "label1";
            label1.Size = new Size(70, 13);
            label1.TabIndex = 0;
            label1.Text = "Розмір сітки";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(3, 22);
            label2.Name = "label2";
            label2.Size = new Size(93, 13);
            label2.TabIndex = 1;
            label2.Text = "Кількість гравців";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(3, 44);
            label3.Name = "label3";
            label3.Size = new Size(81, 13);
            label3.TabIndex = 2;
            label3.Text = "Кількість Q/LL";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(3, 68);
            label4.Name = "label4";
            label4.Size = new Size(63, 13);
            label4.TabIndex = 3;
            label4.Text = "Кількість X";
            // 
            // countLL
            // 
            countLL.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (204)));
            countLL.Location = new Point(180, 42);
            countLL.Name = "countLL";
            countLL.Size = new Size(43, 20);
            countLL.TabIndex = 4;
            countLL.ValueChanged += CountLLValueChanged;
            // 
            // DrawStart
            // 
            DrawStart.Location = new Point(13, 169);
            DrawStart.Name = "DrawStart";
            DrawStart.Size = new Size(75, 23);
            DrawStart.TabIndex = 5;
            DrawStart.Text = "Жеребкувати";
            DrawStart.UseVisualStyleBackColor = true;
            DrawStart.Click += DrawStartClick;
            // 
            // gridSize
            // 
            gridSize.AutoSize = true;
            gridSize.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (204)));
            gridSize.Location = new Point(180, 0);
            gridSize.Name = "gridSize";
            gridSize.RightToLeft = RightToLeft.Yes;
            gridSize.Size = new Size(14, 13);
            gridSize.TabIndex = 7;
            gridSize.Text = "0";
            gridSize.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // countPlayers
            // 
            countPlayers.AutoSize = true;
            countPlayers.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte) (204)));
            countPlayers.Location = new Point(180, 22);
            countPlayers.Name = "countPlayers";
            countPlayers.RightToLeft = RightToLeft.Yes;
            countPlayers.Size = new Size(14, 13);
            countPlayers.TabIndex = 8;
            countPlayers.Text = "0";
            countPlayers.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // countX
            // 
            countX.AutoSize = true;
            countX.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (204)));
            countX.Location = new Point(180, 65);
            countX.Name = "countX";
            countX.RightToLeft = RightToLeft.Yes;
            countX.Size = new Size(14, 13);
            countX.TabIndex = 9;
            countX.Text = "0";
            countX.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Pl1
            // 
            Pl1.Location = new Point(123, 93);
            Pl1.Name = "Pl1";
            Pl1.Size = new Size(100, 20);
            Pl1.TabIndex = 10;
            // 
            // Pl2
            // 
            Pl2.Location = new Point(123, 123);
            Pl2.Name = "Pl2";
            Pl2.Size = new Size(100, 20);
            Pl2.TabIndex = 11;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(3, 96);
            label5.Name = "label5";
            label5.Size = new Size(114, 13);
            label5.TabIndex = 12;
            label5.Text = "Представник гравців";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(3, 126);
            label6.Name = "label6";
            label6.Size = new Size(114, 13);
            label6.TabIndex = 13;
            label6.Text = "Представник гравців";
            // 
            // Common
            // 
            Common.Controls.Add(label1);
            Common.Controls.Add(label2);
            Common.Controls.Add(label3);
            Common.Controls.Add(label4);
            Common.Controls.Add(countLL);
            Common.Controls.Add(countX);
            Common.Controls.Add(countPlayers);
            Common.Controls.Add(gridSize);
            Common.Location = new Point(0, 0);
            Common.Name = "Common";
            Common.Size = new Size(232, 87);
            Common.TabIndex = 14;
            //
            // Group
            //
            Group.Controls.Add(numericUpDown2);
            Group.Controls.Add(numericUpDown1);
            Group.Controls.Add(checkBox1);
            Group.Controls.Add(groupCountPlayers);
            Group.Controls.Add(label8);
            Group.Controls.Add(label9);
            Group.Controls.Add(label10);
            Group.Location = new Point(0, 0);
            Group.Name = "Group";
            Group.Size = new Size(232, 87);
            Group.TabIndex = 15;
            Group.Visible = false;
            // 
            // numericUpDown2
            // 
            numericUpDown2.Location = new Point(141, 42);
            numericUpDown2.Maximum = new decimal(new int[] {
                64,
                0,
                0,
                0});
            numericUpDown2.Name = "numericUpDown2";
            numericUpDown2.Size = new Size(42, 20);
            numericUpDown2.TabIndex = 12;
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new Point(141, 3);
            numericUpDown1.Maximum = new decimal(new int[] {
                32,
                0,
                0,
                0});
            numericUpDown1.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new Size(42, 20);
            numericUpDown1.TabIndex = 11;
            numericUpDown1.Value = new decimal(new int[] {
                1,
                0,
                0,
                0});
            numericUpDown1.ValueChanged += NumericUpDown1ValueChanged;
            // 
            // checkBox1
            // 
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(6, 68);
            checkBox1.Margin = new Padding(0, 3, 3, 3);
            checkBox1.MinimumSize = new Size(160, 17);
            checkBox1.Name = "checkBox1";
            checkBox1.RightToLeft = RightToLeft.Yes;
            checkBox1.Size = new Size(160, 17);
            checkBox1.TabIndex = 10;
            checkBox1.Text = "Комбінована система";
            checkBox1.TextAlign = ContentAlignment.MiddleRight;
            checkBox1.UseVisualStyleBackColor = true;
            // 
            // groupCountPlayers
            // 
            groupCountPlayers.AutoSize = true;
            groupCountPlayers.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (204)));
            groupCountPlayers.Location = new Point(141, 26);
            groupCountPlayers.Name = "groupCountPlayers";
            groupCountPlayers.RightToLeft = RightToLeft.Yes;
            groupCountPlayers.Size = new Size(0, 13);
            groupCountPlayers.TabIndex = 9;
            groupCountPlayers.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(3, 5);
            label8.Name = "label8";
            label8.Size = new Size(78, 13);
            label8.TabIndex = 4;
            label8.Text = "Кількість груп";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(3, 26);
            label9.Name = "label9";
            label9.Size = new Size(93, 13);
            label9.TabIndex = 5;
            label9.Text = "Кількість гравців";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(3, 44);
            label10.Name = "label10";
            label10.Size = new Size(87, 13);
            label10.TabIndex = 6;
            label10.Text = "Кількість сіяних";
            // 
            // Choice
            //
            Choice.Controls.Add(labelchoice);
            Choice.Controls.Add(groupChoice);
            Choice.Controls.Add(olimpChoice);
            Choice.Location = new Point(12, 12);
            Choice.Name = "Choice";
            Choice.Size = new Size(232, 151);
            Choice.TabIndex = 16;
            Choice.Visible = false;

            //
            // groupChoice
            //
            groupChoice.AutoSize = true;

            groupChoice.Location = new Point(73, 83);
            groupChoice.MinimumSize = new Size(87, 17);
            groupChoice.Name = "groupChoice";
            groupChoice.RightToLeft = RightToLeft.Yes;
            groupChoice.Size = new Size(87, 17);
            groupChoice.TabIndex = 5;
            groupChoice.Text = "Кругова";
            groupChoice.TextAlign = ContentAlignment.MiddleRight;
            groupChoice.UseVisualStyleBackColor = true;
            //
            // olimpChoice
            //
            olimpChoice.AutoSize = true;
            olimpChoice.Checked = true;
            olimpChoice.Location = new Point(73, 60);
            olimpChoice.Name = "olimpChoice";
            olimpChoice.RightToLeft = RightToLeft.Yes;
            olimpChoice.Size = new Size(87, 17);
            olimpChoice.TabIndex = 4;
            olimpChoice.TabStop = true;
            olimpChoice.Text = "Олімпійська";
            olimpChoice.UseVisualStyleBackColor = true;

            //
            // Next
            //
            Next.Location = new Point(13, 169);
            Next.Name = "Next";
            Next.Size = new Size(75, 23);
            Next.TabIndex = 17;
            Next.Text = "Далі";
            Next.UseVisualStyleBackColor = true;
            Next.Visible = false;
            Next.Click += NextClick;

            //Panel1
            panel1.Controls.Add(label6);
            panel1.Controls.Add(label5);
            panel1.Controls.Add(Pl1);
            panel1.Controls.Add(Pl2);
            panel1.Controls.Add(Group);
            panel1.Controls.Add(Common);
            panel1.Location = new Point(13, 12);
            panel1.Name = "panel1";
            panel1.Size = new Size(232, 151);
            panel1.TabIndex = 18;
            panel1.Visible = false;

            // Draw
            //
            AcceptButton = DrawStart;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Close;

            ClientSize = new Size(248, 198);
            ControlBox = false;
            Controls.Add(Next);
            Controls.Add(DrawStart);
            Controls.Add(Close);
            Controls.Add(panel1);
            Controls.Add(Choice);
            MaximumSize = new Size(264, 237);
            MinimumSize = new Size(264, 237);
            Name = "Draw";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Жеребкування";
            ((System.ComponentModel.ISupportInitialize)(countLL)).EndInit();
            Common.ResumeLayout(false);
            Common.PerformLayout();
            Group.ResumeLayout(false);
            Group.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(numericUpDown1)).EndInit();
            Choice.ResumeLayout(false);
            Choice.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
