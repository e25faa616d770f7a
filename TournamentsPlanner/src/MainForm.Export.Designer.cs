using System.Windows.Forms;

namespace TournamentsPlanner
{
    public partial class MainForm
    {
        /// <summary>
        /// Пункти меню онлайн-сервісів федерації та експорту.
        /// </summary>
        partial void InitializeExportMenu()
        {
            this.loadFederationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.authorizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialogXml = new System.Windows.Forms.SaveFileDialog();
            // 
            // loadFederationMenuItem
            // 
            this.loadFederationMenuItem.Name = "loadFederationMenuItem";
            this.loadFederationMenuItem.Text = "Завантажити з бази федерації";
            this.loadFederationMenuItem.Click += new System.EventHandler(this.LoadFederationClick);
            // 
            // authorizeMenuItem
            // 
            this.authorizeMenuItem.Name = "authorizeMenuItem";
            this.authorizeMenuItem.Text = "Авторизувати гравців";
            this.authorizeMenuItem.Click += new System.EventHandler(this.AuthorizeClick);
            // 
            // xmlMenuItem
            // 
            this.xmlMenuItem.Name = "xmlMenuItem";
            this.xmlMenuItem.Text = "XML-файл";
            this.xmlMenuItem.Click += new System.EventHandler(this.XmlClick);
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = "exportMenuItem";
            this.exportMenuItem.Text = "Експорт у базу федерації";
            this.exportMenuItem.Click += new System.EventHandler(this.ExportClick);
            // 
            // restoreMenuItem
            // 
            this.restoreMenuItem.Name = "restoreMenuItem";
            this.restoreMenuItem.Text = "Відновити турнір з бази федерації";
            this.restoreMenuItem.Click += new System.EventHandler(this.RestoreClick);
            // 
            // saveFileDialogXml
            // 
            this.saveFileDialogXml.DefaultExt = "xml";
            this.saveFileDialogXml.Filter = "XML (*.xml)|*.xml";
            this.playersMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFederationMenuItem,
            this.authorizeMenuItem});
            this.exportMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xmlMenuItem,
            this.exportMenuItem,
            this.restoreMenuItem});
        }

        private ToolStripMenuItem loadFederationMenuItem;
        private ToolStripMenuItem authorizeMenuItem;
        private ToolStripMenuItem xmlMenuItem;
        private ToolStripMenuItem exportMenuItem;
        private ToolStripMenuItem restoreMenuItem;
        private SaveFileDialog saveFileDialogXml;
    }
}
