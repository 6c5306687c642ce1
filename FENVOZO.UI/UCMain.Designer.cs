namespace FENVOZO.UI
{
    partial class UCMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splMain = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.hdgProgram = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnProgramCollapseExpand = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.trvProgram = new ComponentFactory.Krypton.Toolkit.KryptonTreeView();
            this.cmsMenuProgram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.renumberProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setProgramNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.setQuickRunToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickRun1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickRun2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickRun3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickRun4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickRun5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quickRun6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splBody = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.splConfig = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.hdgCycle = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnCycleCollapseExpand = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.trvCycle = new ComponentFactory.Krypton.Toolkit.KryptonTreeView();
            this.hdgStep = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.hdgLog = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnLogCollapseExpand = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.txtLog = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cmsMenuCycle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newCycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyCycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteCycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.renumberCycleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabProgram = new System.Windows.Forms.TabPage();
            this.tabConfig = new System.Windows.Forms.TabPage();
            this.kryptonSplitContainer1 = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.kryptonLabel17 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.numSpinSafetyTime = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chkMachineEnable = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.cmbLanguage = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.numMaxLevel = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.kryptonLabel8 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel7 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtNumOfOutputs = new System.Windows.Forms.TextBox();
            this.kryptonLabel6 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel5 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel4 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtPartialProgram = new System.Windows.Forms.TextBox();
            this.txtTotalProgram = new System.Windows.Forms.TextBox();
            this.kryptonLabel3 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.txtAvailableStep = new System.Windows.Forms.TextBox();
            this.txtWorkingHours = new System.Windows.Forms.TextBox();
            this.kryptonLabel9 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel10 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel11 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel12 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel13 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel16 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel15 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.kryptonLabel14 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cmbTemperature = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.numMinLevel = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.numMaxSpinRPM = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.numMaxSpinWaterLevel = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.numMaintenanceRequest = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.numTempRegulation = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.chkAdvanceEnable = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.numCalibrate = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.dgvMotorMode = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsMenuMotor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kryptonLabel18 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.numLoadCellMax = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).BeginInit();
            this.splMain.Panel1.SuspendLayout();
            this.splMain.Panel2.SuspendLayout();
            this.splMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hdgProgram)).BeginInit();
            this.hdgProgram.Panel.SuspendLayout();
            this.hdgProgram.SuspendLayout();
            this.cmsMenuProgram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splBody)).BeginInit();
            this.splBody.Panel1.SuspendLayout();
            this.splBody.Panel2.SuspendLayout();
            this.splBody.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splConfig)).BeginInit();
            this.splConfig.Panel1.SuspendLayout();
            this.splConfig.Panel2.SuspendLayout();
            this.splConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hdgCycle)).BeginInit();
            this.hdgCycle.Panel.SuspendLayout();
            this.hdgCycle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hdgStep)).BeginInit();
            this.hdgStep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hdgLog)).BeginInit();
            this.hdgLog.Panel.SuspendLayout();
            this.hdgLog.SuspendLayout();
            this.cmsMenuCycle.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabProgram.SuspendLayout();
            this.tabConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).BeginInit();
            this.kryptonSplitContainer1.Panel1.SuspendLayout();
            this.kryptonSplitContainer1.Panel2.SuspendLayout();
            this.kryptonSplitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMotorMode)).BeginInit();
            this.cmsMenuMotor.SuspendLayout();
            this.SuspendLayout();
            // 
            // splMain
            // 
            this.splMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.splMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splMain.Location = new System.Drawing.Point(3, 3);
            this.splMain.Name = "splMain";
            // 
            // splMain.Panel1
            // 
            this.splMain.Panel1.Controls.Add(this.hdgProgram);
            this.splMain.Panel1MinSize = 150;
            // 
            // splMain.Panel2
            // 
            this.splMain.Panel2.Controls.Add(this.splBody);
            this.splMain.Panel2MinSize = 500;
            this.splMain.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.splMain.Size = new System.Drawing.Size(786, 468);
            this.splMain.SplitterDistance = 150;
            this.splMain.TabIndex = 0;
            // 
            // hdgProgram
            // 
            this.hdgProgram.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnProgramCollapseExpand});
            this.hdgProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdgProgram.HeaderVisibleSecondary = false;
            this.hdgProgram.Location = new System.Drawing.Point(0, 0);
            this.hdgProgram.Name = "hdgProgram";
            // 
            // hdgProgram.Panel
            // 
            this.hdgProgram.Panel.Controls.Add(this.trvProgram);
            this.hdgProgram.Size = new System.Drawing.Size(150, 468);
            this.hdgProgram.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hdgProgram.TabIndex = 0;
            this.hdgProgram.ValuesPrimary.Heading = "Program";
            this.hdgProgram.ValuesPrimary.Image = global::FENVOZO.UI.Properties.Resources.Program;
            // 
            // btnProgramCollapseExpand
            // 
            this.btnProgramCollapseExpand.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowLeft;
            this.btnProgramCollapseExpand.UniqueName = "F86449C21755472639AF2805A263F7F0";
            this.btnProgramCollapseExpand.Click += new System.EventHandler(this.btnProgramCollapseExpand_Click);
            // 
            // trvProgram
            // 
            this.trvProgram.AllowDrop = true;
            this.trvProgram.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.trvProgram.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.trvProgram.ContextMenuStrip = this.cmsMenuProgram;
            this.trvProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvProgram.FullRowSelect = true;
            this.trvProgram.ItemHeight = 21;
            this.trvProgram.ItemStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.trvProgram.Location = new System.Drawing.Point(0, 0);
            this.trvProgram.Name = "trvProgram";
            this.trvProgram.ShowNodeToolTips = true;
            this.trvProgram.Size = new System.Drawing.Size(148, 439);
            this.trvProgram.TabIndex = 1;
            this.trvProgram.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvProgram_NodeMouseClick);
            this.trvProgram.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvProgram_DragDrop);
            this.trvProgram.DragOver += new System.Windows.Forms.DragEventHandler(this.trvProgram_DragOver);
            this.trvProgram.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trvProgram_KeyUp);
            // 
            // cmsMenuProgram
            // 
            this.cmsMenuProgram.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMenuProgram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProgramToolStripMenuItem,
            this.deleteProgramToolStripMenuItem,
            this.toolStripSeparator2,
            this.copyProgramToolStripMenuItem,
            this.pasteProgramToolStripMenuItem,
            this.toolStripSeparator3,
            this.renumberProgramToolStripMenuItem,
            this.setProgramNameToolStripMenuItem,
            this.toolStripSeparator4,
            this.moveUpToolStripMenuItem,
            this.moveDownToolStripMenuItem,
            this.toolStripSeparator5,
            this.setQuickRunToolStripMenuItem});
            this.cmsMenuProgram.Name = "cmsMenu";
            this.cmsMenuProgram.Size = new System.Drawing.Size(227, 226);
            this.cmsMenuProgram.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMenuProgram_Opening);
            // 
            // newProgramToolStripMenuItem
            // 
            this.newProgramToolStripMenuItem.Enabled = false;
            this.newProgramToolStripMenuItem.Name = "newProgramToolStripMenuItem";
            this.newProgramToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.newProgramToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.newProgramToolStripMenuItem.Text = "New Program";
            this.newProgramToolStripMenuItem.Click += new System.EventHandler(this.newProgramToolStripMenuItem_Click);
            // 
            // deleteProgramToolStripMenuItem
            // 
            this.deleteProgramToolStripMenuItem.Enabled = false;
            this.deleteProgramToolStripMenuItem.Name = "deleteProgramToolStripMenuItem";
            this.deleteProgramToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteProgramToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.deleteProgramToolStripMenuItem.Text = "Delete Program or Cycle";
            this.deleteProgramToolStripMenuItem.Click += new System.EventHandler(this.deleteProgramToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(223, 6);
            // 
            // copyProgramToolStripMenuItem
            // 
            this.copyProgramToolStripMenuItem.Enabled = false;
            this.copyProgramToolStripMenuItem.Name = "copyProgramToolStripMenuItem";
            this.copyProgramToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyProgramToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.copyProgramToolStripMenuItem.Text = "Copy Program";
            this.copyProgramToolStripMenuItem.Click += new System.EventHandler(this.copyProgramToolStripMenuItem_Click);
            // 
            // pasteProgramToolStripMenuItem
            // 
            this.pasteProgramToolStripMenuItem.Enabled = false;
            this.pasteProgramToolStripMenuItem.Name = "pasteProgramToolStripMenuItem";
            this.pasteProgramToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteProgramToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.pasteProgramToolStripMenuItem.Text = "Paste Program";
            this.pasteProgramToolStripMenuItem.Click += new System.EventHandler(this.pasteProgramToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(223, 6);
            // 
            // renumberProgramToolStripMenuItem
            // 
            this.renumberProgramToolStripMenuItem.Enabled = false;
            this.renumberProgramToolStripMenuItem.Name = "renumberProgramToolStripMenuItem";
            this.renumberProgramToolStripMenuItem.ShortcutKeyDisplayString = "F2";
            this.renumberProgramToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.renumberProgramToolStripMenuItem.Text = "Renumber Program";
            this.renumberProgramToolStripMenuItem.Click += new System.EventHandler(this.renumberProgramToolStripMenuItem_Click);
            // 
            // setProgramNameToolStripMenuItem
            // 
            this.setProgramNameToolStripMenuItem.Enabled = false;
            this.setProgramNameToolStripMenuItem.Name = "setProgramNameToolStripMenuItem";
            this.setProgramNameToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.setProgramNameToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.setProgramNameToolStripMenuItem.Text = "Set Program Name";
            this.setProgramNameToolStripMenuItem.Click += new System.EventHandler(this.setProgramNameToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(223, 6);
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Enabled = false;
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.moveUpToolStripMenuItem.Text = "Move Up";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // moveDownToolStripMenuItem
            // 
            this.moveDownToolStripMenuItem.Enabled = false;
            this.moveDownToolStripMenuItem.Name = "moveDownToolStripMenuItem";
            this.moveDownToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.moveDownToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.moveDownToolStripMenuItem.Text = "Move Down";
            this.moveDownToolStripMenuItem.Click += new System.EventHandler(this.moveDownToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(223, 6);
            // 
            // setQuickRunToolStripMenuItem
            // 
            this.setQuickRunToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quickRun1ToolStripMenuItem,
            this.quickRun2ToolStripMenuItem,
            this.quickRun3ToolStripMenuItem,
            this.quickRun4ToolStripMenuItem,
            this.quickRun5ToolStripMenuItem,
            this.quickRun6ToolStripMenuItem,
            this.toolStripSeparator6,
            this.clearToolStripMenuItem});
            this.setQuickRunToolStripMenuItem.Name = "setQuickRunToolStripMenuItem";
            this.setQuickRunToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.setQuickRunToolStripMenuItem.Text = "Set Quick Run";
            // 
            // quickRun1ToolStripMenuItem
            // 
            this.quickRun1ToolStripMenuItem.Enabled = false;
            this.quickRun1ToolStripMenuItem.Name = "quickRun1ToolStripMenuItem";
            this.quickRun1ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.quickRun1ToolStripMenuItem.Tag = "1";
            this.quickRun1ToolStripMenuItem.Text = "Quick Run 1";
            this.quickRun1ToolStripMenuItem.Click += new System.EventHandler(this.quickRunToolStripMenuItem_Click);
            // 
            // quickRun2ToolStripMenuItem
            // 
            this.quickRun2ToolStripMenuItem.Enabled = false;
            this.quickRun2ToolStripMenuItem.Name = "quickRun2ToolStripMenuItem";
            this.quickRun2ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.quickRun2ToolStripMenuItem.Tag = "2";
            this.quickRun2ToolStripMenuItem.Text = "Quick Run 2";
            this.quickRun2ToolStripMenuItem.Click += new System.EventHandler(this.quickRunToolStripMenuItem_Click);
            // 
            // quickRun3ToolStripMenuItem
            // 
            this.quickRun3ToolStripMenuItem.Enabled = false;
            this.quickRun3ToolStripMenuItem.Name = "quickRun3ToolStripMenuItem";
            this.quickRun3ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.quickRun3ToolStripMenuItem.Tag = "3";
            this.quickRun3ToolStripMenuItem.Text = "Quick Run 3";
            this.quickRun3ToolStripMenuItem.Click += new System.EventHandler(this.quickRunToolStripMenuItem_Click);
            // 
            // quickRun4ToolStripMenuItem
            // 
            this.quickRun4ToolStripMenuItem.Enabled = false;
            this.quickRun4ToolStripMenuItem.Name = "quickRun4ToolStripMenuItem";
            this.quickRun4ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.quickRun4ToolStripMenuItem.Tag = "4";
            this.quickRun4ToolStripMenuItem.Text = "Quick Run 4";
            this.quickRun4ToolStripMenuItem.Click += new System.EventHandler(this.quickRunToolStripMenuItem_Click);
            // 
            // quickRun5ToolStripMenuItem
            // 
            this.quickRun5ToolStripMenuItem.Enabled = false;
            this.quickRun5ToolStripMenuItem.Name = "quickRun5ToolStripMenuItem";
            this.quickRun5ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.quickRun5ToolStripMenuItem.Tag = "5";
            this.quickRun5ToolStripMenuItem.Text = "Quick Run 5";
            this.quickRun5ToolStripMenuItem.Click += new System.EventHandler(this.quickRunToolStripMenuItem_Click);
            // 
            // quickRun6ToolStripMenuItem
            // 
            this.quickRun6ToolStripMenuItem.Enabled = false;
            this.quickRun6ToolStripMenuItem.Name = "quickRun6ToolStripMenuItem";
            this.quickRun6ToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.quickRun6ToolStripMenuItem.Tag = "6";
            this.quickRun6ToolStripMenuItem.Text = "Quick Run 6";
            this.quickRun6ToolStripMenuItem.Click += new System.EventHandler(this.quickRunToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(135, 6);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Enabled = false;
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.clearToolStripMenuItem.Tag = "0";
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.quickRunToolStripMenuItem_Click);
            // 
            // splBody
            // 
            this.splBody.Cursor = System.Windows.Forms.Cursors.Default;
            this.splBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splBody.Location = new System.Drawing.Point(0, 0);
            this.splBody.Name = "splBody";
            this.splBody.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splBody.Panel1
            // 
            this.splBody.Panel1.Controls.Add(this.splConfig);
            // 
            // splBody.Panel2
            // 
            this.splBody.Panel2.Controls.Add(this.hdgLog);
            this.splBody.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.splBody.Size = new System.Drawing.Size(631, 468);
            this.splBody.SplitterDistance = 346;
            this.splBody.TabIndex = 0;
            // 
            // splConfig
            // 
            this.splConfig.Cursor = System.Windows.Forms.Cursors.Default;
            this.splConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splConfig.Location = new System.Drawing.Point(0, 0);
            this.splConfig.Name = "splConfig";
            // 
            // splConfig.Panel1
            // 
            this.splConfig.Panel1.Controls.Add(this.hdgCycle);
            this.splConfig.Panel1MinSize = 150;
            // 
            // splConfig.Panel2
            // 
            this.splConfig.Panel2.Controls.Add(this.hdgStep);
            this.splConfig.Panel2MinSize = 300;
            this.splConfig.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.splConfig.Size = new System.Drawing.Size(631, 346);
            this.splConfig.SplitterDistance = 150;
            this.splConfig.TabIndex = 0;
            // 
            // hdgCycle
            // 
            this.hdgCycle.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnCycleCollapseExpand});
            this.hdgCycle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdgCycle.HeaderVisibleSecondary = false;
            this.hdgCycle.Location = new System.Drawing.Point(0, 0);
            this.hdgCycle.Name = "hdgCycle";
            // 
            // hdgCycle.Panel
            // 
            this.hdgCycle.Panel.Controls.Add(this.trvCycle);
            this.hdgCycle.Size = new System.Drawing.Size(150, 346);
            this.hdgCycle.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hdgCycle.TabIndex = 2;
            this.hdgCycle.ValuesPrimary.Heading = "Cycle";
            this.hdgCycle.ValuesPrimary.Image = global::FENVOZO.UI.Properties.Resources.Cycle;
            // 
            // btnCycleCollapseExpand
            // 
            this.btnCycleCollapseExpand.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowLeft;
            this.btnCycleCollapseExpand.UniqueName = "F86449C21755472639AF2805A263F7F0";
            this.btnCycleCollapseExpand.Click += new System.EventHandler(this.btnCycleCollapseExpand_Click);
            // 
            // trvCycle
            // 
            this.trvCycle.AllowDrop = true;
            this.trvCycle.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.trvCycle.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlClient;
            this.trvCycle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvCycle.FullRowSelect = true;
            this.trvCycle.ItemHeight = 21;
            this.trvCycle.ItemStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.trvCycle.Location = new System.Drawing.Point(0, 0);
            this.trvCycle.Name = "trvCycle";
            this.trvCycle.ShowNodeToolTips = true;
            this.trvCycle.Size = new System.Drawing.Size(148, 317);
            this.trvCycle.TabIndex = 0;
            this.trvCycle.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvCycle_ItemDrag);
            this.trvCycle.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvCycle_NodeMouseClick);
            this.trvCycle.DragDrop += new System.Windows.Forms.DragEventHandler(this.trvCycle_DragDrop);
            this.trvCycle.DragEnter += new System.Windows.Forms.DragEventHandler(this.trvCycle_DragEnter);
            this.trvCycle.DragOver += new System.Windows.Forms.DragEventHandler(this.trvCycle_DragOver);
            this.trvCycle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvCycle_KeyDown);
            // 
            // hdgStep
            // 
            this.hdgStep.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdgStep.HeaderVisibleSecondary = false;
            this.hdgStep.Location = new System.Drawing.Point(0, 0);
            this.hdgStep.Name = "hdgStep";
            this.hdgStep.Size = new System.Drawing.Size(476, 346);
            this.hdgStep.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hdgStep.TabIndex = 3;
            this.hdgStep.ValuesPrimary.Heading = "Step";
            this.hdgStep.ValuesPrimary.Image = global::FENVOZO.UI.Properties.Resources.Setting;
            // 
            // hdgLog
            // 
            this.hdgLog.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnLogCollapseExpand});
            this.hdgLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hdgLog.HeaderVisibleSecondary = false;
            this.hdgLog.Location = new System.Drawing.Point(0, 0);
            this.hdgLog.Name = "hdgLog";
            // 
            // hdgLog.Panel
            // 
            this.hdgLog.Panel.Controls.Add(this.txtLog);
            this.hdgLog.Size = new System.Drawing.Size(631, 117);
            this.hdgLog.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hdgLog.TabIndex = 1;
            this.hdgLog.ValuesPrimary.Heading = "Log";
            this.hdgLog.ValuesPrimary.Image = global::FENVOZO.UI.Properties.Resources.Document;
            // 
            // btnLogCollapseExpand
            // 
            this.btnLogCollapseExpand.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown;
            this.btnLogCollapseExpand.UniqueName = "F86449C21755472639AF2805A263F7F0";
            this.btnLogCollapseExpand.Click += new System.EventHandler(this.btnLogCollapseExpand_Click);
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(0, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.Size = new System.Drawing.Size(629, 88);
            this.txtLog.TabIndex = 0;
            this.txtLog.WordWrap = false;
            // 
            // cmsMenuCycle
            // 
            this.cmsMenuCycle.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMenuCycle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newCycleToolStripMenuItem,
            this.deleteCycleToolStripMenuItem,
            this.toolStripMenuItem1,
            this.copyCycleToolStripMenuItem,
            this.pasteCycleToolStripMenuItem,
            this.toolStripSeparator1,
            this.renumberCycleToolStripMenuItem});
            this.cmsMenuCycle.Name = "cmsMenu";
            this.cmsMenuCycle.Size = new System.Drawing.Size(181, 126);
            this.cmsMenuCycle.VisibleChanged += new System.EventHandler(this.cmsMenuCycle_VisibleChanged);
            // 
            // newCycleToolStripMenuItem
            // 
            this.newCycleToolStripMenuItem.Enabled = false;
            this.newCycleToolStripMenuItem.Name = "newCycleToolStripMenuItem";
            this.newCycleToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.newCycleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.newCycleToolStripMenuItem.Text = "New Cycle";
            this.newCycleToolStripMenuItem.Click += new System.EventHandler(this.newCycleToolStripMenuItem_Click);
            // 
            // deleteCycleToolStripMenuItem
            // 
            this.deleteCycleToolStripMenuItem.Enabled = false;
            this.deleteCycleToolStripMenuItem.Name = "deleteCycleToolStripMenuItem";
            this.deleteCycleToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.deleteCycleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.deleteCycleToolStripMenuItem.Text = "Delete Cycle";
            this.deleteCycleToolStripMenuItem.Click += new System.EventHandler(this.deleteCycleToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // copyCycleToolStripMenuItem
            // 
            this.copyCycleToolStripMenuItem.Enabled = false;
            this.copyCycleToolStripMenuItem.Name = "copyCycleToolStripMenuItem";
            this.copyCycleToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyCycleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyCycleToolStripMenuItem.Text = "Copy Cycle";
            this.copyCycleToolStripMenuItem.Click += new System.EventHandler(this.copyCycleToolStripMenuItem_Click);
            // 
            // pasteCycleToolStripMenuItem
            // 
            this.pasteCycleToolStripMenuItem.Enabled = false;
            this.pasteCycleToolStripMenuItem.Name = "pasteCycleToolStripMenuItem";
            this.pasteCycleToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.pasteCycleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pasteCycleToolStripMenuItem.Text = "Paste Cycle";
            this.pasteCycleToolStripMenuItem.Click += new System.EventHandler(this.pasteCycleToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // renumberCycleToolStripMenuItem
            // 
            this.renumberCycleToolStripMenuItem.Enabled = false;
            this.renumberCycleToolStripMenuItem.Name = "renumberCycleToolStripMenuItem";
            this.renumberCycleToolStripMenuItem.ShortcutKeyDisplayString = "F2";
            this.renumberCycleToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.renumberCycleToolStripMenuItem.Text = "Renumber Cycle";
            this.renumberCycleToolStripMenuItem.Click += new System.EventHandler(this.renumberCycleToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabProgram);
            this.tabControl1.Controls.Add(this.tabConfig);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(800, 500);
            this.tabControl1.TabIndex = 1;
            // 
            // tabProgram
            // 
            this.tabProgram.Controls.Add(this.splMain);
            this.tabProgram.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabProgram.Location = new System.Drawing.Point(4, 22);
            this.tabProgram.Name = "tabProgram";
            this.tabProgram.Padding = new System.Windows.Forms.Padding(3);
            this.tabProgram.Size = new System.Drawing.Size(792, 474);
            this.tabProgram.TabIndex = 0;
            this.tabProgram.Text = "Program & Cycle Step";
            this.tabProgram.UseVisualStyleBackColor = true;
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.kryptonSplitContainer1);
            this.tabConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabConfig.Location = new System.Drawing.Point(4, 22);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfig.Size = new System.Drawing.Size(792, 474);
            this.tabConfig.TabIndex = 1;
            this.tabConfig.Text = "Configuration";
            this.tabConfig.UseVisualStyleBackColor = true;
            // 
            // kryptonSplitContainer1
            // 
            this.kryptonSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.kryptonSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonSplitContainer1.Location = new System.Drawing.Point(3, 3);
            this.kryptonSplitContainer1.Name = "kryptonSplitContainer1";
            this.kryptonSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // kryptonSplitContainer1.Panel1
            // 
            this.kryptonSplitContainer1.Panel1.AutoScroll = true;
            this.kryptonSplitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.kryptonSplitContainer1.Panel1.StateCommon.Color1 = System.Drawing.Color.White;
            this.kryptonSplitContainer1.Panel1MinSize = 100;
            // 
            // kryptonSplitContainer1.Panel2
            // 
            this.kryptonSplitContainer1.Panel2.AutoScroll = true;
            this.kryptonSplitContainer1.Panel2.Controls.Add(this.dgvMotorMode);
            this.kryptonSplitContainer1.Panel2.StateCommon.Color1 = System.Drawing.Color.White;
            this.kryptonSplitContainer1.Panel2MinSize = 100;
            this.kryptonSplitContainer1.SeparatorStyle = ComponentFactory.Krypton.Toolkit.SeparatorStyle.HighProfile;
            this.kryptonSplitContainer1.Size = new System.Drawing.Size(786, 468);
            this.kryptonSplitContainer1.SplitterDistance = 288;
            this.kryptonSplitContainer1.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32.53235F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.25693F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 26.06285F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel17, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.numSpinSafetyTime, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkMachineEnable, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbLanguage, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.numMaxLevel, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel8, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel7, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtNumOfOutputs, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel6, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel5, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel4, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtPartialProgram, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtTotalProgram, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtAvailableStep, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtWorkingHours, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel9, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel10, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel11, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel12, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel13, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel16, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel15, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel14, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.cmbTemperature, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.numMinLevel, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.numMaxSpinRPM, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.numMaxSpinWaterLevel, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.numMaintenanceRequest, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.numTempRegulation, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.chkAdvanceEnable, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.numCalibrate, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.kryptonLabel18, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.numLoadCellMax, 3, 8);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(541, 272);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // kryptonLabel17
            // 
            this.kryptonLabel17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel17.Location = new System.Drawing.Point(20, 243);
            this.kryptonLabel17.Name = "kryptonLabel17";
            this.kryptonLabel17.Size = new System.Drawing.Size(153, 20);
            this.kryptonLabel17.TabIndex = 21;
            this.kryptonLabel17.Values.Text = "Calibrate load cell sensor :";
            // 
            // numSpinSafetyTime
            // 
            this.numSpinSafetyTime.Location = new System.Drawing.Point(435, 93);
            this.numSpinSafetyTime.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numSpinSafetyTime.Name = "numSpinSafetyTime";
            this.numSpinSafetyTime.Size = new System.Drawing.Size(100, 22);
            this.numSpinSafetyTime.TabIndex = 11;
            // 
            // chkMachineEnable
            // 
            this.chkMachineEnable.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkMachineEnable.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.chkMachineEnable.Location = new System.Drawing.Point(435, 63);
            this.chkMachineEnable.Name = "chkMachineEnable";
            this.chkMachineEnable.Size = new System.Drawing.Size(19, 24);
            this.chkMachineEnable.TabIndex = 10;
            this.chkMachineEnable.Values.Text = "";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.DropDownWidth = 100;
            this.cmbLanguage.Location = new System.Drawing.Point(179, 153);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(100, 21);
            this.cmbLanguage.TabIndex = 5;
            // 
            // numMaxLevel
            // 
            this.numMaxLevel.Location = new System.Drawing.Point(179, 213);
            this.numMaxLevel.Name = "numMaxLevel";
            this.numMaxLevel.Size = new System.Drawing.Size(100, 22);
            this.numMaxLevel.TabIndex = 7;
            // 
            // kryptonLabel8
            // 
            this.kryptonLabel8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel8.Location = new System.Drawing.Point(74, 213);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(99, 20);
            this.kryptonLabel8.TabIndex = 12;
            this.kryptonLabel8.Values.Text = "Maximum level :";
            // 
            // kryptonLabel7
            // 
            this.kryptonLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel7.Location = new System.Drawing.Point(76, 123);
            this.kryptonLabel7.Name = "kryptonLabel7";
            this.kryptonLabel7.Size = new System.Drawing.Size(97, 20);
            this.kryptonLabel7.TabIndex = 11;
            this.kryptonLabel7.Values.Text = "Working hours :";
            // 
            // txtNumOfOutputs
            // 
            this.txtNumOfOutputs.BackColor = System.Drawing.Color.White;
            this.txtNumOfOutputs.Location = new System.Drawing.Point(179, 33);
            this.txtNumOfOutputs.Name = "txtNumOfOutputs";
            this.txtNumOfOutputs.ReadOnly = true;
            this.txtNumOfOutputs.Size = new System.Drawing.Size(100, 20);
            this.txtNumOfOutputs.TabIndex = 1;
            // 
            // kryptonLabel6
            // 
            this.kryptonLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel6.Location = new System.Drawing.Point(52, 33);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(121, 20);
            this.kryptonLabel6.TabIndex = 8;
            this.kryptonLabel6.Values.Text = "Number of outputs : ";
            // 
            // kryptonLabel5
            // 
            this.kryptonLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel5.Location = new System.Drawing.Point(87, 183);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(86, 20);
            this.kryptonLabel5.TabIndex = 7;
            this.kryptonLabel5.Values.Text = "Temperature :";
            // 
            // kryptonLabel4
            // 
            this.kryptonLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel4.Location = new System.Drawing.Point(103, 153);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(70, 20);
            this.kryptonLabel4.TabIndex = 6;
            this.kryptonLabel4.Values.Text = "Language :";
            // 
            // txtPartialProgram
            // 
            this.txtPartialProgram.BackColor = System.Drawing.Color.White;
            this.txtPartialProgram.Location = new System.Drawing.Point(179, 93);
            this.txtPartialProgram.Name = "txtPartialProgram";
            this.txtPartialProgram.ReadOnly = true;
            this.txtPartialProgram.Size = new System.Drawing.Size(100, 20);
            this.txtPartialProgram.TabIndex = 3;
            // 
            // txtTotalProgram
            // 
            this.txtTotalProgram.BackColor = System.Drawing.Color.White;
            this.txtTotalProgram.Location = new System.Drawing.Point(179, 63);
            this.txtTotalProgram.Name = "txtTotalProgram";
            this.txtTotalProgram.ReadOnly = true;
            this.txtTotalProgram.Size = new System.Drawing.Size(100, 20);
            this.txtTotalProgram.TabIndex = 2;
            // 
            // kryptonLabel3
            // 
            this.kryptonLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel3.Location = new System.Drawing.Point(67, 93);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(106, 20);
            this.kryptonLabel3.TabIndex = 5;
            this.kryptonLabel3.Values.Text = "Partial Programs :";
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel2.Location = new System.Drawing.Point(74, 63);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(99, 20);
            this.kryptonLabel2.TabIndex = 4;
            this.kryptonLabel2.Values.Text = "Total Programs :";
            // 
            // kryptonLabel1
            // 
            this.kryptonLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel1.Location = new System.Drawing.Point(79, 3);
            this.kryptonLabel1.Name = "kryptonLabel1";
            this.kryptonLabel1.Size = new System.Drawing.Size(94, 20);
            this.kryptonLabel1.TabIndex = 2;
            this.kryptonLabel1.Values.Text = "Available Step :";
            // 
            // txtAvailableStep
            // 
            this.txtAvailableStep.BackColor = System.Drawing.Color.White;
            this.txtAvailableStep.Location = new System.Drawing.Point(179, 3);
            this.txtAvailableStep.Name = "txtAvailableStep";
            this.txtAvailableStep.ReadOnly = true;
            this.txtAvailableStep.Size = new System.Drawing.Size(100, 20);
            this.txtAvailableStep.TabIndex = 0;
            // 
            // txtWorkingHours
            // 
            this.txtWorkingHours.BackColor = System.Drawing.Color.White;
            this.txtWorkingHours.Location = new System.Drawing.Point(179, 123);
            this.txtWorkingHours.Name = "txtWorkingHours";
            this.txtWorkingHours.ReadOnly = true;
            this.txtWorkingHours.Size = new System.Drawing.Size(100, 20);
            this.txtWorkingHours.TabIndex = 4;
            // 
            // kryptonLabel9
            // 
            this.kryptonLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel9.Location = new System.Drawing.Point(332, 3);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new System.Drawing.Size(97, 20);
            this.kryptonLabel9.TabIndex = 13;
            this.kryptonLabel9.Values.Text = "Minimum level :";
            // 
            // kryptonLabel10
            // 
            this.kryptonLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel10.Location = new System.Drawing.Point(326, 33);
            this.kryptonLabel10.Name = "kryptonLabel10";
            this.kryptonLabel10.Size = new System.Drawing.Size(103, 20);
            this.kryptonLabel10.TabIndex = 14;
            this.kryptonLabel10.Values.Text = "Advance enable :";
            // 
            // kryptonLabel11
            // 
            this.kryptonLabel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel11.Location = new System.Drawing.Point(326, 63);
            this.kryptonLabel11.Name = "kryptonLabel11";
            this.kryptonLabel11.Size = new System.Drawing.Size(103, 20);
            this.kryptonLabel11.TabIndex = 15;
            this.kryptonLabel11.Values.Text = "Machine enable :";
            // 
            // kryptonLabel12
            // 
            this.kryptonLabel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel12.Location = new System.Drawing.Point(324, 93);
            this.kryptonLabel12.Name = "kryptonLabel12";
            this.kryptonLabel12.Size = new System.Drawing.Size(105, 20);
            this.kryptonLabel12.TabIndex = 16;
            this.kryptonLabel12.Values.Text = "Spin Safety time :";
            // 
            // kryptonLabel13
            // 
            this.kryptonLabel13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel13.Location = new System.Drawing.Point(331, 123);
            this.kryptonLabel13.Name = "kryptonLabel13";
            this.kryptonLabel13.Size = new System.Drawing.Size(98, 20);
            this.kryptonLabel13.TabIndex = 17;
            this.kryptonLabel13.Values.Text = "Max. Spin RPM :";
            // 
            // kryptonLabel16
            // 
            this.kryptonLabel16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel16.Location = new System.Drawing.Point(317, 213);
            this.kryptonLabel16.Name = "kryptonLabel16";
            this.kryptonLabel16.Size = new System.Drawing.Size(112, 20);
            this.kryptonLabel16.TabIndex = 20;
            this.kryptonLabel16.Values.Text = "Temp. Regulation :";
            // 
            // kryptonLabel15
            // 
            this.kryptonLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel15.Location = new System.Drawing.Point(300, 153);
            this.kryptonLabel15.Name = "kryptonLabel15";
            this.kryptonLabel15.Size = new System.Drawing.Size(129, 20);
            this.kryptonLabel15.TabIndex = 19;
            this.kryptonLabel15.Values.Text = "Max Spin water level :";
            // 
            // kryptonLabel14
            // 
            this.kryptonLabel14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel14.Location = new System.Drawing.Point(298, 183);
            this.kryptonLabel14.Name = "kryptonLabel14";
            this.kryptonLabel14.Size = new System.Drawing.Size(131, 20);
            this.kryptonLabel14.TabIndex = 18;
            this.kryptonLabel14.Values.Text = "Maintenance request :";
            // 
            // cmbTemperature
            // 
            this.cmbTemperature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemperature.DropDownWidth = 100;
            this.cmbTemperature.Location = new System.Drawing.Point(179, 183);
            this.cmbTemperature.Name = "cmbTemperature";
            this.cmbTemperature.Size = new System.Drawing.Size(100, 21);
            this.cmbTemperature.TabIndex = 6;
            // 
            // numMinLevel
            // 
            this.numMinLevel.Location = new System.Drawing.Point(435, 3);
            this.numMinLevel.Name = "numMinLevel";
            this.numMinLevel.Size = new System.Drawing.Size(100, 22);
            this.numMinLevel.TabIndex = 8;
            // 
            // numMaxSpinRPM
            // 
            this.numMaxSpinRPM.Location = new System.Drawing.Point(435, 123);
            this.numMaxSpinRPM.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numMaxSpinRPM.Name = "numMaxSpinRPM";
            this.numMaxSpinRPM.Size = new System.Drawing.Size(100, 22);
            this.numMaxSpinRPM.TabIndex = 12;
            // 
            // numMaxSpinWaterLevel
            // 
            this.numMaxSpinWaterLevel.Location = new System.Drawing.Point(435, 153);
            this.numMaxSpinWaterLevel.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numMaxSpinWaterLevel.Name = "numMaxSpinWaterLevel";
            this.numMaxSpinWaterLevel.Size = new System.Drawing.Size(100, 22);
            this.numMaxSpinWaterLevel.TabIndex = 13;
            // 
            // numMaintenanceRequest
            // 
            this.numMaintenanceRequest.Location = new System.Drawing.Point(435, 183);
            this.numMaintenanceRequest.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numMaintenanceRequest.Name = "numMaintenanceRequest";
            this.numMaintenanceRequest.Size = new System.Drawing.Size(100, 22);
            this.numMaintenanceRequest.TabIndex = 14;
            // 
            // numTempRegulation
            // 
            this.numTempRegulation.Location = new System.Drawing.Point(435, 213);
            this.numTempRegulation.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTempRegulation.Name = "numTempRegulation";
            this.numTempRegulation.Size = new System.Drawing.Size(100, 22);
            this.numTempRegulation.TabIndex = 15;
            // 
            // chkAdvanceEnable
            // 
            this.chkAdvanceEnable.Dock = System.Windows.Forms.DockStyle.Left;
            this.chkAdvanceEnable.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.chkAdvanceEnable.Location = new System.Drawing.Point(435, 33);
            this.chkAdvanceEnable.Name = "chkAdvanceEnable";
            this.chkAdvanceEnable.Size = new System.Drawing.Size(19, 24);
            this.chkAdvanceEnable.TabIndex = 9;
            this.chkAdvanceEnable.Values.Text = "";
            // 
            // numCalibrate
            // 
            this.numCalibrate.Enabled = false;
            this.numCalibrate.Location = new System.Drawing.Point(179, 243);
            this.numCalibrate.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numCalibrate.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numCalibrate.Name = "numCalibrate";
            this.numCalibrate.Size = new System.Drawing.Size(100, 22);
            this.numCalibrate.TabIndex = 22;
            // 
            // dgvMotorMode
            // 
            this.dgvMotorMode.AllowUserToAddRows = false;
            this.dgvMotorMode.AllowUserToDeleteRows = false;
            this.dgvMotorMode.AllowUserToResizeColumns = false;
            this.dgvMotorMode.AllowUserToResizeRows = false;
            this.dgvMotorMode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMotorMode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgvMotorMode.ContextMenuStrip = this.cmsMenuMotor;
            this.dgvMotorMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.dgvMotorMode.Location = new System.Drawing.Point(0, 0);
            this.dgvMotorMode.MultiSelect = false;
            this.dgvMotorMode.Name = "dgvMotorMode";
            this.dgvMotorMode.ReadOnly = true;
            this.dgvMotorMode.RowHeadersVisible = false;
            this.dgvMotorMode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMotorMode.Size = new System.Drawing.Size(363, 175);
            this.dgvMotorMode.StateCommon.Background.Color1 = System.Drawing.Color.WhiteSmoke;
            this.dgvMotorMode.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GridBackgroundList;
            this.dgvMotorMode.StateCommon.HeaderColumn.Content.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.dgvMotorMode.TabIndex = 0;
            this.dgvMotorMode.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMotorMode_CellDoubleClick);
            this.dgvMotorMode.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMotorMode_CellMouseDown);
            this.dgvMotorMode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvMotorMode_KeyUp);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Name";
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Motor";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Forward";
            this.Column2.FillWeight = 80F;
            this.Column2.HeaderText = "Forward";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Pause";
            this.Column3.FillWeight = 80F;
            this.Column3.HeaderText = "Pause";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 80;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "Revert";
            this.Column4.FillWeight = 80F;
            this.Column4.HeaderText = "Revert";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            // 
            // cmsMenuMotor
            // 
            this.cmsMenuMotor.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmsMenuMotor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editTimeToolStripMenuItem,
            this.clearTimeToolStripMenuItem});
            this.cmsMenuMotor.Name = "cmsMenu";
            this.cmsMenuMotor.Size = new System.Drawing.Size(194, 48);
            this.cmsMenuMotor.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMenuMotor_Opening);
            // 
            // editTimeToolStripMenuItem
            // 
            this.editTimeToolStripMenuItem.Name = "editTimeToolStripMenuItem";
            this.editTimeToolStripMenuItem.ShortcutKeyDisplayString = "Spacebar";
            this.editTimeToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.editTimeToolStripMenuItem.Text = "Edit Time";
            this.editTimeToolStripMenuItem.Click += new System.EventHandler(this.editTimeToolStripMenuItem_Click);
            // 
            // clearTimeToolStripMenuItem
            // 
            this.clearTimeToolStripMenuItem.Name = "clearTimeToolStripMenuItem";
            this.clearTimeToolStripMenuItem.ShortcutKeyDisplayString = "Backspace";
            this.clearTimeToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.clearTimeToolStripMenuItem.Text = "Clear Time";
            this.clearTimeToolStripMenuItem.Click += new System.EventHandler(this.clearTimeToolStripMenuItem_Click);
            // 
            // kryptonLabel18
            // 
            this.kryptonLabel18.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonLabel18.Location = new System.Drawing.Point(338, 243);
            this.kryptonLabel18.Name = "kryptonLabel18";
            this.kryptonLabel18.Size = new System.Drawing.Size(91, 20);
            this.kryptonLabel18.TabIndex = 23;
            this.kryptonLabel18.Values.Text = "Load cell max :";
            // 
            // numLoadCellMax
            // 
            this.numLoadCellMax.Enabled = false;
            this.numLoadCellMax.Location = new System.Drawing.Point(435, 243);
            this.numLoadCellMax.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numLoadCellMax.Name = "numLoadCellMax";
            this.numLoadCellMax.Size = new System.Drawing.Size(100, 22);
            this.numLoadCellMax.TabIndex = 24;
            // 
            // UCMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl1);
            this.Name = "UCMain";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.UCMain_Load);
            this.splMain.Panel1.ResumeLayout(false);
            this.splMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splMain)).EndInit();
            this.splMain.ResumeLayout(false);
            this.hdgProgram.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hdgProgram)).EndInit();
            this.hdgProgram.ResumeLayout(false);
            this.cmsMenuProgram.ResumeLayout(false);
            this.splBody.Panel1.ResumeLayout(false);
            this.splBody.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splBody)).EndInit();
            this.splBody.ResumeLayout(false);
            this.splConfig.Panel1.ResumeLayout(false);
            this.splConfig.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splConfig)).EndInit();
            this.splConfig.ResumeLayout(false);
            this.hdgCycle.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hdgCycle)).EndInit();
            this.hdgCycle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hdgStep)).EndInit();
            this.hdgStep.ResumeLayout(false);
            this.hdgLog.Panel.ResumeLayout(false);
            this.hdgLog.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hdgLog)).EndInit();
            this.hdgLog.ResumeLayout(false);
            this.cmsMenuCycle.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabProgram.ResumeLayout(false);
            this.tabConfig.ResumeLayout(false);
            this.kryptonSplitContainer1.Panel1.ResumeLayout(false);
            this.kryptonSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonSplitContainer1)).EndInit();
            this.kryptonSplitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMotorMode)).EndInit();
            this.cmsMenuMotor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer splMain;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hdgProgram;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnProgramCollapseExpand;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer splBody;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer splConfig;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hdgLog;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnLogCollapseExpand;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hdgCycle;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnCycleCollapseExpand;
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hdgStep;
        private ComponentFactory.Krypton.Toolkit.KryptonTreeView trvCycle;
        private ComponentFactory.Krypton.Toolkit.KryptonTreeView trvProgram;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabProgram;
        private System.Windows.Forms.TabPage tabConfig;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMaxLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel5;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel4;
        private System.Windows.Forms.TextBox txtPartialProgram;
        private System.Windows.Forms.TextBox txtTotalProgram;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel3;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel2;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
        private System.Windows.Forms.TextBox txtAvailableStep;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numSpinSafetyTime;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkMachineEnable;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbLanguage;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel8;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel7;
        private System.Windows.Forms.TextBox txtNumOfOutputs;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel6;
        private System.Windows.Forms.TextBox txtWorkingHours;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel9;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel10;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel11;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel12;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel13;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel16;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel15;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel14;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbTemperature;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMinLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMaxSpinRPM;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMaxSpinWaterLevel;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numMaintenanceRequest;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numTempRegulation;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox chkAdvanceEnable;
        private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer kryptonSplitContainer1;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvMotorMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.ContextMenuStrip cmsMenuCycle;
        private System.Windows.Forms.ToolStripMenuItem newCycleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteCycleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyCycleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteCycleToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem renumberCycleToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip cmsMenuProgram;
        private System.Windows.Forms.ToolStripMenuItem newProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem copyProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteProgramToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem renumberProgramToolStripMenuItem;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtLog;
        private System.Windows.Forms.ContextMenuStrip cmsMenuMotor;
        private System.Windows.Forms.ToolStripMenuItem editTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem setQuickRunToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickRun1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickRun2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickRun3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickRun4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickRun5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem quickRun6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem clearToolStripMenuItem;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel17;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numCalibrate;
        private System.Windows.Forms.ToolStripMenuItem setProgramNameToolStripMenuItem;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel18;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numLoadCellMax;
    }
}
