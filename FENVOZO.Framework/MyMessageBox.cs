using System.Windows.Forms;

namespace FENVOZO.Framework
{
    /// <summary>
    /// Message boxes of the program.
    /// </summary>
    public static class MyMessageBox
    {
        /// <summary>
        /// Tell the user what is wrong.
        /// </summary>
        /// <param name="message">What is wrong.</param>
        /// <param name="owner">Window the message belongs to.</param>
        public static void displayError(string message, IWin32Window owner)
        {
            // With an owner the box is modal to that window. The caption and icon are always
            // Error.
            MessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
