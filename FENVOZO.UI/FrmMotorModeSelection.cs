using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using MotorMode = FENVOZO.DataModel.ConfigInformation.MotorMode;

namespace FENVOZO.UI
{
    /// <summary>
    /// Choice of the motor mode of a step, or none.
    /// </summary>
    public class FrmMotorModeSelection : FrmParameter
    {
        private KryptonComboBox cmbMotorMode;

        public FrmMotorModeSelection()
            : base("Motor Mode Selection")
        {
            this.cmbMotorMode = new KryptonComboBox() { Name = "cmbMotorMode", DropDownStyle = ComboBoxStyle.DropDownList, Size = new Size(300, 21) };
            addGroup("Motor mode", this.cmbMotorMode);
        }

        /// <summary>
        /// List the motor modes and select the one of the given index (none when null).
        /// </summary>
        public void bindData(List<MotorMode> motorModes, byte? selectedMotorModeIndex)
        {
            cmbMotorMode.Items.Clear();
            // Entry 0 is always "(None)", so combo index i above 0 maps to motorModes[i - 1]. If
            // no mode matches, "(None)" stays selected.
            cmbMotorMode.Items.Add("(None)");
            cmbMotorMode.SelectedIndex = 0;
            foreach (MotorMode m_motorMode in motorModes)
            {
                int m_index = cmbMotorMode.Items.Add(m_motorMode.Name);
                if (m_motorMode.MotorModeIndex == selectedMotorModeIndex)
                    cmbMotorMode.SelectedIndex = m_index;
            }
            // The very list is kept in Tag for SelectedMotorMode. Changing it after bindData
            // shifts the index mapping.
            this.Tag = motorModes;
        }

        /// <summary>
        /// The chosen motor mode, null when the user picks none.
        /// </summary>
        public MotorMode SelectedMotorMode
        {
            get
            {
                List<MotorMode> m_motorModes = this.Tag as List<MotorMode>;
                // Before any bindData the combo is empty with index -1, so this gives null rather
                // than touching the null Tag.
                return cmbMotorMode.SelectedIndex > 0 ? m_motorModes[cmbMotorMode.SelectedIndex - 1] : null;
            }
        }
    }
}
