using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Data Capture window; nothing of the program opens it yet.
    /// </summary>
    public class FrmDataCapture : KryptonForm
    {
        public FrmDataCapture()
        {
            // Only the title is set; the window adds no controls of its own.
            this.Text = "Data Capture";
        }
    }
}
