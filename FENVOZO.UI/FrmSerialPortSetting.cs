/*
 * Dialog for picking a serial port and setting the send timeout, receive timeout and inter-package
 * delay, read from and written back to Constants.GlobalConfiguration. On Load it fills the port
 * list from SerialPort.GetPortNames and copies the stored values onto the track bars. Each track
 * bar is paired with a numeric box, and the two mirror each other through ValueChanged handlers
 * that share one guard flag. OK writes the track bar values back and sets DialogResult.OK, while
 * Cancel only sets DialogResult.Cancel and leaves the configuration unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

using System.IO.Ports;
using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    public class FrmSerialPortSetting : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        #region var
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private KryptonComboBox cmbSerialPort;
        private KryptonGroupBox kryptonGroupBox1;
        private KryptonTrackBar trbReceive;
        private KryptonNumericUpDown numReceive;
        private KryptonGroupBox grpSend;
        private KryptonTrackBar trbSend;
        private KryptonNumericUpDown numSend;
        private KryptonGroupBox kryptonGroupBox2;
        private KryptonGroupBox kryptonGroupBox3;
        private KryptonTrackBar trbInterPackage;
        private KryptonNumericUpDown numInterPackage;
        /// <summary>
        /// Set while one control of a pair is being updated from the other, so that the second
        /// ValueChanged event does not copy the value straight back and bounce between the two
        /// controls.
        /// </summary>
        private bool changeByProgram = false;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region construction
        public FrmSerialPortSetting()
        {
            InitializeComponent();
        }
        #endregion

        #region button operation
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no port selected, the stored port name is kept rather than being overwritten by
            // empty text.
            if (cmbSerialPort.SelectedIndex > -1)
            {
                Constants.GlobalConfiguration.SerialPort = this.cmbSerialPort.Text;
            }
            // The track bars are read rather than the numeric boxes; the handlers keep each pair
            // equal.
            Constants.GlobalConfiguration.SendTimeout = this.trbSend.Value;
            Constants.GlobalConfiguration.ReceiveTimeout = this.trbReceive.Value;
            Constants.GlobalConfiguration.InterPackageDelayTime = this.trbInterPackage.Value;

            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region method
        /// <summary>
        /// Runs on Load and again on every DropDown, so ports plugged in while the dialog is open
        /// show up. The list is rebuilt from scratch each time.
        /// </summary>
        private void bindSerialPorts()
        {
            string[] ports = SerialPort.GetPortNames();
            this.cmbSerialPort.Items.Clear();
            foreach (string item in ports)
            {
                this.cmbSerialPort.Items.Add(item);
            }

            if (!String.IsNullOrEmpty(Constants.GlobalConfiguration.SerialPort))
            {
                cmbSerialPort.Text = Constants.GlobalConfiguration.SerialPort;
            }
            else
            {
                // The first port is preselected only when none was stored and at least one exists.
                if (cmbSerialPort.Items.Count > 0)
                {
                    cmbSerialPort.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Sending and receiving start at their minimum and the delay at 500, then each is replaced
        /// by the stored value if it is in range. Each assignment fires the track bar handler,
        /// which also updates the paired numeric box. Example: a stored receive timeout of 45 is
        /// above the maximum of 30, so 2 is shown. A stored 0 is not above the minimum of 1, so 1
        /// is shown.
        /// </summary>
        private void bindTimeout()
        {
            this.trbSend.Value = this.trbSend.Minimum;
            this.trbReceive.Value = this.trbReceive.Minimum;
            this.trbInterPackage.Value = 500;

            if (Constants.GlobalConfiguration.ReceiveTimeout > this.trbReceive.Minimum)
                if(Constants.GlobalConfiguration.ReceiveTimeout > this.trbReceive.Maximum)
                    this.trbReceive.Value = 2;
                else
                    this.trbReceive.Value = Constants.GlobalConfiguration.ReceiveTimeout;

            if (Constants.GlobalConfiguration.SendTimeout > this.trbSend.Minimum)
                if(Constants.GlobalConfiguration.SendTimeout > this.trbSend.Maximum)
                    this.trbSend.Value = 2;
                else
                    this.trbSend.Value = Constants.GlobalConfiguration.SendTimeout;

            // This check uses >= where the other two use >. A stored delay of 50 is below 100, so
            // the preset 500 stays.
            if (Constants.GlobalConfiguration.InterPackageDelayTime >= this.trbInterPackage.Minimum)
                if (Constants.GlobalConfiguration.InterPackageDelayTime > this.trbInterPackage.Maximum)
                    this.trbInterPackage.Value = 500;
                else
                    this.trbInterPackage.Value = Constants.GlobalConfiguration.InterPackageDelayTime;
        }
        #endregion

        #region event
        private void trbSend_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                numSend.Value = trbSend.Value;
                changeByProgram = false;
            }
        }

        private void numSend_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                // Convert.ToInt32 turns the numeric box's decimal into the track bar's int. Both
                // share the range 1 to 30, so the value fits.
                trbSend.Value = Convert.ToInt32(numSend.Value);
                changeByProgram = false;
            }
        }

        private void trbReceive_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                numReceive.Value = trbReceive.Value;
                changeByProgram = false;
            }
        }

        private void numReceive_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                trbReceive.Value = Convert.ToInt32(numReceive.Value);
                changeByProgram = false;
            }
        }

        private void numInterPackage_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                trbInterPackage.Value = Convert.ToInt32(numInterPackage.Value);
                changeByProgram = false;
            }
        }

        private void trbInterPackage_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                numInterPackage.Value = trbInterPackage.Value;
                changeByProgram = false;
            }
        }
        #endregion

        private void FrmSerialPortSetting_Load(object sender, EventArgs e)
        {
            bindSerialPorts();
            bindTimeout();
        }

        private void cmbSerialPort_DropDown(object sender, EventArgs e)
        {
            bindSerialPorts();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Both controls in a pair share a range: 1 to 30 seconds for sending and receiving, and
        /// 100 to 3000 ms for the delay, which moves in steps of 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonGroupBox3 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbInterPackage = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numInterPackage = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonGroupBox2 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.cmbSerialPort = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbReceive = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numReceive = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.grpSend = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbSend = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numSend = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).BeginInit();
            this.kryptonGroupBox3.Panel.SuspendLayout();
            this.kryptonGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).BeginInit();
            this.kryptonGroupBox2.Panel.SuspendLayout();
            this.kryptonGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSerialPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).BeginInit();
            this.kryptonGroupBox1.Panel.SuspendLayout();
            this.kryptonGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSend)).BeginInit();
            this.grpSend.Panel.SuspendLayout();
            this.grpSend.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox3);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox1);
            this.kryptonPanel.Controls.Add(this.grpSend);
            this.kryptonPanel.Controls.Add(this.btnOK);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.kryptonPanel.Size = new System.Drawing.Size(343, 332);
            this.kryptonPanel.TabIndex = 0;
            // 
            // kryptonGroupBox3
            // 
            this.kryptonGroupBox3.Location = new System.Drawing.Point(12, 217);
            this.kryptonGroupBox3.Name = "kryptonGroupBox3";
            this.kryptonGroupBox3.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.kryptonGroupBox3.Panel.Controls.Add(this.trbInterPackage);
            this.kryptonGroupBox3.Panel.Controls.Add(this.numInterPackage);
            this.kryptonGroupBox3.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox3.TabIndex = 14;
            this.kryptonGroupBox3.Text = "Inter Package Delay Time (millisecond)";
            this.kryptonGroupBox3.Values.Heading = "Inter Package Delay Time (millisecond)";
            // 
            // trbInterPackage
            // 
            this.trbInterPackage.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
            this.trbInterPackage.DrawBackground = true;
            this.trbInterPackage.LargeChange = 500;
            this.trbInterPackage.Location = new System.Drawing.Point(76, 3);
            this.trbInterPackage.Maximum = 3000;
            this.trbInterPackage.Minimum = 100;
            this.trbInterPackage.Name = "trbInterPackage";
            this.trbInterPackage.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.trbInterPackage.Size = new System.Drawing.Size(232, 27);
            this.trbInterPackage.SmallChange = 100;
            this.trbInterPackage.TabIndex = 1;
            this.trbInterPackage.TickFrequency = 100;
            this.trbInterPackage.Value = 500;
            this.trbInterPackage.ValueChanged += new System.EventHandler(this.trbInterPackage_ValueChanged);
            // 
            // numInterPackage
            // 
            this.numInterPackage.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numInterPackage.Location = new System.Drawing.Point(3, 5);
            this.numInterPackage.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numInterPackage.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numInterPackage.Name = "numInterPackage";
            this.numInterPackage.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.numInterPackage.Size = new System.Drawing.Size(67, 22);
            this.numInterPackage.TabIndex = 0;
            this.numInterPackage.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numInterPackage.ValueChanged += new System.EventHandler(this.numInterPackage_ValueChanged);
            // 
            // kryptonGroupBox2
            // 
            this.kryptonGroupBox2.Location = new System.Drawing.Point(12, 12);
            this.kryptonGroupBox2.Name = "kryptonGroupBox2";
            this.kryptonGroupBox2.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.kryptonGroupBox2.Panel.Controls.Add(this.cmbSerialPort);
            this.kryptonGroupBox2.Size = new System.Drawing.Size(315, 59);
            this.kryptonGroupBox2.TabIndex = 13;
            this.kryptonGroupBox2.Text = "Serial Port";
            this.kryptonGroupBox2.Values.Heading = "Serial Port";
            // 
            // cmbSerialPort
            // 
            this.cmbSerialPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSerialPort.DropDownWidth = 121;
            this.cmbSerialPort.Location = new System.Drawing.Point(76, 5);
            this.cmbSerialPort.Name = "cmbSerialPort";
            this.cmbSerialPort.Size = new System.Drawing.Size(121, 21);
            this.cmbSerialPort.TabIndex = 8;
            this.cmbSerialPort.DropDown += new System.EventHandler(this.cmbSerialPort_DropDown);
            // 
            // kryptonGroupBox1
            // 
            this.kryptonGroupBox1.Location = new System.Drawing.Point(12, 147);
            this.kryptonGroupBox1.Name = "kryptonGroupBox1";
            this.kryptonGroupBox1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.kryptonGroupBox1.Panel.Controls.Add(this.trbReceive);
            this.kryptonGroupBox1.Panel.Controls.Add(this.numReceive);
            this.kryptonGroupBox1.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox1.TabIndex = 12;
            this.kryptonGroupBox1.Text = "Receive Timeout (second)";
            this.kryptonGroupBox1.Values.Heading = "Receive Timeout (second)";
            // 
            // trbReceive
            // 
            this.trbReceive.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
            this.trbReceive.DrawBackground = true;
            this.trbReceive.Location = new System.Drawing.Point(76, 3);
            this.trbReceive.Maximum = 30;
            this.trbReceive.Minimum = 1;
            this.trbReceive.Name = "trbReceive";
            this.trbReceive.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.trbReceive.Size = new System.Drawing.Size(232, 27);
            this.trbReceive.TabIndex = 1;
            this.trbReceive.Value = 2;
            this.trbReceive.ValueChanged += new System.EventHandler(this.trbReceive_ValueChanged);
            // 
            // numReceive
            // 
            this.numReceive.Location = new System.Drawing.Point(3, 5);
            this.numReceive.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numReceive.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numReceive.Name = "numReceive";
            this.numReceive.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.numReceive.Size = new System.Drawing.Size(67, 22);
            this.numReceive.TabIndex = 0;
            this.numReceive.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numReceive.ValueChanged += new System.EventHandler(this.numReceive_ValueChanged);
            // 
            // grpSend
            // 
            this.grpSend.Location = new System.Drawing.Point(12, 77);
            this.grpSend.Name = "grpSend";
            this.grpSend.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.grpSend.Panel.Controls.Add(this.trbSend);
            this.grpSend.Panel.Controls.Add(this.numSend);
            this.grpSend.Size = new System.Drawing.Size(315, 64);
            this.grpSend.TabIndex = 11;
            this.grpSend.Text = "Send Timeout (second)";
            this.grpSend.Values.Heading = "Send Timeout (second)";
            // 
            // trbSend
            // 
            this.trbSend.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.InputControlStandalone;
            this.trbSend.DrawBackground = true;
            this.trbSend.Location = new System.Drawing.Point(76, 3);
            this.trbSend.Maximum = 30;
            this.trbSend.Minimum = 1;
            this.trbSend.Name = "trbSend";
            this.trbSend.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.trbSend.Size = new System.Drawing.Size(232, 27);
            this.trbSend.TabIndex = 1;
            this.trbSend.Value = 2;
            this.trbSend.ValueChanged += new System.EventHandler(this.trbSend_ValueChanged);
            // 
            // numSend
            // 
            this.numSend.Location = new System.Drawing.Point(3, 5);
            this.numSend.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numSend.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSend.Name = "numSend";
            this.numSend.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.numSend.Size = new System.Drawing.Size(67, 22);
            this.numSend.TabIndex = 0;
            this.numSend.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numSend.ValueChanged += new System.EventHandler(this.numSend_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(237, 295);
            this.btnOK.Name = "btnOK";
            this.btnOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(141, 295);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmSerialPortSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 332);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonPanel);
            this.Name = "FrmSerialPortSetting";
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.SparklePurpleDarkMode;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication Serial Port Setting";
            this.Load += new System.EventHandler(this.FrmSerialPortSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox3)).EndInit();
            this.kryptonGroupBox3.Panel.ResumeLayout(false);
            this.kryptonGroupBox3.Panel.PerformLayout();
            this.kryptonGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox2)).EndInit();
            this.kryptonGroupBox2.Panel.ResumeLayout(false);
            this.kryptonGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSerialPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonGroupBox1)).EndInit();
            this.kryptonGroupBox1.Panel.ResumeLayout(false);
            this.kryptonGroupBox1.Panel.PerformLayout();
            this.kryptonGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSend)).EndInit();
            this.grpSend.Panel.ResumeLayout(false);
            this.grpSend.Panel.PerformLayout();
            this.grpSend.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
