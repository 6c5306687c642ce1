/*
 * Base of the parameter dialogs, built in code: a derived constructor calls addTrackBar, addTime
 * or addGroup once per value, and each call stacks a group 70 pixels below the last, moves OK and
 * Cancel under it and resizes the window. OK sets DialogResult, which closes a modal dialog, only
 * when validateData agrees; Cancel always does. Minute and second pairs are read and written as
 * text through getTime and setTime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Parameter dialog in the style of FrmCooldowParameter: groups of a track bar and a numeric
    /// kept in step, minute:second boxes, OK and Cancel.
    /// </summary>
    public class FrmParameter : KryptonForm
    {
        #region Instance Fields
        protected KryptonPanel kryptonPanel;
        protected KryptonButton btnOK;
        protected KryptonButton btnCancel;
        /// <summary>
        /// Top of the next group, 12 at first and 70 more per group: two groups sit at 12 and 82,
        /// and the buttons then end up at 152 in a client area 189 high.
        /// </summary>
        private int nextTop = 12;
        #endregion

        #region Constructor
        /// <summary>
        /// Until the first addGroup call the buttons keep their default location and the window its
        /// default size.
        /// </summary>
        public FrmParameter(string title)
        {
            this.kryptonPanel = new KryptonPanel() { Dock = DockStyle.Fill, PaletteMode = PaletteMode.ProfessionalOffice2003 };
            this.btnOK = new KryptonButton() { Name = "btnOK", Size = new Size(90, 25), PaletteMode = PaletteMode.ProfessionalOffice2003 };
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel = new KryptonButton() { Name = "btnCancel", Size = new Size(90, 25), PaletteMode = PaletteMode.ProfessionalOffice2003 };
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.kryptonPanel.Controls.Add(this.btnOK);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.Controls.Add(this.kryptonPanel);

            this.AutoScaleMode = AutoScaleMode.Font;
            // The title bar shows no close box; the dialog result comes from the two buttons.
            this.ControlBox = false;
            this.PaletteMode = PaletteMode.ProfessionalOffice2003;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
        }
        #endregion

        #region Control Events
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On false DialogResult stays unset, so the dialog stays open for correction.
            if (validateData())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Check the values when OK is clicked.
        /// </summary>
        protected virtual bool validateData()
        {
            // The base accepts any values, so OK always closes; an override can refuse by
            // returning false.
            return true;
        }

        /// <summary>
        /// Add a group with a heading, in which the given controls stand side by side.
        /// </summary>
        protected void addGroup(string heading, params Control[] controls)
        {
            KryptonGroupBox m_group = new KryptonGroupBox() { Location = new Point(12, nextTop), Size = new Size(315, 64), PaletteMode = PaletteMode.ProfessionalOffice2003 };
            m_group.Values.Heading = heading;
            // Controls run left to right from x 3 with 6 pixels between them: a numeric 67 wide at
            // 3 puts the next control at 76.
            int m_left = 3;
            foreach (Control m_control in controls)
            {
                m_control.Location = new Point(m_left, 4);
                m_left += m_control.Width + 6;
                m_group.Panel.Controls.Add(m_control);
            }
            this.kryptonPanel.Controls.Add(m_group);

            nextTop += 70;
            // Cancel spans 141 to 231 and OK 237 to 327, lining OK up with the groups' right edge
            // at 12 + 315; the client is 20 wider than that edge and 37 taller than the button
            // top, 25 for the button and 12 of margin.
            this.btnOK.Location = new Point(237, nextTop);
            this.btnCancel.Location = new Point(141, nextTop);
            this.ClientSize = new Size(347, nextTop + 37);
        }

        /// <summary>
        /// Add a group with a track bar and a numeric kept in step; returns the track bar.
        /// </summary>
        protected KryptonTrackBar addTrackBar(string heading, int minimum, int maximum)
        {
            // One tick per twentieth of the range, at least 1: 0 to 100 gives 5, 2 to 93 gives 4,
            // 0 to 999 gives 49.
            KryptonTrackBar m_trackBar = new KryptonTrackBar() { Minimum = minimum, Maximum = maximum, Size = new Size(232, 27), TickFrequency = Math.Max(1, (maximum - minimum) / 20), DrawBackground = true, PaletteMode = PaletteMode.ProfessionalOffice2003 };
            KryptonNumericUpDown m_numeric = new KryptonNumericUpDown() { Minimum = minimum, Maximum = maximum, Size = new Size(67, 22), PaletteMode = PaletteMode.ProfessionalOffice2003 };
            // The inequality checks stop the two handlers from setting each other back and forth;
            // both controls share one range, so each value fits the other.
            m_trackBar.ValueChanged += (sender, e) => { if (m_numeric.Value != m_trackBar.Value) m_numeric.Value = m_trackBar.Value; };
            m_numeric.ValueChanged += (sender, e) => { if (m_trackBar.Value != (int)m_numeric.Value) m_trackBar.Value = (int)m_numeric.Value; };
            addGroup(heading, m_numeric, m_trackBar);
            return m_trackBar;
        }

        /// <summary>
        /// Add a group with minute and second boxes; returns them.
        /// </summary>
        protected KryptonNumericUpDown[] addTime(string heading)
        {
            // Minutes go up to 99 and seconds up to 59; neither box sets a minimum.
            KryptonNumericUpDown m_minute = new KryptonNumericUpDown() { Maximum = 99, Size = new Size(67, 22), PaletteMode = PaletteMode.ProfessionalOffice2003 };
            KryptonNumericUpDown m_second = new KryptonNumericUpDown() { Maximum = 59, Size = new Size(67, 22), PaletteMode = PaletteMode.ProfessionalOffice2003 };
            KryptonLabel m_label = new KryptonLabel() { Size = new Size(13, 22) };
            m_label.Values.Text = ":";
            addGroup(heading, m_minute, m_label, m_second);
            return new KryptonNumericUpDown[] { m_minute, m_second };
        }

        /// <summary>
        /// Time of minute and second boxes as "m:ss".
        /// </summary>
        protected static string getTime(KryptonNumericUpDown[] time)
        {
            // Minutes stay unpadded and seconds get two digits: 5 and 7 give 5:07, 12 and 30 give
            // 12:30.
            return String.Format("{0}:{1}", time[0].Value, time[1].Value.ToString("00"));
        }

        /// <summary>
        /// Put a "m:ss" time into minute and second boxes.
        /// </summary>
        protected static void setTime(KryptonNumericUpDown[] time, string value)
        {
            // Null or empty resets both boxes to their minimum. Other text is split at the colon,
            // so 5:07 gives 5 and 7; text without a colon fails on the missing second part, and
            // each number must parse and fit its box's range.
            if (!String.IsNullOrEmpty(value))
            {
                String[] val = value.Split(':');
                time[0].Value = decimal.Parse(val[0]);
                time[1].Value = decimal.Parse(val[1]);
            }
            else
            {
                time[0].Value = time[0].Minimum;
                time[1].Value = time[1].Minimum;
            }
        }
        #endregion
    }
}
