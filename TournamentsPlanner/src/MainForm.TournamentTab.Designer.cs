using System.Windows.Forms;
using TournamentsPlanner.Print;

namespace TournamentsPlanner
{
    public partial class MainForm
    {
        /// <summary>
        /// Вкладка "Турнір": реквізити, категорії, судді, корти, звіти.
        /// </summary>
        partial void InitializeTournamentTab()
        {
            System.Windows.Forms.GroupBox infoGroup;
            System.Windows.Forms.GroupBox refereesGroup;
            System.Windows.Forms.GroupBox courtsGroup;
            System.Windows.Forms.GroupBox categoriesGroup;
            System.Windows.Forms.GroupBox reportsGroup;
            System.Windows.Forms.Label labelInfoName;
            System.Windows.Forms.Label labelInfoCity;
            System.Windows.Forms.Label labelInfoStart;
            System.Windows.Forms.Label labelInfoEnd;
            System.Windows.Forms.Label labelInfoKey;
            System.Windows.Forms.Button infoSave;
            System.Windows.Forms.Label labelRefereeLastName;
            System.Windows.Forms.Label labelRefereeFirstName;
            System.Windows.Forms.Button refereeAdd;
            System.Windows.Forms.Button refereeUpdate;
            System.Windows.Forms.Button refereeDelete;
            System.Windows.Forms.Button refereeMain;
            System.Windows.Forms.Label labelCourtName;
            System.Windows.Forms.Button courtAdd;
            System.Windows.Forms.Button courtUpdate;
            System.Windows.Forms.Button courtDelete;
            System.Windows.Forms.Label labelCategorySettingsChoice;
            System.Windows.Forms.Label labelCategoryMainSize;
            System.Windows.Forms.Label labelCategoryQualSize;
            System.Windows.Forms.Label labelCategoryQualWin;
            System.Windows.Forms.Label labelCategoryConsolation;
            System.Windows.Forms.Button categoryApply;
            System.Windows.Forms.Label labelReportViolation;
            System.Windows.Forms.Label labelReportHardViolation;
            System.Windows.Forms.Label labelReportMainReferee;
            System.Windows.Forms.Label labelReportDirector;
            System.Windows.Forms.Label labelFouls;
            System.Windows.Forms.Button foulAdd;
            System.Windows.Forms.Button foulClear;
            System.Windows.Forms.Label labelSponsors;
            System.Windows.Forms.Label labelBallSponsorImage;
            infoGroup = new System.Windows.Forms.GroupBox();
            refereesGroup = new System.Windows.Forms.GroupBox();
            courtsGroup = new System.Windows.Forms.GroupBox();
            categoriesGroup = new System.Windows.Forms.GroupBox();
            reportsGroup = new System.Windows.Forms.GroupBox();
            labelInfoName = new System.Windows.Forms.Label();
            labelInfoCity = new System.Windows.Forms.Label();
            labelInfoStart = new System.Windows.Forms.Label();
            labelInfoEnd = new System.Windows.Forms.Label();
            labelInfoKey = new System.Windows.Forms.Label();
            infoSave = new System.Windows.Forms.Button();
            labelRefereeLastName = new System.Windows.Forms.Label();
            labelRefereeFirstName = new System.Windows.Forms.Label();
            refereeAdd = new System.Windows.Forms.Button();
            refereeUpdate = new System.Windows.Forms.Button();
            refereeDelete = new System.Windows.Forms.Button();
            refereeMain = new System.Windows.Forms.Button();
            labelCourtName = new System.Windows.Forms.Label();
            courtAdd = new System.Windows.Forms.Button();
            courtUpdate = new System.Windows.Forms.Button();
            courtDelete = new System.Windows.Forms.Button();
            labelCategorySettingsChoice = new System.Windows.Forms.Label();
            labelCategoryMainSize = new System.Windows.Forms.Label();
            labelCategoryQualSize = new System.Windows.Forms.Label();
            labelCategoryQualWin = new System.Windows.Forms.Label();
            labelCategoryConsolation = new System.Windows.Forms.Label();
            categoryApply = new System.Windows.Forms.Button();
            labelReportViolation = new System.Windows.Forms.Label();
            labelReportHardViolation = new System.Windows.Forms.Label();
            labelReportMainReferee = new System.Windows.Forms.Label();
            labelReportDirector = new System.Windows.Forms.Label();
            labelFouls = new System.Windows.Forms.Label();
            foulAdd = new System.Windows.Forms.Button();
            foulClear = new System.Windows.Forms.Button();
            labelSponsors = new System.Windows.Forms.Label();
            labelBallSponsorImage = new System.Windows.Forms.Label();
            this.infoName = new System.Windows.Forms.TextBox();
            this.infoCity = new System.Windows.Forms.TextBox();
            this.infoStart = new System.Windows.Forms.DateTimePicker();
            this.infoEnd = new System.Windows.Forms.DateTimePicker();
            this.infoKey = new System.Windows.Forms.TextBox();
            this.infoValid = new System.Windows.Forms.Label();
            this.refereeEditList = new System.Windows.Forms.ListBox();
            this.refereeLastName = new System.Windows.Forms.TextBox();
            this.refereeFirstName = new System.Windows.Forms.TextBox();
            this.refereeMainLabel = new System.Windows.Forms.Label();
            this.courtEditList = new System.Windows.Forms.ListBox();
            this.courtName = new System.Windows.Forms.TextBox();
            this.categoriesPanel = new System.Windows.Forms.Panel();
            this.categorySettingsChoice = new System.Windows.Forms.ComboBox();
            this.categoryMainSize = new MyNumericUpDown();
            this.categoryQualSize = new MyNumericUpDown();
            this.categoryQualWin = new MyNumericUpDown();
            this.categoryConsolation = new System.Windows.Forms.ComboBox();
            this.categoryShortSets = new System.Windows.Forms.CheckBox();
            this.categoryLongTieBreak = new System.Windows.Forms.CheckBox();
            this.reportViolation = new System.Windows.Forms.TextBox();
            this.reportHardViolation = new System.Windows.Forms.TextBox();
            this.reportMainReferee = new System.Windows.Forms.TextBox();
            this.reportDirector = new System.Windows.Forms.TextBox();
            this.foulPlayer = new System.Windows.Forms.ComboBox();
            this.foulText = new System.Windows.Forms.TextBox();
            this.foulList = new System.Windows.Forms.ListBox();
            this.sponsorsText = new System.Windows.Forms.TextBox();
            this.ballSponsorImage = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.categoryMainSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryQualSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryQualWin)).BeginInit();
            this.tournamentPage.SuspendLayout();
            infoGroup.SuspendLayout();
            refereesGroup.SuspendLayout();
            courtsGroup.SuspendLayout();
            categoriesGroup.SuspendLayout();
            reportsGroup.SuspendLayout();
            // 
            // tournamentPage
            // 
            this.tournamentPage.AutoScroll = true;
            this.tournamentPage.Controls.Add(infoGroup);
            this.tournamentPage.Controls.Add(refereesGroup);
            this.tournamentPage.Controls.Add(courtsGroup);
            this.tournamentPage.Controls.Add(categoriesGroup);
            this.tournamentPage.Controls.Add(reportsGroup);
            // 
            // infoGroup
            // 
            infoGroup.Controls.Add(labelInfoName);
            infoGroup.Controls.Add(this.infoName);
            infoGroup.Controls.Add(labelInfoCity);
            infoGroup.Controls.Add(this.infoCity);
            infoGroup.Controls.Add(labelInfoStart);
            infoGroup.Controls.Add(this.infoStart);
            infoGroup.Controls.Add(labelInfoEnd);
            infoGroup.Controls.Add(this.infoEnd);
            infoGroup.Controls.Add(labelInfoKey);
            infoGroup.Controls.Add(this.infoKey);
            infoGroup.Controls.Add(infoSave);
            infoGroup.Controls.Add(this.infoValid);
            infoGroup.Location = new System.Drawing.Point(3, 3);
            infoGroup.Name = "infoGroup";
            infoGroup.Size = new System.Drawing.Size(330, 212);
            infoGroup.TabIndex = 0;
            infoGroup.TabStop = false;
            infoGroup.Text = "Турнір";
            // 
            // labelInfoName
            // 
            labelInfoName.AutoSize = true;
            labelInfoName.Location = new System.Drawing.Point(8, 23);
            labelInfoName.Name = "labelInfoName";
            labelInfoName.Text = "Назва";
            // 
            // infoName
            // 
            this.infoName.Location = new System.Drawing.Point(100, 20);
            this.infoName.Name = "infoName";
            this.infoName.Size = new System.Drawing.Size(220, 20);
            this.infoName.TabIndex = 1;
            // 
            // labelInfoCity
            // 
            labelInfoCity.AutoSize = true;
            labelInfoCity.Location = new System.Drawing.Point(8, 49);
            labelInfoCity.Name = "labelInfoCity";
            labelInfoCity.Text = "Місто";
            // 
            // infoCity
            // 
            this.infoCity.Location = new System.Drawing.Point(100, 46);
            this.infoCity.Name = "infoCity";
            this.infoCity.Size = new System.Drawing.Size(220, 20);
            this.infoCity.TabIndex = 2;
            // 
            // labelInfoStart
            // 
            labelInfoStart.AutoSize = true;
            labelInfoStart.Location = new System.Drawing.Point(8, 75);
            labelInfoStart.Name = "labelInfoStart";
            labelInfoStart.Text = "Початок";
            // 
            // infoStart
            // 
            this.infoStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.infoStart.Location = new System.Drawing.Point(100, 72);
            this.infoStart.Name = "infoStart";
            this.infoStart.Size = new System.Drawing.Size(120, 20);
            this.infoStart.TabIndex = 3;
            // 
            // labelInfoEnd
            // 
            labelInfoEnd.AutoSize = true;
            labelInfoEnd.Location = new System.Drawing.Point(8, 101);
            labelInfoEnd.Name = "labelInfoEnd";
            labelInfoEnd.Text = "Кінець";
            // 
            // infoEnd
            // 
            this.infoEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.infoEnd.Location = new System.Drawing.Point(100, 98);
            this.infoEnd.Name = "infoEnd";
            this.infoEnd.Size = new System.Drawing.Size(120, 20);
            this.infoEnd.TabIndex = 4;
            // 
            // labelInfoKey
            // 
            labelInfoKey.AutoSize = true;
            labelInfoKey.Location = new System.Drawing.Point(8, 127);
            labelInfoKey.Name = "labelInfoKey";
            labelInfoKey.Text = "Ключ";
            // 
            // infoKey
            // 
            this.infoKey.Location = new System.Drawing.Point(100, 124);
            this.infoKey.Name = "infoKey";
            this.infoKey.Size = new System.Drawing.Size(220, 20);
            this.infoKey.TabIndex = 5;
            // 
            // infoSave
            // 
            infoSave.Location = new System.Drawing.Point(100, 150);
            infoSave.Name = "infoSave";
            infoSave.Size = new System.Drawing.Size(100, 25);
            infoSave.TabIndex = 6;
            infoSave.Text = "Застосувати";
            infoSave.UseVisualStyleBackColor = true;
            infoSave.Click += new System.EventHandler(this.InfoSaveClick);
            // 
            // infoValid
            // 
            this.infoValid.Location = new System.Drawing.Point(8, 179);
            this.infoValid.Name = "infoValid";
            this.infoValid.Size = new System.Drawing.Size(315, 30);
            // 
            // refereesGroup
            // 
            refereesGroup.Controls.Add(this.refereeEditList);
            refereesGroup.Controls.Add(labelRefereeLastName);
            refereesGroup.Controls.Add(this.refereeLastName);
            refereesGroup.Controls.Add(labelRefereeFirstName);
            refereesGroup.Controls.Add(this.refereeFirstName);
            refereesGroup.Controls.Add(refereeAdd);
            refereesGroup.Controls.Add(refereeUpdate);
            refereesGroup.Controls.Add(refereeDelete);
            refereesGroup.Controls.Add(refereeMain);
            refereesGroup.Controls.Add(this.refereeMainLabel);
            refereesGroup.Location = new System.Drawing.Point(3, 218);
            refereesGroup.Name = "refereesGroup";
            refereesGroup.Size = new System.Drawing.Size(330, 208);
            refereesGroup.TabIndex = 1;
            refereesGroup.TabStop = false;
            refereesGroup.Text = "Судді";
            // 
            // refereeEditList
            // 
            this.refereeEditList.FormattingEnabled = true;
            this.refereeEditList.IntegralHeight = false;
            this.refereeEditList.Location = new System.Drawing.Point(8, 20);
            this.refereeEditList.Name = "refereeEditList";
            this.refereeEditList.Size = new System.Drawing.Size(150, 160);
            this.refereeEditList.TabIndex = 0;
            this.refereeEditList.SelectedIndexChanged += new System.EventHandler(this.RefereeEditListChanged);
            // 
            // labelRefereeLastName
            // 
            labelRefereeLastName.AutoSize = true;
            labelRefereeLastName.Location = new System.Drawing.Point(166, 20);
            labelRefereeLastName.Name = "labelRefereeLastName";
            labelRefereeLastName.Text = "Прізвище";
            // 
            // refereeLastName
            // 
            this.refereeLastName.Location = new System.Drawing.Point(166, 36);
            this.refereeLastName.Name = "refereeLastName";
            this.refereeLastName.Size = new System.Drawing.Size(156, 20);
            this.refereeLastName.TabIndex = 1;
            // 
            // labelRefereeFirstName
            // 
            labelRefereeFirstName.AutoSize = true;
            labelRefereeFirstName.Location = new System.Drawing.Point(166, 60);
            labelRefereeFirstName.Name = "labelRefereeFirstName";
            labelRefereeFirstName.Text = "Ім'я";
            // 
            // refereeFirstName
            // 
            this.refereeFirstName.Location = new System.Drawing.Point(166, 76);
            this.refereeFirstName.Name = "refereeFirstName";
            this.refereeFirstName.Size = new System.Drawing.Size(156, 20);
            this.refereeFirstName.TabIndex = 2;
            // 
            // refereeAdd
            // 
            refereeAdd.Location = new System.Drawing.Point(166, 104);
            refereeAdd.Name = "refereeAdd";
            refereeAdd.Size = new System.Drawing.Size(75, 25);
            refereeAdd.TabIndex = 3;
            refereeAdd.Text = "Додати";
            refereeAdd.UseVisualStyleBackColor = true;
            refereeAdd.Click += new System.EventHandler(this.RefereeAddClick);
            // 
            // refereeUpdate
            // 
            refereeUpdate.Location = new System.Drawing.Point(247, 104);
            refereeUpdate.Name = "refereeUpdate";
            refereeUpdate.Size = new System.Drawing.Size(75, 25);
            refereeUpdate.TabIndex = 4;
            refereeUpdate.Text = "Змінити";
            refereeUpdate.UseVisualStyleBackColor = true;
            refereeUpdate.Click += new System.EventHandler(this.RefereeUpdateClick);
            // 
            // refereeDelete
            // 
            refereeDelete.Location = new System.Drawing.Point(166, 133);
            refereeDelete.Name = "refereeDelete";
            refereeDelete.Size = new System.Drawing.Size(75, 25);
            refereeDelete.TabIndex = 5;
            refereeDelete.Text = "Видалити";
            refereeDelete.UseVisualStyleBackColor = true;
            refereeDelete.Click += new System.EventHandler(this.RefereeDeleteClick);
            // 
            // refereeMain
            // 
            refereeMain.Location = new System.Drawing.Point(247, 133);
            refereeMain.Name = "refereeMain";
            refereeMain.Size = new System.Drawing.Size(75, 25);
            refereeMain.TabIndex = 6;
            refereeMain.Text = "Головний";
            refereeMain.UseVisualStyleBackColor = true;
            refereeMain.Click += new System.EventHandler(this.RefereeMainClick);
            // 
            // refereeMainLabel
            // 
            this.refereeMainLabel.Location = new System.Drawing.Point(8, 185);
            this.refereeMainLabel.Name = "refereeMainLabel";
            this.refereeMainLabel.Size = new System.Drawing.Size(315, 18);
            // 
            // courtsGroup
            // 
            courtsGroup.Controls.Add(this.courtEditList);
            courtsGroup.Controls.Add(labelCourtName);
            courtsGroup.Controls.Add(this.courtName);
            courtsGroup.Controls.Add(courtAdd);
            courtsGroup.Controls.Add(courtUpdate);
            courtsGroup.Controls.Add(courtDelete);
            courtsGroup.Location = new System.Drawing.Point(3, 429);
            courtsGroup.Name = "courtsGroup";
            courtsGroup.Size = new System.Drawing.Size(330, 157);
            courtsGroup.TabIndex = 2;
            courtsGroup.TabStop = false;
            courtsGroup.Text = "Корти";
            // 
            // courtEditList
            // 
            this.courtEditList.FormattingEnabled = true;
            this.courtEditList.IntegralHeight = false;
            this.courtEditList.Location = new System.Drawing.Point(8, 20);
            this.courtEditList.Name = "courtEditList";
            this.courtEditList.Size = new System.Drawing.Size(150, 129);
            this.courtEditList.TabIndex = 0;
            this.courtEditList.SelectedIndexChanged += new System.EventHandler(this.CourtEditListChanged);
            // 
            // labelCourtName
            // 
            labelCourtName.AutoSize = true;
            labelCourtName.Location = new System.Drawing.Point(166, 20);
            labelCourtName.Name = "labelCourtName";
            labelCourtName.Text = "Назва";
            // 
            // courtName
            // 
            this.courtName.Location = new System.Drawing.Point(166, 36);
            this.courtName.Name = "courtName";
            this.courtName.Size = new System.Drawing.Size(156, 20);
            this.courtName.TabIndex = 1;
            // 
            // courtAdd
            // 
            courtAdd.Location = new System.Drawing.Point(166, 64);
            courtAdd.Name = "courtAdd";
            courtAdd.Size = new System.Drawing.Size(75, 25);
            courtAdd.TabIndex = 2;
            courtAdd.Text = "Додати";
            courtAdd.UseVisualStyleBackColor = true;
            courtAdd.Click += new System.EventHandler(this.CourtAddClick);
            // 
            // courtUpdate
            // 
            courtUpdate.Location = new System.Drawing.Point(247, 64);
            courtUpdate.Name = "courtUpdate";
            courtUpdate.Size = new System.Drawing.Size(75, 25);
            courtUpdate.TabIndex = 3;
            courtUpdate.Text = "Змінити";
            courtUpdate.UseVisualStyleBackColor = true;
            courtUpdate.Click += new System.EventHandler(this.CourtUpdateClick);
            // 
            // courtDelete
            // 
            courtDelete.Location = new System.Drawing.Point(166, 93);
            courtDelete.Name = "courtDelete";
            courtDelete.Size = new System.Drawing.Size(75, 25);
            courtDelete.TabIndex = 4;
            courtDelete.Text = "Видалити";
            courtDelete.UseVisualStyleBackColor = true;
            courtDelete.Click += new System.EventHandler(this.CourtDeleteClick);
            // 
            // categoriesGroup
            // 
            categoriesGroup.Controls.Add(this.categoriesPanel);
            categoriesGroup.Controls.Add(labelCategorySettingsChoice);
            categoriesGroup.Controls.Add(this.categorySettingsChoice);
            categoriesGroup.Controls.Add(labelCategoryMainSize);
            categoriesGroup.Controls.Add(this.categoryMainSize);
            categoriesGroup.Controls.Add(labelCategoryQualSize);
            categoriesGroup.Controls.Add(this.categoryQualSize);
            categoriesGroup.Controls.Add(labelCategoryQualWin);
            categoriesGroup.Controls.Add(this.categoryQualWin);
            categoriesGroup.Controls.Add(labelCategoryConsolation);
            categoriesGroup.Controls.Add(this.categoryConsolation);
            categoriesGroup.Controls.Add(this.categoryShortSets);
            categoriesGroup.Controls.Add(this.categoryLongTieBreak);
            categoriesGroup.Controls.Add(categoryApply);
            categoriesGroup.Location = new System.Drawing.Point(339, 3);
            categoriesGroup.Name = "categoriesGroup";
            categoriesGroup.Size = new System.Drawing.Size(300, 583);
            categoriesGroup.TabIndex = 3;
            categoriesGroup.TabStop = false;
            categoriesGroup.Text = "Категорії (участь, важливість)";
            // 
            // categoriesPanel
            // 
            this.categoriesPanel.AutoScroll = true;
            this.categoriesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.categoriesPanel.Location = new System.Drawing.Point(8, 20);
            this.categoriesPanel.Name = "categoriesPanel";
            this.categoriesPanel.Size = new System.Drawing.Size(284, 350);
            this.categoriesPanel.TabIndex = 0;
            // 
            // labelCategorySettingsChoice
            // 
            labelCategorySettingsChoice.AutoSize = true;
            labelCategorySettingsChoice.Location = new System.Drawing.Point(8, 383);
            labelCategorySettingsChoice.Name = "labelCategorySettingsChoice";
            labelCategorySettingsChoice.Text = "Категорія";
            // 
            // categorySettingsChoice
            // 
            this.categorySettingsChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categorySettingsChoice.Location = new System.Drawing.Point(132, 380);
            this.categorySettingsChoice.Name = "categorySettingsChoice";
            this.categorySettingsChoice.Size = new System.Drawing.Size(160, 21);
            this.categorySettingsChoice.TabIndex = 1;
            this.categorySettingsChoice.SelectedIndexChanged += new System.EventHandler(this.CategorySettingsChoiceChanged);
            // 
            // labelCategoryMainSize
            // 
            labelCategoryMainSize.AutoSize = true;
            labelCategoryMainSize.Location = new System.Drawing.Point(8, 411);
            labelCategoryMainSize.Name = "labelCategoryMainSize";
            labelCategoryMainSize.Text = "Основна сітка";
            // 
            // categoryMainSize
            // 
            this.categoryMainSize.Location = new System.Drawing.Point(132, 408);
            this.categoryMainSize.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.categoryMainSize.Name = "categoryMainSize";
            this.categoryMainSize.Size = new System.Drawing.Size(70, 20);
            this.categoryMainSize.TabIndex = 2;
            // 
            // labelCategoryQualSize
            // 
            labelCategoryQualSize.AutoSize = true;
            labelCategoryQualSize.Location = new System.Drawing.Point(8, 437);
            labelCategoryQualSize.Name = "labelCategoryQualSize";
            labelCategoryQualSize.Text = "Кваліфікація";
            // 
            // categoryQualSize
            // 
            this.categoryQualSize.Location = new System.Drawing.Point(132, 434);
            this.categoryQualSize.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.categoryQualSize.Name = "categoryQualSize";
            this.categoryQualSize.Size = new System.Drawing.Size(70, 20);
            this.categoryQualSize.TabIndex = 3;
            // 
            // labelCategoryQualWin
            // 
            labelCategoryQualWin.AutoSize = true;
            labelCategoryQualWin.Location = new System.Drawing.Point(8, 463);
            labelCategoryQualWin.Name = "labelCategoryQualWin";
            labelCategoryQualWin.Text = "Кваліфікантів";
            // 
            // categoryQualWin
            // 
            this.categoryQualWin.Location = new System.Drawing.Point(132, 460);
            this.categoryQualWin.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.categoryQualWin.Name = "categoryQualWin";
            this.categoryQualWin.Size = new System.Drawing.Size(70, 20);
            this.categoryQualWin.TabIndex = 4;
            // 
            // labelCategoryConsolation
            // 
            labelCategoryConsolation.AutoSize = true;
            labelCategoryConsolation.Location = new System.Drawing.Point(8, 489);
            labelCategoryConsolation.Name = "labelCategoryConsolation";
            labelCategoryConsolation.Text = "Утішні сітки до";
            // 
            // categoryConsolation
            // 
            this.categoryConsolation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryConsolation.Items.AddRange(new object[] {
            new ComboItem("немає", 0),
            new ComboItem("3", 3),
            new ComboItem("5", 5),
            new ComboItem("7", 7),
            new ComboItem("9", 9),
            new ComboItem("17", 17),
            new ComboItem(Properties.Resources.String_Draw_Plus2, -2)});
            this.categoryConsolation.Location = new System.Drawing.Point(132, 486);
            this.categoryConsolation.Name = "categoryConsolation";
            this.categoryConsolation.Size = new System.Drawing.Size(160, 21);
            this.categoryConsolation.TabIndex = 5;
            // 
            // categoryShortSets
            // 
            this.categoryShortSets.AutoSize = true;
            this.categoryShortSets.Location = new System.Drawing.Point(8, 516);
            this.categoryShortSets.Name = "categoryShortSets";
            this.categoryShortSets.TabIndex = 6;
            this.categoryShortSets.Text = "Короткі сети";
            this.categoryShortSets.UseVisualStyleBackColor = true;
            // 
            // categoryLongTieBreak
            // 
            this.categoryLongTieBreak.AutoSize = true;
            this.categoryLongTieBreak.Location = new System.Drawing.Point(132, 516);
            this.categoryLongTieBreak.Name = "categoryLongTieBreak";
            this.categoryLongTieBreak.TabIndex = 7;
            this.categoryLongTieBreak.Text = "Довгий тай-брейк";
            this.categoryLongTieBreak.UseVisualStyleBackColor = true;
            // 
            // categoryApply
            // 
            categoryApply.Location = new System.Drawing.Point(132, 544);
            categoryApply.Name = "categoryApply";
            categoryApply.Size = new System.Drawing.Size(100, 25);
            categoryApply.TabIndex = 8;
            categoryApply.Text = "Застосувати";
            categoryApply.UseVisualStyleBackColor = true;
            categoryApply.Click += new System.EventHandler(this.CategoryApplyClick);
            // 
            // reportsGroup
            // 
            reportsGroup.Controls.Add(labelReportViolation);
            reportsGroup.Controls.Add(this.reportViolation);
            reportsGroup.Controls.Add(labelReportHardViolation);
            reportsGroup.Controls.Add(this.reportHardViolation);
            reportsGroup.Controls.Add(labelReportMainReferee);
            reportsGroup.Controls.Add(this.reportMainReferee);
            reportsGroup.Controls.Add(labelReportDirector);
            reportsGroup.Controls.Add(this.reportDirector);
            reportsGroup.Controls.Add(labelFouls);
            reportsGroup.Controls.Add(this.foulPlayer);
            reportsGroup.Controls.Add(this.foulText);
            reportsGroup.Controls.Add(foulAdd);
            reportsGroup.Controls.Add(foulClear);
            reportsGroup.Controls.Add(this.foulList);
            reportsGroup.Controls.Add(labelSponsors);
            reportsGroup.Controls.Add(this.sponsorsText);
            reportsGroup.Controls.Add(labelBallSponsorImage);
            reportsGroup.Controls.Add(this.ballSponsorImage);
            reportsGroup.Location = new System.Drawing.Point(645, 3);
            reportsGroup.Name = "reportsGroup";
            reportsGroup.Size = new System.Drawing.Size(340, 583);
            reportsGroup.TabIndex = 4;
            reportsGroup.TabStop = false;
            reportsGroup.Text = "Звіти";
            // 
            // labelReportViolation
            // 
            labelReportViolation.AutoSize = true;
            labelReportViolation.Location = new System.Drawing.Point(8, 18);
            labelReportViolation.Name = "labelReportViolation";
            labelReportViolation.Text = "Порушення";
            // 
            // reportViolation
            // 
            this.reportViolation.Location = new System.Drawing.Point(8, 34);
            this.reportViolation.Multiline = true;
            this.reportViolation.Name = "reportViolation";
            this.reportViolation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.reportViolation.Size = new System.Drawing.Size(324, 44);
            this.reportViolation.TabIndex = 0;
            this.reportViolation.TextChanged += new System.EventHandler(this.ReportsTextChanged);
            // 
            // labelReportHardViolation
            // 
            labelReportHardViolation.AutoSize = true;
            labelReportHardViolation.Location = new System.Drawing.Point(8, 82);
            labelReportHardViolation.Name = "labelReportHardViolation";
            labelReportHardViolation.Text = "Грубі порушення";
            // 
            // reportHardViolation
            // 
            this.reportHardViolation.Location = new System.Drawing.Point(8, 98);
            this.reportHardViolation.Multiline = true;
            this.reportHardViolation.Name = "reportHardViolation";
            this.reportHardViolation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.reportHardViolation.Size = new System.Drawing.Size(324, 44);
            this.reportHardViolation.TabIndex = 1;
            this.reportHardViolation.TextChanged += new System.EventHandler(this.ReportsTextChanged);
            // 
            // labelReportMainReferee
            // 
            labelReportMainReferee.AutoSize = true;
            labelReportMainReferee.Location = new System.Drawing.Point(8, 146);
            labelReportMainReferee.Name = "labelReportMainReferee";
            labelReportMainReferee.Text = "Звіт головного судді";
            // 
            // reportMainReferee
            // 
            this.reportMainReferee.Location = new System.Drawing.Point(8, 162);
            this.reportMainReferee.Multiline = true;
            this.reportMainReferee.Name = "reportMainReferee";
            this.reportMainReferee.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.reportMainReferee.Size = new System.Drawing.Size(324, 44);
            this.reportMainReferee.TabIndex = 2;
            this.reportMainReferee.TextChanged += new System.EventHandler(this.ReportsTextChanged);
            // 
            // labelReportDirector
            // 
            labelReportDirector.AutoSize = true;
            labelReportDirector.Location = new System.Drawing.Point(8, 210);
            labelReportDirector.Name = "labelReportDirector";
            labelReportDirector.Text = "Звіт директора турніру";
            // 
            // reportDirector
            // 
            this.reportDirector.Location = new System.Drawing.Point(8, 226);
            this.reportDirector.Multiline = true;
            this.reportDirector.Name = "reportDirector";
            this.reportDirector.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.reportDirector.Size = new System.Drawing.Size(324, 44);
            this.reportDirector.TabIndex = 3;
            this.reportDirector.TextChanged += new System.EventHandler(this.ReportsTextChanged);
            // 
            // labelFouls
            // 
            labelFouls.AutoSize = true;
            labelFouls.Location = new System.Drawing.Point(8, 274);
            labelFouls.Name = "labelFouls";
            labelFouls.Text = "Порушення гравців (гравець, порушення)";
            // 
            // foulPlayer
            // 
            this.foulPlayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.foulPlayer.Location = new System.Drawing.Point(8, 290);
            this.foulPlayer.Name = "foulPlayer";
            this.foulPlayer.Size = new System.Drawing.Size(160, 21);
            this.foulPlayer.TabIndex = 4;
            this.foulPlayer.DropDown += new System.EventHandler(this.FoulPlayerDropDown);
            // 
            // foulText
            // 
            this.foulText.Location = new System.Drawing.Point(172, 290);
            this.foulText.Name = "foulText";
            this.foulText.Size = new System.Drawing.Size(160, 20);
            this.foulText.TabIndex = 5;
            // 
            // foulAdd
            // 
            foulAdd.Location = new System.Drawing.Point(8, 316);
            foulAdd.Name = "foulAdd";
            foulAdd.Size = new System.Drawing.Size(100, 25);
            foulAdd.TabIndex = 6;
            foulAdd.Text = "Додати";
            foulAdd.UseVisualStyleBackColor = true;
            foulAdd.Click += new System.EventHandler(this.FoulAddClick);
            // 
            // foulClear
            // 
            foulClear.Location = new System.Drawing.Point(112, 316);
            foulClear.Name = "foulClear";
            foulClear.Size = new System.Drawing.Size(100, 25);
            foulClear.TabIndex = 7;
            foulClear.Text = "Очистити все";
            foulClear.UseVisualStyleBackColor = true;
            foulClear.Click += new System.EventHandler(this.FoulClearClick);
            // 
            // foulList
            // 
            this.foulList.FormattingEnabled = true;
            this.foulList.IntegralHeight = false;
            this.foulList.Location = new System.Drawing.Point(8, 346);
            this.foulList.Name = "foulList";
            this.foulList.Size = new System.Drawing.Size(324, 80);
            this.foulList.TabIndex = 8;
            // 
            // labelSponsors
            // 
            labelSponsors.AutoSize = true;
            labelSponsors.Location = new System.Drawing.Point(8, 432);
            labelSponsors.Name = "labelSponsors";
            labelSponsors.Text = "Спонсори (по одному в рядку)";
            // 
            // sponsorsText
            // 
            this.sponsorsText.Location = new System.Drawing.Point(8, 448);
            this.sponsorsText.Multiline = true;
            this.sponsorsText.Name = "sponsorsText";
            this.sponsorsText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.sponsorsText.Size = new System.Drawing.Size(324, 70);
            this.sponsorsText.TabIndex = 9;
            this.sponsorsText.TextChanged += new System.EventHandler(this.ReportsTextChanged);
            // 
            // labelBallSponsorImage
            // 
            labelBallSponsorImage.AutoSize = true;
            labelBallSponsorImage.Location = new System.Drawing.Point(8, 524);
            labelBallSponsorImage.Name = "labelBallSponsorImage";
            labelBallSponsorImage.Text = "Зображення спонсора м'ячів";
            // 
            // ballSponsorImage
            // 
            this.ballSponsorImage.Location = new System.Drawing.Point(8, 540);
            this.ballSponsorImage.Name = "ballSponsorImage";
            this.ballSponsorImage.Size = new System.Drawing.Size(324, 20);
            this.ballSponsorImage.TabIndex = 10;
            this.ballSponsorImage.TextChanged += new System.EventHandler(this.ReportsTextChanged);
            ((System.ComponentModel.ISupportInitialize)(this.categoryMainSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryQualSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.categoryQualWin)).EndInit();
            infoGroup.ResumeLayout(false);
            infoGroup.PerformLayout();
            refereesGroup.ResumeLayout(false);
            refereesGroup.PerformLayout();
            courtsGroup.ResumeLayout(false);
            courtsGroup.PerformLayout();
            categoriesGroup.ResumeLayout(false);
            categoriesGroup.PerformLayout();
            reportsGroup.ResumeLayout(false);
            reportsGroup.PerformLayout();
            this.tournamentPage.ResumeLayout(false);
        }

        private TextBox infoName;
        private TextBox infoCity;
        private DateTimePicker infoStart;
        private DateTimePicker infoEnd;
        private TextBox infoKey;
        private Label infoValid;
        private ListBox refereeEditList;
        private TextBox refereeLastName;
        private TextBox refereeFirstName;
        private Label refereeMainLabel;
        private ListBox courtEditList;
        private TextBox courtName;
        private Panel categoriesPanel;
        private ComboBox categorySettingsChoice;
        private NumericUpDown categoryMainSize;
        private NumericUpDown categoryQualSize;
        private NumericUpDown categoryQualWin;
        private ComboBox categoryConsolation;
        private CheckBox categoryShortSets;
        private CheckBox categoryLongTieBreak;
        private TextBox reportViolation;
        private TextBox reportHardViolation;
        private TextBox reportMainReferee;
        private TextBox reportDirector;
        private ComboBox foulPlayer;
        private TextBox foulText;
        private ListBox foulList;
        private TextBox sponsorsText;
        private TextBox ballSponsorImage;
    }
}
