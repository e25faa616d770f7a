using System;
using System.Windows.Forms;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
    /// <summary>
    /// Меню "Допомога" - "Оновити програму".
    /// </summary>
    public partial class MainForm
    {
        private ToolStripMenuItem updateMenuItem;

        partial void InitializeUpdateMenu()
        {
            this.updateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            // 
            // updateMenuItem
            // 
            this.updateMenuItem.Name = "updateMenuItem";
            this.updateMenuItem.Text = "Оновити програму";
            this.updateMenuItem.Click += new System.EventHandler(this.UpdateProgramClick);
            this.helpMenu.DropDownItems.Add(this.updateMenuItem);
        }

        /// <summary>
        /// Завантажує нову версію з адреси оновлення (налаштування UpdateAddress) у вікні з ходом
        /// завантаження; наприкінці оновлення завершує програму.
        /// </summary>
        private void UpdateProgramClick(object sender, EventArgs e)
        {
            try
            {
                // Mono saves a setting still at its default value as empty: the default then.
                string address = Settings.Default.UpdateAddress;
                if (string.IsNullOrEmpty(address))
                    address = (string)Settings.Default.Properties["UpdateAddress"].DefaultValue;
                var form = new UpdaterForm(new AutoUpdate.AutoUpdate(address));
                // Not ShowDialog: under Mono the update's Application.Exit cannot end the program
                // from a modal loop. The main window stays disabled until the program ends.
                Enabled = false;
                form.Show(this);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "UpdateProgramClick");
            }
        }
    }
}
