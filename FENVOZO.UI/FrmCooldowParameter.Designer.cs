namespace FENVOZO.UI
{
    partial class FrmCooldowParameter
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		/// Required method for Designer support.
		/// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonGroupBox4 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.numSS = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.numMM = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonGroupBox3 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbTemp = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numTemp = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonGroupBox2 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbMax = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numMax = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonGroupBox1 = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.trbMin = new ComponentFactory.Krypton.Toolkit.KryptonTrackBar();
            this.numMin = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonPanel.BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.kryptonGroupBox4.BeginInit();
            this.kryptonGroupBox4.Panel.SuspendLayout();
            this.kryptonGroupBox4.SuspendLayout();
            this.kryptonGroupBox3.BeginInit();
            this.kryptonGroupBox3.Panel.SuspendLayout();
            this.kryptonGroupBox3.SuspendLayout();
            this.kryptonGroupBox2.BeginInit();
            this.kryptonGroupBox2.Panel.SuspendLayout();
            this.kryptonGroupBox2.SuspendLayout();
            this.kryptonGroupBox1.BeginInit();
            this.kryptonGroupBox1.Panel.SuspendLayout();
            this.kryptonGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.btnOK);
            this.kryptonPanel.Controls.Add(this.btnCancel);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox4);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox3);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel.Controls.Add(this.kryptonGroupBox1);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.kryptonPanel.Size = new System.Drawing.Size(347, 320);
            this.kryptonPanel.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(237, 283);
            this.btnOK.Name = "btnOK";
            this.btnOK.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Values.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(141, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.btnCancel.Size = new System.Drawing.Size(90, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // kryptonGroupBox4
            // 
            this.kryptonGroupBox4.Location = new System.Drawing.Point(12, 213);
            this.kryptonGroupBox4.Name = "kryptonGroupBox4";
            this.kryptonGroupBox4.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            // 
            // kryptonGroupBox4.Panel
            // 
            this.kryptonGroupBox4.Panel.Controls.Add(this.kryptonLabel1);
            this.kryptonGroupBox4.Panel.Controls.Add(this.numSS);
            this.kryptonGroupBox4.Panel.Controls.Add(this.numMM);
            this.kryptonGroupBox4.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox4.TabIndex = 4;
            this.kryptonGroupBox4.Text = "Timeout [mm:ss]";
            this.kryptonGroupBox4.Values.Heading = "Timeout [mm:ss]";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Location = new System.Drawing.Point(74, 5);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.kryptonLabel1.Size = new System.Drawing.Size(13, 22);
            this.kryptonLabel1.TabIndex = 3;
            this.kryptonLabel1.Values.Text = ":";
            // 
            // numSS
            // 
            this.numSS.Location = new System.Drawing.Point(94, 4);
            this.numSS.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numSS.Name = "numSS";
            this.numSS.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.numSS.Size = new System.Drawing.Size(67, 22);
            this.numSS.TabIndex = 2;
            // 
            // numMM
            // 
            this.numMM.Location = new System.Drawing.Point(3, 4);
            this.numMM.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numMM.Name = "numMM";
            this.numMM.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.numMM.Size = new System.Drawing.Size(67, 22);
            this.numMM.TabIndex = 1;
            // 
            // kryptonGroupBox3
            // 
            this.kryptonGroupBox3.Location = new System.Drawing.Point(12, 143);
            this.kryptonGroupBox3.Name = "kryptonGroupBox3";
            this.kryptonGroupBox3.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            // 
            // kryptonGroupBox3.Panel
            // 
            this.kryptonGroupBox3.Panel.Controls.Add(this.trbTemp);
            this.kryptonGroupBox3.Panel.Controls.Add(this.numTemp);
            this.kryptonGroupBox3.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox3.TabIndex = 3;
            this.kryptonGroupBox3.Text = "Temperature [ฐC]";
            this.kryptonGroupBox3.Values.Heading = "Temperature [ฐC]";
            // 
            // trbTemp
            // 
            this.trbTemp.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.trbTemp.DrawBackground = true;
            this.trbTemp.Location = new System.Drawing.Point(76, 3);
            this.trbTemp.Maximum = 93;
            this.trbTemp.Minimum = 2;
            this.trbTemp.Name = "trbTemp";
            this.trbTemp.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.trbTemp.Size = new System.Drawing.Size(232, 27);
            this.trbTemp.TabIndex = 1;
            this.trbTemp.Value = 2;
            this.trbTemp.ValueChanged += new System.EventHandler(this.trbTemp_ValueChanged);
            // 
            // numTemp
            // 
            this.numTemp.Location = new System.Drawing.Point(3, 5);
            this.numTemp.Maximum = new decimal(new int[] {
            93,
            0,
            0,
            0});
            this.numTemp.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numTemp.Name = "numTemp";
            this.numTemp.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.numTemp.Size = new System.Drawing.Size(67, 22);
            this.numTemp.TabIndex = 0;
            this.numTemp.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numTemp.ValueChanged += new System.EventHandler(this.numTemp_ValueChanged);
            // 
            // kryptonGroupBox2
            // 
            this.kryptonGroupBox2.Location = new System.Drawing.Point(12, 73);
            this.kryptonGroupBox2.Name = "kryptonGroupBox2";
            this.kryptonGroupBox2.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            // 
            // kryptonGroupBox2.Panel
            // 
            this.kryptonGroupBox2.Panel.Controls.Add(this.trbMax);
            this.kryptonGroupBox2.Panel.Controls.Add(this.numMax);
            this.kryptonGroupBox2.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox2.TabIndex = 2;
            this.kryptonGroupBox2.Text = "Maximum Level [cm]";
            this.kryptonGroupBox2.Values.Heading = "Maximum Level [cm]";
            // 
            // trbMax
            // 
            this.trbMax.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.trbMax.DrawBackground = true;
            this.trbMax.Location = new System.Drawing.Point(76, 3);
            this.trbMax.Maximum = 100;
            this.trbMax.Name = "trbMax";
            this.trbMax.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.trbMax.Size = new System.Drawing.Size(232, 27);
            this.trbMax.TabIndex = 1;
            this.trbMax.ValueChanged += new System.EventHandler(this.trbMax_ValueChanged);
            // 
            // numMax
            // 
            this.numMax.Location = new System.Drawing.Point(3, 5);
            this.numMax.Name = "numMax";
            this.numMax.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.numMax.Size = new System.Drawing.Size(67, 22);
            this.numMax.TabIndex = 0;
            this.numMax.ValueChanged += new System.EventHandler(this.numMax_ValueChanged);
            // 
            // kryptonGroupBox1
            // 
            this.kryptonGroupBox1.Location = new System.Drawing.Point(12, 3);
            this.kryptonGroupBox1.Name = "kryptonGroupBox1";
            this.kryptonGroupBox1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            // 
            // kryptonGroupBox1.Panel
            // 
            this.kryptonGroupBox1.Panel.Controls.Add(this.trbMin);
            this.kryptonGroupBox1.Panel.Controls.Add(this.numMin);
            this.kryptonGroupBox1.Size = new System.Drawing.Size(315, 64);
            this.kryptonGroupBox1.TabIndex = 1;
            this.kryptonGroupBox1.Text = "Minimum Level [cm]";
            this.kryptonGroupBox1.Values.Heading = "Minimum Level [cm]";
            // 
            // trbMin
            // 
            this.trbMin.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.trbMin.DrawBackground = true;
            this.trbMin.Location = new System.Drawing.Point(76, 3);
            this.trbMin.Maximum = 100;
            this.trbMin.Name = "trbMin";
            this.trbMin.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.trbMin.Size = new System.Drawing.Size(232, 27);
            this.trbMin.TabIndex = 1;
            this.trbMin.ValueChanged += new System.EventHandler(this.trbMin_ValueChanged);
            // 
            // numMin
            // 
            this.numMin.Location = new System.Drawing.Point(3, 5);
            this.numMin.Name = "numMin";
            this.numMin.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.numMin.Size = new System.Drawing.Size(67, 22);
            this.numMin.TabIndex = 0;
            this.numMin.ValueChanged += new System.EventHandler(this.numMin_ValueChanged);
            // 
            // FrmCooldowParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(347, 320);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonPanel);
            this.Name = "FrmCooldowParameter";
            this.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.ProfessionalOffice2003;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cooldown Parameters";
            this.kryptonPanel.EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonGroupBox4.Panel.ResumeLayout(false);
            this.kryptonGroupBox4.Panel.PerformLayout();
            this.kryptonGroupBox4.EndInit();
            this.kryptonGroupBox4.ResumeLayout(false);
            this.kryptonGroupBox3.Panel.ResumeLayout(false);
            this.kryptonGroupBox3.Panel.PerformLayout();
            this.kryptonGroupBox3.EndInit();
            this.kryptonGroupBox3.ResumeLayout(false);
            this.kryptonGroupBox2.Panel.ResumeLayout(false);
            this.kryptonGroupBox2.Panel.PerformLayout();
            this.kryptonGroupBox2.EndInit();
            this.kryptonGroupBox2.ResumeLayout(false);
            this.kryptonGroupBox1.Panel.ResumeLayout(false);
            this.kryptonGroupBox1.Panel.PerformLayout();
            this.kryptonGroupBox1.EndInit();
            this.kryptonGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox2;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar trbMax;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMax;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar trbMin;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMin;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox3;
        private ComponentFactory.Krypton.Toolkit.KryptonTrackBar trbTemp;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numTemp;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox kryptonGroupBox4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numSS;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMM;
    }
}
