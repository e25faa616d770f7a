/*
 * Menu handlers for the federation online services and XML export pass each request to the shared
 * tournament object reached through Singleton.Instance, then redraw what the request changed.
 * Loading and authorizing players refresh the players tab, and restoring a tournament calls
 * RefreshAll. XML and federation export change no shown data and refresh nothing. Every handler
 * catches any exception and reports its message through GenericMetod.ErrorMessage, tagged with the
 * handler's name, so a failed request leaves the form running.
 */
using System;
using System.Windows.Forms;

namespace TournamentsPlanner
{
    /// <summary>
    /// Онлайн-сервіси федерації та експорт у XML.
    /// </summary>
    public partial class MainForm
    {
        internal void LoadFederationClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.LoadPlayersFromDataBase();
                // The refresh sits inside the try, so it runs only when the load succeeded.
                RefreshPlayersTab();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "LoadFederationClick");
            }
        }

        internal void AuthorizeClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.AuthorizePlayersOnline();
                RefreshPlayersTab();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "AuthorizeClick");
            }
        }

        private void XmlClick(object sender, EventArgs e)
        {
            // Cancelling the dialog returns before any file is written.
            if (saveFileDialogXml.ShowDialog() != DialogResult.OK)
                return;
            try
            {
                Singleton.Instance.Tournament.GenerateXmlFile(saveFileDialogXml.FileName);
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "XmlClick");
            }
        }

        private void ExportClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.ExportToDataBase();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "ExportClick");
            }
        }

        internal void RestoreClick(object sender, EventArgs e)
        {
            try
            {
                Singleton.Instance.Tournament.RestoreTournamentOnline();
                RefreshAll();
            }
            catch (Exception ex)
            {
                GenericMetod.ErrorMessage(ex.Message, "RestoreClick");
            }
        }
    }
}
