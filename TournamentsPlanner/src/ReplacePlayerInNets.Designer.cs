using System.Windows.Forms;
using pt;
using TournamentsPlanner.Properties;

namespace TournamentsPlanner
{
    partial class ReplacePlayerInNets
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
