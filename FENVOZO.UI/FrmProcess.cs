using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Process window; nothing of the program opens it yet.
    /// </summary>
    public class FrmProcess : KryptonForm
    {
        public FrmProcess()
        {
            // Only the caption is set; the window has no controls.
            this.Text = "Process";
        }
    }
}
