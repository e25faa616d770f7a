using System.Windows.Forms;

namespace TournamentsPlanner
{
    /// <summary>
    /// Mono's NumericUpDown leaves ChangingText set when it rewrites its text unchanged, so the
    /// next typed key is not taken as the user's edit and Value keeps the old number. Clearing it
    /// after each rewrite, as .NET does, makes Value the number typed.
    /// </summary>
    public class MyNumericUpDown : NumericUpDown
    {
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }
}
