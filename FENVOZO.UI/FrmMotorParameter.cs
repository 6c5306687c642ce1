/*
 * A Krypton-styled dialog that edits three optional motor run durations, forward, pause and
 * revert, each a whole number of seconds from 1 to 240. Each duration has a checkbox, a track bar
 * and a numeric box. The ValueChanged handlers keep the track bar and the numeric box in step, and
 * one shared flag stops each update from echoing back. Callers set the nullable properties, show
 * the dialog and read the properties back once OK or Cancel closes it. A null value means the
 * checkbox is cleared and the duration's controls are disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#region 引入扩展的界面风格和列相应的命名空间 ...
using ComponentFactory.Krypton.Toolkit;
#endregion

namespace FENVOZO.UI
{
    public class FrmMotorParameter : KryptonForm
    {
        #region Instance Fields

        private KryptonPanel kryptonPanel;
        private KryptonGroupBox kryptonGroupBox1;
        private KryptonTrackBar trbTimeForward;
        private KryptonNumericUpDown numTimeForward;
        private KryptonButton btnOK;
        private KryptonButton btnCancel;
        private KryptonGroupBox kryptonGroupBox2;
        private KryptonTrackBar trbTimePause;
        private KryptonNumericUpDown numTimePause;
        private KryptonGroupBox kryptonGroupBox3;
        private KryptonTrackBar trbTimeRevert;
        private KryptonNumericUpDown numTimeRevert;
        private KryptonCheckBox chkRevert;
        private KryptonCheckBox chkPause;
        private KryptonCheckBox chkForward;
        /// <summary>
        /// Shared by all six mirror handlers. While it is true, the partner control's ValueChanged
        /// does nothing, so copying track bar to numeric box cannot bounce back and loop.
        /// </summary>
        private bool changeByProgram = false;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor
        public FrmMotorParameter()
        {
            InitializeComponent();
        }
        #endregion

        #region Control Events
        private void numTimeForward_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                // The numeric box keeps the default zero decimal places, so this conversion only
                // turns an integral decimal such as 30 into the int 30.
                trbTimeForward.Value = Convert.ToInt32(numTimeForward.Value);
                changeByProgram = false;
            }
        }

        private void numTimePause_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                trbTimePause.Value = Convert.ToInt32(numTimePause.Value);
                changeByProgram = false;
            }
        }

        private void numTimeRevert_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                trbTimeRevert.Value = Convert.ToInt32(numTimeRevert.Value);
                changeByProgram = false;
            }
        }

        private void trbTimeForward_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                // This is the reverse direction: the int converts implicitly to decimal, and the
                // range 1 to 240 matches on both controls.
                numTimeForward.Value = trbTimeForward.Value;
                changeByProgram = false;
            }
        }

        private void trbTimePause_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                numTimePause.Value = trbTimePause.Value;
                changeByProgram = false;
            }
        }

        private void trbTimeRevert_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                numTimeRevert.Value = trbTimeRevert.Value;
                changeByProgram = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog. The title-bar control box
            // is hidden, so these two buttons are the intended exits.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void chkForward_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking resets the track bar to its minimum of 1, and its handler copies that to
            // the numeric box. Checking the box again only re-enables the controls, so they show 1
            // rather than the earlier value.
            if (!chkForward.Checked)
            {
                trbTimeForward.Value = trbTimeForward.Minimum;
            }
            trbTimeForward.Enabled = chkForward.Checked;
            numTimeForward.Enabled = chkForward.Checked;
        }

        private void chkPause_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkPause.Checked)
            {
                trbTimePause.Value = trbTimePause.Minimum;
            }
            trbTimePause.Enabled = chkPause.Checked;
            numTimePause.Enabled = chkPause.Checked;
        }

        private void chkRevert_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkRevert.Checked)
            {
                trbTimeRevert.Value = trbTimeRevert.Minimum;
            }
            trbTimeRevert.Enabled = chkRevert.Checked;
            numTimeRevert.Enabled = chkRevert.Checked;
        }
        #endregion

        #region Public interface
        /// <summary>
        /// The getter reads the track bar, not the numeric box. The setter checks the box before
        /// assigning, so that path re-enables the controls and never hits the reset to minimum. A
        /// non-null value should lie within 1 to 240, the track bar's range.
        /// </summary>
        public int? TimeForward
        {
            get
            {
                if (chkForward.Checked)
                {
                    return trbTimeForward.Value;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!value.HasValue)
                {
                    chkForward.Checked = false;
                }
                else
                {
                    chkForward.Checked = true;
                    trbTimeForward.Value = value.Value;
                }
            }
        }

        /// <summary>
        /// This property works the same way as TimeForward, for the pause group.
        /// </summary>
        public int? TimePause
        {
            get
            {
                if (chkPause.Checked)
                {
                    return trbTimePause.Value;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!value.HasValue)
                {
                    chkPause.Checked = false;
                }
                else
                {
                    chkPause.Checked = true;
                    trbTimePause.Value = value.Value;
                }
            }
        }

        /// <summary>
        /// This property works the same way as TimeForward, for the revert group.
        /// </summary>
        public int? TimeRevert
        {
            get
            {
                if (chkRevert.Checked)
                {
                    return trbTimeRevert.Value;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (!value.HasValue)
                {
                    chkRevert.Checked = false;
                }
                else
                {
                    chkRevert.Checked = true;
                    trbTimeRevert.Value = value.Value;
                }
            }
        }

        /// <summary>
        /// Only the values are reset, each to 1, and the mirror handlers carry that to the numeric
        /// boxes. The checkbox states and enabled flags stay as they are.
        /// </summary>
        public void reset()
        {
            trbTimeForward.Value = trbTimeForward.Minimum;
            trbTimePause.Value = trbTimePause.Minimum;
            trbTimeRevert.Value = trbTimeRevert.Minimum;
        }
        #endregion

        #region Public Dispose
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Each ValueChanged and CheckedChanged handler is attached after the control's starting
        /// value is set. Because of that, setting Value = 1 and Checked = true here fires no
        /// handlers during construction. The three groups sit 70 pixels apart vertically, and each
        /// checkbox sits to the left of its group.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonGroupBox3 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbTimeRevert = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numTimeRevert = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonGroupBox2 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbTimePause = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numTimePause = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbTimeForward = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numTimeForward = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chkForward = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkPause = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.chkRevert = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).BeginInit();
            this.kryptonGroupBox3.Panel.SuspendLayout();
            this.kryptonGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).BeginInit();
            this.kryptonGroupBox2.Panel.SuspendLayout();
            this.kryptonGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).BeginInit();
            this.kryptonGroupBox1.Panel.SuspendLayout();
            this.kryptonGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.chkRevert);
            this.kryptonPanel.Controls.Add(this.chkPause);
            this.kryptonPanel.Controls.Add(this.chkForward);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox3);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel.Controls.Add(this.btnOK);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox1);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonPanel.Size = new System.Drawing.Size(353, 249);
            this.kryptonPanel.TabIndex = 0;
            // 
            // kryptonGroupBox3
            // 
            this.kryptonGroupBox3.Location = new System.Drawing.Point(25, 143);
            this.kryptonGroupBox3.Name = "kryptonGroupBox3";
            this.kryptonGroupBox3.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            // 
            // kryptonGroupBox3.Panel
            // 
            this.kryptonGroupBox3.Panel.Controls.Add(this.trbTimeRevert);
            this.kryptonGroupBox3.Panel.Controls.Add(this.numTimeRevert);
            this.kryptonGroupBox3.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox3.TabIndex = 8;
            this.kryptonGroupBox3.Text = "Revert [sec]";
            this.kryptonGroupBox3.Values.Heading = "Revert [sec]";
            // 
            // trbTimeRevert
            // 
            this.trbTimeRevert.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.trbTimeRevert.DrawBackground = true;
            this.trbTimeRevert.Location = new System.Drawing.Point(76, 3);
            this.trbTimeRevert.Maximum = 240;
            this.trbTimeRevert.Minimum = 1;
            this.trbTimeRevert.Name = "trbTimeRevert";
            this.trbTimeRevert.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.trbTimeRevert.Size = new System.Drawing.Size(232, 27);
            this.trbTimeRevert.TabIndex = 1;
            this.trbTimeRevert.Value = 1;
            this.trbTimeRevert.ValueChanged += new System.EventHandler(this.trbTimeRevert_ValueChanged);
            // 
            // numTimeRevert
            // 
            this.numTimeRevert.Location = new System.Drawing.Point(3, 5);
            numTimeRevert.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            numTimeRevert.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTimeRevert.Name = "numTimeRevert";
            numTimeRevert.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            numTimeRevert.Size = new System.Drawing.Size(67, 22);
            numTimeRevert.TabIndex = 0;
            numTimeRevert.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numTimeRevert.ValueChanged += new System.EventHandler(this.numTimeRevert_ValueChanged);
            // 
            // kryptonGroupBox2
            // 
            this.kryptonGroupBox2.Location = new System.Drawing.Point(25, 73);
            this.kryptonGroupBox2.Name = "kryptonGroupBox2";
            this.kryptonGroupBox2.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            // 
            // kryptonGroupBox2.Panel
            // 
            this.kryptonGroupBox2.Panel.Controls.Add(this.trbTimePause);
            this.kryptonGroupBox2.Panel.Controls.Add(this.numTimePause);
            this.kryptonGroupBox2.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox2.TabIndex = 7;
            this.kryptonGroupBox2.Text = "Pause [sec]";
            this.kryptonGroupBox2.Values.Heading = "Pause [sec]";
            // 
            // trbTimePause
            // 
            this.trbTimePause.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.trbTimePause.DrawBackground = true;
            this.trbTimePause.Location = new System.Drawing.Point(76, 3);
            this.trbTimePause.Maximum = 240;
            this.trbTimePause.Minimum = 1;
            this.trbTimePause.Name = "trbTimePause";
            this.trbTimePause.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.trbTimePause.Size = new System.Drawing.Size(232, 27);
            this.trbTimePause.TabIndex = 1;
            this.trbTimePause.Value = 1;
            this.trbTimePause.ValueChanged += new System.EventHandler(this.trbTimePause_ValueChanged);
            // 
            // numTimePause
            // 
            this.numTimePause.Location = new System.Drawing.Point(3, 5);
            numTimePause.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            numTimePause.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTimePause.Name = "numTimePause";
            numTimePause.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            numTimePause.Size = new System.Drawing.Size(67, 22);
            numTimePause.TabIndex = 0;
            numTimePause.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numTimePause.ValueChanged += new System.EventHandler(this.numTimePause_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(250, 213);
            this.btnOK.Name = "btnOK";
            this.btnOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(154, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // kryptonGroupBox1
            // 
            this.kryptonGroupBox1.Location = new System.Drawing.Point(25, 3);
            this.kryptonGroupBox1.Name = "kryptonGroupBox1";
            this.kryptonGroupBox1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            // 
            // kryptonGroupBox1.Panel
            // 
            this.kryptonGroupBox1.Panel.Controls.Add(this.trbTimeForward);
            this.kryptonGroupBox1.Panel.Controls.Add(this.numTimeForward);
            this.kryptonGroupBox1.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox1.TabIndex = 1;
            this.kryptonGroupBox1.Text = "Forward [sec]";
            this.kryptonGroupBox1.Values.Heading = "Forward [sec]";
            // 
            // trbTimeForward
            // 
            this.trbTimeForward.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.trbTimeForward.DrawBackground = true;
            this.trbTimeForward.Location = new System.Drawing.Point(76, 3);
            this.trbTimeForward.Maximum = 240;
            this.trbTimeForward.Minimum = 1;
            this.trbTimeForward.Name = "trbTimeForward";
            this.trbTimeForward.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.trbTimeForward.Size = new System.Drawing.Size(232, 27);
            this.trbTimeForward.TabIndex = 1;
            this.trbTimeForward.Value = 1;
            this.trbTimeForward.ValueChanged += new System.EventHandler(this.trbTimeForward_ValueChanged);
            // 
            // numTimeForward
            // 
            this.numTimeForward.Location = new System.Drawing.Point(3, 5);
            numTimeForward.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            numTimeForward.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTimeForward.Name = "numTimeForward";
            numTimeForward.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            numTimeForward.Size = new System.Drawing.Size(67, 22);
            numTimeForward.TabIndex = 0;
            numTimeForward.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numTimeForward.ValueChanged += new System.EventHandler(this.numTimeForward_ValueChanged);
            // 
            // chkForward
            // 
            this.chkForward.Checked = true;
            this.chkForward.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkForward.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.chkForward.Location = new System.Drawing.Point(6, 33);
            this.chkForward.Name = "chkForward";
            this.chkForward.Size = new System.Drawing.Size(19, 13);
            this.chkForward.TabIndex = 9;
            this.chkForward.Values.Text = "";
            this.chkForward.CheckedChanged += new System.EventHandler(this.chkForward_CheckedChanged);
            // 
            // chkPause
            // 
            this.chkPause.Checked = true;
            this.chkPause.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPause.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.chkPause.Location = new System.Drawing.Point(6, 103);
            this.chkPause.Name = "chkPause";
            this.chkPause.Size = new System.Drawing.Size(19, 13);
            this.chkPause.TabIndex = 10;
            this.chkPause.Values.Text = "";
            this.chkPause.CheckedChanged += new System.EventHandler(this.chkPause_CheckedChanged);
            // 
            // chkRevert
            // 
            this.chkRevert.Checked = true;
            this.chkRevert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRevert.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.chkRevert.Location = new System.Drawing.Point(6, 173);
            this.chkRevert.Name = "chkRevert";
            this.chkRevert.Size = new System.Drawing.Size(19, 13);
            this.chkRevert.TabIndex = 11;
            this.chkRevert.Values.Text = "";
            this.chkRevert.CheckedChanged += new System.EventHandler(this.chkRevert_CheckedChanged);
            // 
            // FrmMotorParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 249);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonPanel);
            this.Name = "FrmMotorParameter";
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Motor Run Time Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.kryptonGroupBox3.Panel.ResumeLayout(false);
            this.kryptonGroupBox3.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).EndInit();
            this.kryptonGroupBox3.ResumeLayout(false);
            this.kryptonGroupBox2.Panel.ResumeLayout(false);
            this.kryptonGroupBox2.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).EndInit();
            this.kryptonGroupBox2.ResumeLayout(false);
            this.kryptonGroupBox1.Panel.ResumeLayout(false);
            this.kryptonGroupBox1.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).EndInit();
            this.kryptonGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
