using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Admin Login window; nothing of the program opens it yet.
    /// </summary>
    public class FrmAdminLogin : KryptonForm
    {
        public FrmAdminLogin()
        {
            // Only the title is set; the window adds no controls of its own.
            this.Text = "Admin Login";
        }
    }
}
