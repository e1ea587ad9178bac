// Stands in for the maker's Kcms library, which can't be had: only the member GarnoMex calls.
namespace Kcms.Dialog
{
    using System.Windows.Forms;

    public static class Msg
    {
        /// <summary>
        /// Asks a Yes/No question; true when the user answers Yes.
        /// </summary>
        public static bool Question(string text)
        {
            return MessageBox.Show(text, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
