/*
 * A small dialog that lists the draw history of a chosen age category. The constructor fills
 * Category with the tournament's active age categories and names the draw types, and both combo
 * boxes share one SelectedIndexChanged handler. Choosing a category refills Draw with the main and
 * qualification names and selects the first, which fires the handler again for Draw; that branch
 * maps the chosen name back to its type key and binds the list box to the matching history.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using pt;

namespace TournamentsPlanner
{
    public class DrawsHistory : Form
    {
        public DrawsHistory()
        {
            InitializeComponent();

            Category.Items.Clear();
            foreach (var ageCat in Singleton.Instance.Tournament.GetActiveAgeCategories())
            {
                Category.Items.Add(ageCat);
            }

            // Ініцалізирувати назви сіток
            _draws = new Dictionary<int, string> {
                { 0, Properties.Resources.String_Draw_Main },
                { 1, Properties.Resources.String_Draw_Qual },
                { (int)Consolations.C17, string.Format(Properties.Resources.NetsNew_ConsolationDraw, (int)Consolations.C17) },
            };
        }

        #region Реквізити

        /// <summary>
        /// Типи сіток згідно з назвами
        /// </summary>
        private readonly Dictionary<int, string> _draws;

        #endregion

        #region Обробники подій

        private void ComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The index comes from the full category list, not the active one, so it follows the
            // tournament's own numbering; it is -1 when nothing matches, and then no history is
            // shown.
            int ageCatIndex = Singleton.Instance.Tournament.GetAgeCategories().FindIndex(a => a == Category.SelectedItem);
            if (((ComboBox)sender).Name == "Category")
            {
                Draw.Items.Clear();
                Draw.Items.Add(_draws[0]);
                Draw.Items.Add(_draws[1]);
                // Going from -1 to 0 raises SelectedIndexChanged on Draw, so the list fills at
                // once for the main draw.
                Draw.SelectedIndex = 0;
            }

            if (((ComboBox)sender).Name == "Draw")
            {
                int type = 0; // 0 = MainDraw, 1 = Qual
                // The type is found by matching the display name; if no name matches, type stays
                // 0.
                foreach (var pair in _draws)
                {
                    if (pair.Value == (string)Draw.SelectedItem)
                    {
                        type = pair.Key;
                        break;
                    }
                }

                if (ageCatIndex >= 0)
                {
                    if (type == 0) // Основна сітка
                    {
                        // When IsGroup is true for the category, the main draw history comes from
                        // the group grid instead.
                        if (Singleton.Instance.Tournament.IsGroup(ageCatIndex))
                        {
                            listBox1.DataSource = Singleton.Instance.Tournament.GetGroupGridHistory(ageCatIndex);
                        }
                        else
                        {
                            listBox1.DataSource = Singleton.Instance.Tournament.GetMainGridHistory(ageCatIndex);
                        }
                    }
                    else if (type == 1) // сітка Кваліфікації
                    {
                        listBox1.DataSource = Singleton.Instance.Tournament.GetQualGridHistory(ageCatIndex);
                    }
                }
            }
        }

        #endregion

        #region Код, що згенерований конструктором форм Windows

        /// <summary>
        /// Обов'язкова змінна конструктора.
        /// </summary>
        private IContainer components = null;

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

        private ComboBox Draw;
        private ComboBox Category;
        private ListBox listBox1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Draw = new ComboBox();
            Category = new ComboBox();
            listBox1 = new ListBox();
            var labelNet = new Label();
            var label1 = new Label();
            SuspendLayout();
            //
            // labelNet
            //
            labelNet.AutoSize = true;
            labelNet.Location = new System.Drawing.Point(9, 36);
            labelNet.Name = "labelNet";
            labelNet.Size = new System.Drawing.Size(33, 13);
            labelNet.TabIndex = 9;
            labelNet.Text = "Сітка";
            // 
            // Draw
            // 
            Draw.AutoCompleteMode = AutoCompleteMode.Suggest;
            Draw.AutoCompleteSource = AutoCompleteSource.ListItems;
            Draw.DropDownStyle = ComboBoxStyle.DropDownList;
            Draw.FormattingEnabled = true;
            Draw.Location = new System.Drawing.Point(71, 33);
            Draw.Name = "Draw";
            Draw.Size = new System.Drawing.Size(121, 21);
            Draw.TabIndex = 8;
            Draw.TabStop = false;
            Draw.SelectedIndexChanged += ComboBoxSelectedIndexChanged;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(9, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(56, 13);
            label1.TabIndex = 6;
            label1.Text = "Категорія";
            // 
            // Category
            // 
            Category.DropDownStyle = ComboBoxStyle.DropDownList;
            Category.FormattingEnabled = true;
            Category.Location = new System.Drawing.Point(71, 6);
            Category.Name = "Category";
            Category.Size = new System.Drawing.Size(121, 21);
            Category.TabIndex = 7;
            Category.TabStop = false;
            Category.SelectedIndexChanged += ComboBoxSelectedIndexChanged;
            //
            // listBox1
            //
            listBox1.FormattingEnabled = true;
            listBox1.Location = new System.Drawing.Point(12, 60);
            listBox1.Name = "listBox1";
            listBox1.Size = new System.Drawing.Size(180, 147);
            listBox1.TabIndex = 10;
            // 
            // DrawsHistory
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(204, 218);
            Controls.Add(listBox1);
            Controls.Add(labelNet);
            Controls.Add(Draw);
            Controls.Add(label1);
            Controls.Add(Category);
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(220, 256);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(220, 256);
            Name = "DrawsHistory";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Історія жеребкування сіток";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
