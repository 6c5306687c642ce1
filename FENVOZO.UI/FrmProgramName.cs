using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Name of a program (62 bytes in the .iwn file).
    /// </summary>
    public class FrmProgramName : FrmParameter
    {
        private KryptonTextBox txtName;

        public FrmProgramName()
            : base("Program Name")
        {
            // MaxLength counts characters, so 62 matches the 62-byte field only while each
            // character takes one byte.
            this.txtName = new KryptonTextBox() { Name = "txtName", MaxLength = 62, Size = new Size(300, 22) };
            addGroup("Name", this.txtName);
        }

        /// <summary>
        /// Get or set the program name.
        /// </summary>
        public string ProgramName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }
    }
}
