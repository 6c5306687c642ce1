/*
 * Edits one document held as a DataInformation in the control's Tag: programs that list cycles,
 * cycle groups whose cycles hold steps, configuration values, and motor forward/pause/revert
 * times. loadData or newDocument must run before anything else, because almost every handler reads
 * the model back from Tag; they rebuild the program tree, the cycle tree and the configuration tab
 * from it. Tree edits change the model and the nodes together, and cycles dropped into programs
 * are shared by reference, so renumbering or deleting a cycle also walks the program tree.
 * saveData and saveAsData copy the configuration controls into the model, validate by throwing
 * FENVOZOException, write through DataManagement and report in the log box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FENVOZO.DataModel;
using FENVOZO.Framework;
using FENVOZO.Business;
using System.Drawing;
using CycleDetail = FENVOZO.DataModel.CycleInformation.CycleDetail;
using CycleGroup = FENVOZO.DataModel.CycleInformation.CycleGroup;
using MotorMode = FENVOZO.DataModel.ConfigInformation.MotorMode;

namespace FENVOZO.UI
{
    public partial class UCMain : UserControl
    {
        /// <summary>
        /// Highest number renumberProgram accepts; automatic numbering in getNewProgramIndex stops
        /// lower, at MAX_PROGRAM.
        /// </summary>
        const int MAX_PROGRAM_LIST = 100;
        /// <summary>
        /// New and pasted programs take the lowest free number from 1 up to this value.
        /// </summary>
        const int MAX_PROGRAM = 30;
        /// <summary>
        /// Cycle numbers inside one group run from 1 to this value, both when allocated
        /// automatically and when renumbered by hand.
        /// </summary>
        const int MAX_CYCLE = 99;
        /// <summary>
        /// Once the step counts of every cycle in every group add up to this total,
        /// isMaxAvailableStep refuses new and pasted cycles.
        /// </summary>
        const int MAX_STEP = 350;
        /// <summary>
        /// Checked only when a cycle is dropped onto a program in trvProgram_DragDrop.
        /// </summary>
        const int MAX_CYCLE_PER_PROGRAM = 16;

        /// <summary>
        /// One step editor per cycle-tree node, built the first time the node is shown and reused
        /// afterwards; validateData checks the step grids of only these cached editors, and
        /// loadCycle and deleteCycle dispose the editors they drop.
        /// </summary>
        private Dictionary<TreeNode, UCCycleStep> dicCycleDetails = new Dictionary<TreeNode, UCCycleStep>();

        /// <summary>
        /// Loads, creates and saves DataInformation, and supplies the default step list for each
        /// new cycle.
        /// </summary>
        private DataManagement dataManagement = new DataManagement();
        /// <summary>
        /// Holds a reference to the copied cycle, not a copy; cloneObject runs only at paste time,
        /// so edits made to the source between copy and paste are carried into the pasted cycle.
        /// </summary>
        private CycleDetail copiedCycleDetail = null;
        /// <summary>
        /// Reference to the copied program, cloned only when pasted, in the same way as
        /// copiedCycleDetail.
        /// </summary>
        private ProgramInformation copiedProgramInfo = null;
        /// <summary>
        /// Log panel height saved when the log is collapsed, so the second click can restore it.
        /// </summary>
        private int heightUpDown = 0;
        /// <summary>
        /// Program panel width saved on collapse and restored on expand.
        /// </summary>
        private int widthProgram = 0;
        /// <summary>
        /// Cycle panel width saved on collapse and restored on expand.
        /// </summary>
        private int widthCycle = 0;

        /// <summary>
        /// Motor grid row chosen by right-click or by keyboard; -1 means none and makes
        /// cmsMenuMotor_Opening disable both menu items.
        /// </summary>
        private int selectedMotorRowIndex = -1;

        /// <summary>
        /// Last list passed to setDisableStep, kept so it can be reapplied each time another
        /// cycle's step editor is shown.
        /// </summary>
        private List<Int32> disabledSteps = null;

        #region Properties
        /// <summary>
        /// Target of saveData; when null or empty the next save asks for a file name first.
        /// </summary>
        public string FullFilename { get; private set; }
        #endregion

        public UCMain()
        {
            // The combo boxes are filled after the designer controls exist; their item order
            // matters because loadConfig and saveConfiguration store the selected index, not the
            // text.
            InitializeComponent();
            bindLanguage();
            bindTemperature();
        }

        #region Event Handler
        private void UCMain_Load(object sender, EventArgs e)
        {
           
        }
        
        private void btnProgramCollapseExpand_Click(object sender, EventArgs e)
        {

            //Hide program config
            splMain.SuspendLayout();

            // FixedPanel doubles as the collapsed flag: None means expanded, so each click toggles
            // between the two branches.
            if (splMain.FixedPanel == FixedPanel.None)
            {
                splMain.FixedPanel = FixedPanel.Panel1;
                splMain.IsSplitterFixed = true;
                // The width is saved before the splitter moves, because the else branch restores
                // exactly this value.
                widthProgram = hdgProgram.Width;
                // The minimum is lowered before the distance is set, since 30 is below the 150
                // minimum the panel keeps while expanded.
                splMain.Panel1MinSize = 30;
                splMain.SplitterDistance = 30;
                // The header is turned to run along the narrow 30-pixel strip, and the button
                // moves to the near edge so it stays reachable.
                hdgProgram.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
                btnProgramCollapseExpand.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            }
            else
            {
                splMain.FixedPanel = FixedPanel.None;
                splMain.IsSplitterFixed = false;
                // The minimum of 150 is restored before the saved width is applied, so a width
                // saved below 150 is not kept.
                splMain.Panel1MinSize = 150;
                splMain.SplitterDistance = widthProgram;
                hdgProgram.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Top;
                btnProgramCollapseExpand.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Far;
            }

            splMain.ResumeLayout();
        }

        private void btnLogCollapseExpand_Click(object sender, EventArgs e)
        {
            //Hide log panel
            splBody.SuspendLayout();

            // Same toggle as the program panel, but on the lower panel of a horizontal split, so
            // height rather than width is saved.
            if (splBody.FixedPanel == FixedPanel.None)
            {
                splBody.FixedPanel = FixedPanel.Panel2;
                splBody.IsSplitterFixed = true;
                heightUpDown = hdgLog.Height;
                splBody.Panel2MinSize = 30;
                // Leaves 30 pixels of log header below the splitter: with a body height of 468 the
                // distance becomes 438.
                splBody.SplitterDistance = splBody.Height - 30;               
            }
            else
            {
                splBody.FixedPanel = FixedPanel.None;
                splBody.IsSplitterFixed = false;
                splBody.Panel2MinSize = 150;
                // Rebuilds the distance from the saved log height and the splitter width: a 468
                // body, a 117 log and a 5-pixel splitter give 346, the designer's starting value.
                splBody.SplitterDistance = splBody.Height - heightUpDown - splBody.SplitterWidth;              
            }

            splBody.ResumeLayout();
        }

        private void btnCycleCollapseExpand_Click(object sender, EventArgs e)
        {
            //Hide cycle config
            splConfig.SuspendLayout();

            // Same collapse and restore steps as btnProgramCollapseExpand_Click, applied to the
            // cycle panel inside splConfig.
            if (splConfig.FixedPanel == FixedPanel.None)
            {
                splConfig.FixedPanel = FixedPanel.Panel1;
                splConfig.IsSplitterFixed = true;
                widthCycle = hdgCycle.Width;
                splConfig.Panel1MinSize = 30;
                splConfig.SplitterDistance = 30;
                hdgCycle.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
                btnCycleCollapseExpand.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            }
            else
            {
                splConfig.FixedPanel = FixedPanel.None;
                splConfig.IsSplitterFixed = false;
                splConfig.Panel1MinSize = 150;
                splConfig.SplitterDistance = widthCycle;
                hdgCycle.HeaderPositionPrimary = ComponentFactory.Krypton.Toolkit.VisualOrientation.Top;
                btnCycleCollapseExpand.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Far;
            }

            splConfig.ResumeLayout();
        }

        private void trvCycle_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys are routed by the kind of the selected node: copy, delete and renumber act on a
            // cycle; paste and insert act on a group, which is where those actions add a cycle.
            if (trvCycle.SelectedNode != null)
            {
                CycleGroup cycleGroup = trvCycle.SelectedNode.Tag as CycleGroup;
                CycleDetail cycleDetail = trvCycle.SelectedNode.Tag as CycleDetail;

                if (cycleDetail != null)
                {
                    if (e.Control && e.KeyCode == Keys.C)
                    {
                        copyCycle();
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        deleteCycle();
                    }
                    else if (e.KeyCode == Keys.F2)
                    {
                        renumberCycle();
                    }
                }
                else if (cycleGroup != null)
                {
                    // Paste is ignored until something has been copied, because pasteCycle clones
                    // copiedCycleDetail without a null check.
                    if (e.Control && e.KeyCode == Keys.V && copiedCycleDetail != null)
                    {
                        pasteCycle();
                    }
                    else if(e.KeyCode == Keys.Insert)
                    {
                        newCycle();
                    }
                }
            }
        }

        private void trvCycle_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A left click shows the step editor for a cycle node; a right click only prepares the
            // context menu.
            if (e.Button == MouseButtons.Left)
            {
                trvCycle.SelectedNode = e.Node;
                // The panel is emptied first so a group click leaves it blank; the removed editor
                // is not disposed, because it stays cached in dicCycleDetails.
                hdgStep.Panel.Controls.Clear();

                // Exact type test: only nodes whose Tag is a CycleDetail get an editor, group
                // nodes fall through.
                if (e.Node.Tag.GetType() == typeof(CycleDetail))
                {
                    UCCycleStep m_ucCycleStep = null;
                    DataInformation dataInfo = this.Tag as DataInformation;

                    // Reusing the cached editor keeps unsaved grid edits for that cycle while the
                    // user moves between nodes.
                    if (dicCycleDetails.ContainsKey(e.Node))
                    {
                        m_ucCycleStep = dicCycleDetails[e.Node];
                    }
                    else
                    {
                        m_ucCycleStep = new UCCycleStep(e.Node, e.Node.Tag as CycleDetail, dataInfo);
                        // The handler is attached only when the editor is created, so a reused
                        // editor never gets a second subscription.
                        m_ucCycleStep.StepCountChanged += new EventHandler(m_ucCycleStep_StepCountChanged);
                        dicCycleDetails.Add(e.Node, m_ucCycleStep);
                    }

                    m_ucCycleStep.Dock = DockStyle.Fill;
                    // Motor modes are rebound on every visit, so changes made on the configuration
                    // tab show in the step editor.
                    m_ucCycleStep.bindData(dataInfo.ConfigurationInformation.MotorModes);
                    hdgStep.Panel.Controls.Add(m_ucCycleStep);

                    // Disabled steps are reapplied because setDisableStep only reaches the editor
                    // that was showing when it was called.
                    setDisableStep(disabledSteps);
                }
                else
                {
                    // Do nothing
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The menu is attached only for a node right-click; cmsMenuCycle_VisibleChanged
                // detaches it again, so right-clicking empty tree space shows nothing. Every item
                // is reset, then enabled for the clicked node kind.
                trvCycle.ContextMenuStrip = cmsMenuCycle;

                CycleGroup cycleGroup = e.Node.Tag as CycleGroup;
                CycleDetail cycleDetail = e.Node.Tag as CycleDetail;
                trvCycle.SelectedNode = e.Node;

                //Cycle Group
                newCycleToolStripMenuItem.Enabled = false;
                deleteCycleToolStripMenuItem.Enabled = false;
                copyCycleToolStripMenuItem.Enabled = false;
                pasteCycleToolStripMenuItem.Enabled = false;
                renumberCycleToolStripMenuItem.Enabled = false;

                if (cycleGroup != null)
                {
                    newCycleToolStripMenuItem.Enabled = true;
                    // Paste on a group is offered only once a cycle has been copied.
                    pasteCycleToolStripMenuItem.Enabled = copiedCycleDetail != null;
                }
                else if (cycleDetail != null)
                {
                    deleteCycleToolStripMenuItem.Enabled = true;
                    copyCycleToolStripMenuItem.Enabled = true;
                    renumberCycleToolStripMenuItem.Enabled = true;
                }
            }
        }

        private void m_ucCycleStep_StepCountChanged(object sender, EventArgs e)
        {
            // Reads the count from the shared ConfigurationInformation so the read-only box
            // matches the model; saveConfiguration later parses this text back into AvailableStep.
            DataInformation m_dataInfo = this.Tag as DataInformation;
            txtAvailableStep.Text = m_dataInfo.ConfigurationInformation.AvailableStep.ToString();
        }

        private void trvCycle_DragOver(object sender, DragEventArgs e)
        {
            // Accepting Move everywhere keeps the drag cursor active while it crosses the cycle
            // tree on its way to the program tree.
            e.Effect = DragDropEffects.Move;
        }

        private void trvCycle_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode sourceNode = e.Item as TreeNode;
            // Only cycle nodes can be dragged; the TreeNode itself is the drag payload that
            // trvProgram_DragDrop reads back.
            if (sourceNode.Tag is CycleDetail)
            {
                trvCycle.SelectedNode = sourceNode;
                trvCycle.DoDragDrop(sourceNode, DragDropEffects.All);
            }           
        }

        private void trvCycle_DragEnter(object sender, DragEventArgs e)
        {

        }

        private void trvCycle_DragDrop(object sender, DragEventArgs e)
        {
            
        }
        
        private void trvProgram_DragDrop(object sender, DragEventArgs e)
        {            
            // A payload that is not a TreeNode yields null and the drop is ignored.
            TreeNode sourceNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            if (sourceNode != null)
            {
                CycleDetail cycleDetail = sourceNode.Tag as CycleDetail;
                // The dropped cycle is shared by reference, not cloned, so later renumbering or
                // deletion of the cycle reaches this program node; the program tree shows Name,
                // the cycle tree CycleName.
                TreeNode itemToAdd = new TreeNode(cycleDetail.Name);
                itemToAdd.Tag = cycleDetail;

                // Drop coordinates are in screen space and must be turned into client coordinates
                // before hit-testing; a drop on empty space finds no node and adds nothing.
                Point pt = trvProgram.PointToClient(new Point(e.X, e.Y));
                TreeNode targetNode = trvProgram.GetNodeAt(pt);
                if (targetNode != null)
                {
                    TreeNode m_nodeTarget = null;
                    // Dropping on a cycle inside a program adds to that cycle's parent program, so
                    // both levels resolve to the program node; the cycle is appended at the end
                    // either way.
                    if (targetNode.Level == 0)
                    {
                        m_nodeTarget = targetNode;
                    }
                    else
                    {
                        m_nodeTarget = targetNode.Parent;
                    }

                    ProgramInformation programInfo = m_nodeTarget.Tag as ProgramInformation;                    

                    // No duplicate check: the same cycle can be added to one program several
                    // times, up to 16 entries in all.
                    if (programInfo.CycleDetails.Count < MAX_CYCLE_PER_PROGRAM)
                    {
                        m_nodeTarget.Nodes.Add(itemToAdd);
                        programInfo.CycleDetails.Add(cycleDetail);
                    }
                    else
                    {
                        MessageBox.Show("Can not add more cycle, because it exceed limit.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        private void trvProgram_DragOver(object sender, DragEventArgs e)
        {
            // Accepts every drop effect so trvCycle's DoDragDrop, which offers All, can end here.
            e.Effect = DragDropEffects.All;
        }

        private void trvProgram_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The clicked node is selected for every button, so keyboard and menu actions that
            // follow act on the node under the pointer.
            trvProgram.SelectedNode = e.Node;            
            if (e.Button == MouseButtons.Right)
            {                
                ProgramInformation programInfo = e.Node.Tag as ProgramInformation;
                CycleDetail cycleDetail = e.Node.Tag as CycleDetail;

                #region Program/Cycle
                newProgramToolStripMenuItem.Enabled = false;
                deleteProgramToolStripMenuItem.Enabled = false;
                copyProgramToolStripMenuItem.Enabled = false;
                pasteProgramToolStripMenuItem.Enabled = false;
                renumberProgramToolStripMenuItem.Enabled = false;
                setProgramNameToolStripMenuItem.Enabled = false;

                moveUpToolStripMenuItem.Enabled = false;
                moveDownToolStripMenuItem.Enabled = false;

                //Quick Run
                setEnableQuickRun();

                // setEnableQuickRun, called just above, has already set the Quick Run submenu for
                // this node kind. A program node allows delete, copy, renumber and naming; a cycle
                // node inside a program allows delete and moves within the program.
                if (programInfo != null)
                {
                    deleteProgramToolStripMenuItem.Enabled = true;
                    copyProgramToolStripMenuItem.Enabled = true;
                    renumberProgramToolStripMenuItem.Enabled = true;
                    setProgramNameToolStripMenuItem.Enabled = true;
                }
                else if (cycleDetail != null)
                {
                    deleteProgramToolStripMenuItem.Enabled = true;

                    // Move Up and Move Down are offered only when a sibling exists in that
                    // direction.
                    moveUpToolStripMenuItem.Enabled = e.Node.PrevNode != null;
                    moveDownToolStripMenuItem.Enabled = e.Node.NextNode != null;
                }               
                #endregion
            }
        }

        private void trvProgram_KeyUp(object sender, KeyEventArgs e)
        {
            // Insert creates a program whatever is selected, even with no selection at all.
            if (e.KeyCode == Keys.Insert)
            {
                newProgram();
            }
            else if (trvProgram.SelectedNode != null)
            {
                ProgramInformation programInfo = trvProgram.SelectedNode.Tag as ProgramInformation;
                CycleDetail cycleDetail = trvProgram.SelectedNode.Tag as CycleDetail;

                #region Program
                if (programInfo != null)
                {
                    if (e.Control && e.KeyCode == Keys.C)
                    {
                        copyProgram();
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        deleteProgramOrCycle();
                    }
                    else if (e.KeyCode == Keys.F2)
                    {
                        renumberProgram();
                    }
                    else if(e.KeyCode == Keys.F3)
                    {
                        setProgramName();
                    }
                }
                #endregion

                // With a cycle selected, Ctrl+V pastes the copied program, which is appended at
                // the end of the tree rather than next to the selection.
                if (cycleDetail != null)
                {
                    if (e.Control && e.KeyCode == Keys.V && copiedProgramInfo != null)
                    {
                        pasteProgram();
                    }
                    else if (e.KeyCode == Keys.Delete)
                    {
                        deleteProgramOrCycle();
                    }
                    else if (e.Control && e.KeyCode == Keys.Up)
                    {
                        moveUpCycle();
                    }
                    else if (e.Control && e.KeyCode == Keys.Down)
                    {
                        moveDownCycle();
                    }
                }
            }
        }

        private void dgvStep_CellEnter(object sender, DataGridViewCellEventArgs e)
        {            
        }

        private void dgvMotorMode_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report -1 for the row or the column and are ignored.
            if(e.RowIndex > - 1 && e.ColumnIndex > -1)
            {
                MotorMode motor = dgvMotorMode.Rows[e.RowIndex].DataBoundItem as MotorMode;
                // The parameter form is one shared instance, so reset clears what the last use
                // left before the current times are loaded.
                FrmMotorParameter parameterForm = Constants.FormParameter.FormMotorParameter;
                parameterForm.reset();
                parameterForm.TimeForward = motor.Forward;
                parameterForm.TimePause = motor.Pause;
                parameterForm.TimeRevert = motor.Revert;

                if (parameterForm.ShowDialog() == DialogResult.OK)
                {
                    // The bound MotorMode is changed directly; getByteValue rejects values outside
                    // 0..255 with an exception.
                    motor.Forward = getByteValue(parameterForm.TimeForward);
                    motor.Pause = getByteValue(parameterForm.TimePause);
                    motor.Revert = getByteValue(parameterForm.TimeRevert);

                    // Repainting the row is needed because the grid is not told that the bound
                    // object changed.
                    dgvMotorMode.InvalidateRow(e.RowIndex);
                }
            }
        }

        private void dgvMotorMode_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Any mouse press clears the choice; only a right-click on a data row sets it, so a
            // left-click leaves the motor menu disabled.
            selectedMotorRowIndex = -1;

            if(e.Button == MouseButtons.Right && e.RowIndex > -1)
            {
                dgvMotorMode.ClearSelection();
                dgvMotorMode.Rows[e.RowIndex].Selected = true;
                selectedMotorRowIndex = e.RowIndex;
            }
        }

        private void dgvMotorMode_KeyUp(object sender, KeyEventArgs e)
        {
            // The keyboard path takes the row of the current cell instead of a right-clicked row.
            selectedMotorRowIndex = dgvMotorMode.CurrentCell.RowIndex;

            if (selectedMotorRowIndex > -1)
            {
                // Backspace clears all three times of the row; Space opens the edit form.
                if (e.KeyData == Keys.Back)
                {
                    clearMotorTime();
                }
                else if (e.KeyData == Keys.Space)
                {
                    editMotorTime();
                }
            }
        }

        private void cmsMenuCycle_VisibleChanged(object sender, EventArgs e)
        {
            // Runs on both show and hide, so the menu is detached as soon as it appears and only
            // the next node right-click can attach it again.
            trvCycle.ContextMenuStrip = null;
        }

        private void newCycleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newCycle();
        }

        private void deleteCycleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteCycle();
        }

        private void copyCycleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyCycle();
        }

        private void pasteCycleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pasteCycle();
        }

        private void renumberCycleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            renumberCycle();
        }

        private void cmsMenuProgram_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu opens at the pointer, so the current mouse position, converted to client
            // coordinates, tells whether the click landed on a node.
            Point cp = trvProgram.PointToClient(new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y));
            TreeNode node = trvProgram.GetNodeAt(cp);

            // Over empty space only New, and Paste once a program has been copied, make sense;
            // over a node the states set by trvProgram_NodeMouseClick are kept.
            if (node == null)
            {
                newProgramToolStripMenuItem.Enabled = true;
                deleteProgramToolStripMenuItem.Enabled = false;
                copyProgramToolStripMenuItem.Enabled = false;
                pasteProgramToolStripMenuItem.Enabled = copiedProgramInfo != null;
                renumberProgramToolStripMenuItem.Enabled = false;
                setProgramNameToolStripMenuItem.Enabled = false;
                setQuickRunToolStripMenuItem.Enabled = false;
            }
        }

        private void newProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            newProgram();
        }

        private void deleteProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteProgramOrCycle();
        }

        private void copyProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyProgram();
        }

        private void pasteProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pasteProgram();
        }

        private void renumberProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            renumberProgram();
        }

        private void setProgramNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setProgramName();
        }
       
        private void editTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editMotorTime();
        }

        private void clearTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearMotorTime();
        }

        private void cmsMenuMotor_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            // Both items follow the row chosen by the last mouse press, so a right-click outside
            // data rows leaves them disabled.
            if (selectedMotorRowIndex == -1)
            {
                editTimeToolStripMenuItem.Enabled = false;
                clearTimeToolStripMenuItem.Enabled = false;
            }   
            else
            {
                editTimeToolStripMenuItem.Enabled = true;
                clearTimeToolStripMenuItem.Enabled = true;
            }
        }

        private void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            moveUpCycle();
        }

        private void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            moveDownCycle();
        }

        private void quickRunToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each Quick Run item carries its slot number in Tag, "1" to "6", and Clear carries
            // "0", so one handler serves all seven items.
            byte quickRunIndex = byte.Parse((sender as ToolStripMenuItem).Tag.ToString());
            setQuickRunProgram(quickRunIndex);
        }
        #endregion

        #region Action Method

        public void loadData(string fullFilename)
        {
            // Keeping the path lets saveData write back to the same file without asking.
            this.FullFilename = fullFilename;
            DataInformation m_dataInfo = dataManagement.getDataInformation(fullFilename);
            loadProgram(m_dataInfo.ProgramInformations);
            loadCycle(m_dataInfo.CycleInformation);
            loadConfig(m_dataInfo.ConfigurationInformation);

            // Tag is assigned only after the views are rebuilt; the three load methods read their
            // data from the arguments, not from Tag.
            this.Tag = m_dataInfo;
        }

        public void loadData(byte[] dataBuffer, byte[] programNameBuffer)
        {
            // Data read from buffers has no file behind it, so the first saveData asks for a file
            // name.
            this.FullFilename = null;
            DataInformation m_dataInfo = dataManagement.getDataInformation(dataBuffer, programNameBuffer);
            loadProgram(m_dataInfo.ProgramInformations);
            loadCycle(m_dataInfo.CycleInformation);
            loadConfig(m_dataInfo.ConfigurationInformation);

            this.Tag = m_dataInfo;
        }

        public void newDocument()
        {            
            // getDataInformation without arguments supplies the model for a new document, loaded
            // the same way as a file.
            DataInformation m_dataInfo = dataManagement.getDataInformation();
            loadProgram(m_dataInfo.ProgramInformations);
            loadCycle(m_dataInfo.CycleInformation);
            loadConfig(m_dataInfo.ConfigurationInformation);

            this.Tag = m_dataInfo;
        }

        public void setDisableStep(List<Int32> disabledSteps)
        {
            // Stored so trvCycle_NodeMouseClick can reapply it to editors shown later.
            this.disabledSteps = disabledSteps;

            numCalibrate.Enabled = false;
            numLoadCellMax.Enabled = false;

            // Only the editor on screen, the first control of the step panel, is updated now; the
            // others receive the list when next shown.
            if(hdgStep.Panel.Controls.Count > 0)
            {
                UCCycleStep ucCycleStep = hdgStep.Panel.Controls[0] as UCCycleStep;
                if(ucCycleStep != null)
                {
                    ucCycleStep.setDisableStep(disabledSteps);
                }
            }

            // The load cell fields stay editable only when no step is disabled; a null list and an
            // empty list are treated alike.
            if (disabledSteps == null || disabledSteps.Count == 0)
            {
                numCalibrate.Enabled = true;
                numLoadCellMax.Enabled = true;
            }
        }
        
        private void loadProgram(List<ProgramInformation> programInformations)
        {
            // The tree is rebuilt from scratch, one program node with one child per cycle, in list
            // order, which keeps each node index equal to the cycle's position in CycleDetails.
            trvProgram.Nodes.Clear();

            foreach (ProgramInformation programInfo in programInformations)
            {
                TreeNode programNode = new TreeNode(programInfo.Name);
                programNode.Tag = programInfo;

                foreach (CycleDetail cycleDetail in programInfo.CycleDetails)
                {
                    TreeNode cycleNode = new TreeNode(cycleDetail.Name);
                    cycleNode.Tag = cycleDetail;

                    programNode.Nodes.Add(cycleNode);
                }

                trvProgram.Nodes.Add(programNode);
            }
        }
        
        private void loadCycle(CycleInformation cycleInfo)
        {
            trvCycle.Nodes.Clear();
            // The cached editors belong to the old nodes and would never be reached again, so they
            // are disposed before the cache is emptied.
            dicCycleDetails.Values.ToList().ForEach(T => T.Dispose());
            dicCycleDetails.Clear();

            // A null CycleInformation leaves the cycle tree empty.
            if (cycleInfo != null)
            {
                foreach (CycleGroup cycleGroup in cycleInfo.Groups)
                {
                    TreeNode cycleNode = new TreeNode(cycleGroup.Name);
                    cycleNode.Tag = cycleGroup;
                    trvCycle.Nodes.Add(cycleNode);

                    foreach (CycleDetail cycleDetail in cycleGroup.Details)
                    {
                        // Cycle nodes in this tree show CycleName, while program-tree nodes for
                        // the same cycle show Name.
                        TreeNode stepNode = new TreeNode(cycleDetail.CycleName);
                        stepNode.Tag = cycleDetail;

                        cycleNode.Nodes.Add(stepNode);
                    }
                }
            }            
        }

        private void loadConfig(ConfigInformation configInfo)
        {
            this.txtAvailableStep.Text = configInfo.AvailableStep.ToString();
            this.txtNumOfOutputs.Text = configInfo.NumberOfOutputs.ToString();
            this.txtTotalProgram.Text = configInfo.TotalProgram.ToString();
            this.txtPartialProgram.Text = configInfo.PartialProgram.ToString();
            this.txtWorkingHours.Text = configInfo.WorkingHours.ToString();
            // Throws ArgumentOutOfRangeException when the stored language is not an index of the
            // three items added by bindLanguage.
            this.cmbLanguage.SelectedIndex = configInfo.Language;
            // Only the stored value 99 maps to the first item; any other value shows the second
            // item, and saveConfiguration then writes it back as 102.
            this.cmbTemperature.SelectedIndex = configInfo.Temperature == 99 ? 0 : 1;
            // Setting Value outside a control's Minimum and Maximum throws
            // ArgumentOutOfRangeException; for example numMaxSpinWaterLevel allows 0..60, so a
            // stored 61 would stop the load here.
            this.numMaxLevel.Value = configInfo.MaximumLevel;
            this.numMinLevel.Value = configInfo.MinimumLevel;
            this.chkAdvanceEnable.Checked = configInfo.AdvanceEnable;
            this.chkMachineEnable.Checked = configInfo.MachineEnable;
            this.numSpinSafetyTime.Value = configInfo.SpinSafetyTime;
            this.numMaxSpinRPM.Value = configInfo.MaxSpinRPM;
            this.numMaxSpinWaterLevel.Value = configInfo.MaxSpinWaterLevel;
            this.numMaintenanceRequest.Value = configInfo.MaintenanceRequest;
            this.numTempRegulation.Value = configInfo.TempRegulation;
            this.numCalibrate.Value = configInfo.CalibrateLoadCell;
            this.numLoadCellMax.Value = configInfo.LoadCellMax;

            // Without generated columns only the four designer columns appear, filled through
            // their DataPropertyName values Name, Forward, Pause and Revert.
            this.dgvMotorMode.AutoGenerateColumns = false;
            this.dgvMotorMode.DataSource = configInfo.MotorModes;
            // The first column holds the motor name and is colored as read-only; it is set after
            // the data source so the column is in place.
            this.dgvMotorMode.Columns[0].DefaultCellStyle.BackColor = Constants.CellColor.ReadOnly;
        }

        public bool saveData(bool showMessageOnSaved)
        {
            try
            {
                // Configuration controls are copied into the model before validation, so the model
                // holds them even when validation fails.
                saveConfiguration();

                this.txtLog.Clear();

                // Failures arrive as exceptions caught below; the returned bool is not used.
                validateData();

                // A document without a file name asks for one; cancelling returns false and writes
                // nothing.
                if (string.IsNullOrEmpty(FullFilename))
                {
                    using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = "FENVOZO File|*.fenvozo";

                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            this.FullFilename = saveFileDialog.FileName;
                            this.ParentForm.Text = saveFileDialog.FileName;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // Checked again because the branch above fills FullFilename when it was empty.
                if (!string.IsNullOrEmpty(FullFilename))
                {
                    dataManagement.saveDataInformation(this.FullFilename, this.Tag as DataInformation);
                    this.txtLog.Text = string.Format("Data has been saved at {0}", this.FullFilename);
                    showLogPanel();

                    

                    if (showMessageOnSaved)
                        MessageBox.Show("Data has been saved.", "Save Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return true;
            }
            catch (FENVOZOException fenvozoEx)
            {
                // Validation and save errors both end in the log panel and a false result, so
                // callers only learn success or failure.
                this.txtLog.Text = fenvozoEx.Message;
                showLogPanel();
                return false;
            }
            catch (Exception ex)
            {
                this.txtLog.Text = ex.Message;
                showLogPanel();
                return false;
            }            
        }

        /// <summary>
        /// Same steps as saveData, except the file dialog always opens and the chosen path replaces
        /// FullFilename only after OK.
        /// </summary>
        public bool saveAsData(bool showMessageOnSaved)
        {
            try
            {
                saveConfiguration();

                this.txtLog.Clear();

                validateData();                

                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = "FENVOZO File|*.fenvozo";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.FullFilename = saveFileDialog.FileName;
                        dataManagement.saveDataInformation(this.FullFilename, this.Tag as DataInformation);
                        this.ParentForm.Text = saveFileDialog.FileName;

                        this.txtLog.Text = string.Format("Data has been saved at {0}", this.FullFilename);
                        showLogPanel();

                        if (showMessageOnSaved)
                            MessageBox.Show("Data has been saved.", "Save Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (FENVOZOException fenvozoEx)
            {
                this.txtLog.Text = fenvozoEx.Message;
                showLogPanel();
                return false;
            }
            catch (Exception ex)
            {
                this.txtLog.Text = ex.Message;
                showLogPanel();
                return false;
            }
        }

        private void saveConfiguration()
        {
            DataInformation dataInfo = this.Tag as DataInformation;
            ConfigInformation configInfo = dataInfo.ConfigurationInformation;
            // The read-only boxes are parsed back from text; their text comes from loadConfig or
            // from the step-count event.
            configInfo.AvailableStep = Convert.ToInt16(txtAvailableStep.Text);
            configInfo.NumberOfOutputs = Convert.ToInt16(txtNumOfOutputs.Text);
            configInfo.TotalProgram = Convert.ToInt16(txtTotalProgram.Text);
            configInfo.PartialProgram = Convert.ToInt16(txtPartialProgram.Text);
            configInfo.WorkingHours = Convert.ToInt16(txtWorkingHours.Text);            
            configInfo.Language = Convert.ToByte(cmbLanguage.SelectedIndex);
            // The inverse of loadConfig's mapping: first item to 99, second item to 102.
            configInfo.Temperature = Convert.ToByte(cmbTemperature.SelectedIndex == 0 ? 99 : 102);
            // Convert.ToByte throws OverflowException above 255; numSpinSafetyTime caps at 200 and
            // numMaxSpinWaterLevel at 60, so those fit.
            configInfo.MaximumLevel = Convert.ToByte(numMaxLevel.Value);
            configInfo.MinimumLevel = Convert.ToByte(numMinLevel.Value);
            configInfo.AdvanceEnable = chkAdvanceEnable.Checked;
            configInfo.MachineEnable = chkMachineEnable.Checked;
            configInfo.SpinSafetyTime = Convert.ToByte(numSpinSafetyTime.Value);
            // Int16 holds the caps of 999 for spin RPM and 9999 for maintenance.
            configInfo.MaxSpinRPM = Convert.ToInt16(numMaxSpinRPM.Value);
            configInfo.MaxSpinWaterLevel = Convert.ToByte(numMaxSpinWaterLevel.Value);
            configInfo.MaintenanceRequest = Convert.ToInt16(numMaintenanceRequest.Value);
            configInfo.TempRegulation = Convert.ToByte(numTempRegulation.Value);
            // The calibration range -10..10 fits a signed byte.
            configInfo.CalibrateLoadCell = Convert.ToSByte(numCalibrate.Value);
            // The load cell maximum of 65535 is exactly the top of UInt16.
            configInfo.LoadCellMax = Convert.ToUInt16(numLoadCellMax.Value);
        }

        private byte? getByteValue(int? motorTime)
        {
            // Null passes through as null, which clears that time; a number goes through its text,
            // so 30 becomes 30 while 300 or -1 throws OverflowException.
            if (motorTime.HasValue)
                return byte.Parse(motorTime.Value.ToString());
            else
                return null;
        }

        private int getNewCycleIndex(CycleGroup cycleGroup)
        {
            // Returns -1 both when the global step total is reached and when every number in the
            // group is taken.
            if (!isMaxAvailableStep())
            {
                int m_newIndex = 1;
                // The search may reach one past MAX_CYCLE; reaching 100 means 1..99 are all used.
                int m_maxIndex = MAX_CYCLE + 1;
                if (cycleGroup.Details.Count > 0)
                {
                    m_newIndex = 1;

                    // Takes the lowest free number: a group holding 1, 2 and 4 gets 3, and an
                    // empty group skips the loop and gets 1.
                    while (m_newIndex <= m_maxIndex)
                    {
                        // SingleOrDefault throws InvalidOperationException if two cycles of the
                        // group share the number being tested.
                        if (cycleGroup.Details.SingleOrDefault(T => T.CycleIndex == m_newIndex) == null)
                        {
                            break;
                        }

                        m_newIndex += 1;
                    }
                }

                // Example: all of 1..99 taken, the search stops at 100, which equals m_maxIndex
                // and becomes -1.
                if (m_newIndex == m_maxIndex)
                    m_newIndex = -1;

                return m_newIndex;
            }
            else
            {
                return -1;
            }

        }

        private int getNewProgramIndex()
        {
            int m_newIndex = 1;
            DataInformation dataInfo = this.Tag as DataInformation;
            // Programs 1..30 all taken lead to 31, turned into -1; numbers above 30 set by
            // renumbering do not block the search.
            int m_maxIndex = MAX_PROGRAM + 1;
            if(dataInfo.ProgramInformations.Count > 0)
            {
                m_newIndex = 1;

                while(m_newIndex <= m_maxIndex)
                {
                    if(dataInfo.ProgramInformations.SingleOrDefault(T => T.ProgramIndex == m_newIndex) == null)
                    {
                        break;
                    }

                    m_newIndex += 1;
                }
            }

            // Same sentinel rule as getNewCycleIndex.
            if (m_newIndex == m_maxIndex)
                m_newIndex = -1;
            
            return m_newIndex;
        }

        private bool isMaxAvailableStep()
        {
            DataInformation dataInfo = this.Tag as DataInformation;

            // The total covers every cycle in every group, not only the group receiving the new
            // cycle.
            Int16 m_totalStep = 0;

            dataInfo.CycleInformation.Groups.ForEach(CYCLE_GROUP =>
            {
                CYCLE_GROUP.Details.ForEach(CYCLE_DETAIL =>
                {
                    m_totalStep += Convert.ToInt16(CYCLE_DETAIL.StepCount);
                });
            });

            // Example: cycles of 200 and 150 steps total 350, so no more cycles are accepted.
            return (m_totalStep >= MAX_STEP);
        }

        private bool validateData()
        {
            List<String> m_lstError = new List<String>();

            DataInformation dataInfo = this.Tag as DataInformation;

            #region Program Validation
            // Checks run in stages and each stage throws on its own: no programs, then programs
            // without cycles, then cycles with no steps, then step grids.
            if (dataInfo.ProgramInformations.Count == 0)
            {
                throw new FENVOZOException("No programs configured.");
            }

            // All empty programs are listed in one message, one per line.
            List<ProgramInformation> lstPrograms = dataInfo.ProgramInformations.Where(T => T.CycleDetails.Count == 0).ToList();
            if (lstPrograms != null && lstPrograms.Count > 0)
            {
                lstPrograms.ForEach(T => m_lstError.Add(string.Format("{0} is empty.", T.Name)));
                throw new FENVOZOException(string.Join(Environment.NewLine, m_lstError.ToArray()));
            }
            #endregion

            #region Cycle Validation
            dataInfo.CycleInformation.Groups.ForEach(CYCLE_GROUP =>
            {
                if(CYCLE_GROUP.Details.Count > 0)
                {
                    // Only cycles whose StepCount is 0 are reported, named by CycleName.
                    List<CycleDetail> lstCycleDetail = CYCLE_GROUP.Details.Where(CYCLE_DET => CYCLE_DET.StepCount == 0).ToList();
                    if(lstCycleDetail != null && lstCycleDetail.Count > 0)
                    {
                        lstCycleDetail.ForEach(CYCLE_DET => {
                            m_lstError.Add(string.Format("{0} is empty.", CYCLE_DET.CycleName));
                        });
                    }
                }               
            });

            if(m_lstError.Count > 0)
            {
                throw new FENVOZOException(string.Join(Environment.NewLine, m_lstError.ToArray()));
            }  
            #endregion

            #region Step Validation
            // Only editors that were opened, and so cached, are checked; cycles never shown pass
            // this stage.
            dicCycleDetails.Keys.ToList().ForEach(T =>
            {
                UCCycleStep step = dicCycleDetails[T];

                // The first and last grid columns are skipped: a grid of 12 columns checks columns
                // 1 to 10.
                for (Int16 index = 1; index < step.DataGridView.Columns.Count - 1; index ++)
                {
                    // A step column is reported when its cells in rows 26, 27, 28 and 29 are all
                    // empty; the message numbers the step by its column index.
                    if(step.DataGridView[index, 26].Value == null && step.DataGridView[index, 27].Value == null
                        && step.DataGridView[index, 28].Value == null && step.DataGridView[index, 29].Value == null)
                    {
                        m_lstError.Add(string.Format("{0} => Step {1} does not contain any end step value.", T.Text, index));
                    }
                }             
            });

            if (m_lstError.Count > 0)
            {
                throw new FENVOZOException(string.Join(Environment.NewLine, m_lstError.ToArray()));
            }
            #endregion

            return true;
        }

        private void showLogPanel()
        {
            // The log panel is expanded by replaying the header button's click, and only while
            // that button has the up-arrow style.
            if((btnLogCollapseExpand.Type == ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp))
            {
                btnLogCollapseExpand.PerformClick();
            }
        }
        #endregion

        #region Configuration
        private void bindLanguage()
        {
            // The order is fixed: the selected index is what loadConfig and saveConfiguration
            // exchange as the Language byte.
            this.cmbLanguage.Items.Add("Thai");
            this.cmbLanguage.Items.Add("English");
            this.cmbLanguage.Items.Add("Spain");
        }

        private void bindTemperature()
        {
            // Index 0 pairs with the stored value 99 in loadConfig and saveConfiguration.
            this.cmbTemperature.Items.Add("Celsius");
            this.cmbTemperature.Items.Add("Fahrenheit");
        }
        #endregion

        #region Cycle Method

        private void newCycle()
        {

            // Reached only with a group selected: the key handler and the menu both allow New only
            // on group nodes.
            CycleGroup cycleGroup = trvCycle.SelectedNode.Tag as CycleGroup;
            CycleDetail cycleDetail = new CycleDetail(cycleGroup);
            cycleDetail.StepInformation = dataManagement.getStepInformations();
            // The object is built before the limit is known; on -1 it is dropped and nothing is
            // added.
            cycleDetail.CycleIndex = getNewCycleIndex(cycleGroup);
            // Every new cycle starts with one step.
            cycleDetail.StepCount = 1;

            if (cycleDetail.CycleIndex == -1)
            {
                MessageBox.Show("Can not create new cycle, because it exceed limit.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                cycleGroup.Details.Add(cycleDetail);
                TreeNode cycleNode = new TreeNode(cycleDetail.CycleName);
                cycleNode.Tag = cycleDetail;
                trvCycle.SelectedNode.Nodes.Add(cycleNode);
                trvCycle.SelectedNode = cycleNode;

                // Replaying a left click shows the new cycle's editor at once, the same path a
                // user click takes.
                trvCycle_NodeMouseClick(null, new TreeNodeMouseClickEventArgs(cycleNode, MouseButtons.Left, 1, 0, 0));
            }            
        }

        private void deleteCycle()
        {
            CycleDetail cycleDetail = trvCycle.SelectedNode.Tag as CycleDetail;
            CycleGroup group = cycleDetail.GroupParent;
            group.Details.Remove(cycleDetail);
            // The cached editor is disposed and removed, otherwise the dictionary would keep a
            // node that no longer exists, and validateData would still check its grid.
            if (dicCycleDetails.TryGetValue(trvCycle.SelectedNode, out UCCycleStep m_ucCycleStep))
                m_ucCycleStep.Dispose();
            dicCycleDetails.Remove(trvCycle.SelectedNode);

            // Program nodes share the same CycleDetail by reference, so every program list entry
            // and node holding it is removed by identity.
            foreach (TreeNode node in trvProgram.Nodes)
            {
                (node.Tag as ProgramInformation).CycleDetails.RemoveAll(T => T == cycleDetail);
                // The matching nodes are copied to a list before removal so the Nodes collection
                // is not changed while it is enumerated.
                node.Nodes.Cast<TreeNode>().Where(T => T.Tag == cycleDetail).ToList().ForEach(T => T.Remove());
            }

            trvCycle.SelectedNode.Remove();
            // Runs the left-click path for whatever node the tree selects after the removal, so
            // the step panel follows the new selection.
            trvCycle_NodeMouseClick(null, new TreeNodeMouseClickEventArgs(trvCycle.SelectedNode, MouseButtons.Left, 1, 0, 0));
        }

        private void copyCycle()
        {
            // Only the reference is stored; the clone is made in pasteCycle.
            copiedCycleDetail = trvCycle.SelectedNode.Tag as CycleDetail;
        }

        private void pasteCycle()
        {
            CycleGroup cycleGroup = trvCycle.SelectedNode.Tag as CycleGroup;
            // The clone is attached to the target group, which may differ from the group it was
            // copied from.
            CycleDetail cloneCycle = copiedCycleDetail.cloneObject();
            cloneCycle.GroupParent = cycleGroup;
                        
            // On -1 the method leaves before anything is added to the model or the tree.
            cloneCycle.CycleIndex = getNewCycleIndex(cycleGroup);
            if (cloneCycle.CycleIndex == -1)
            {
                MessageBox.Show("Can not create new cycle, because it exceed limit.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            cycleGroup.Details.Add(cloneCycle);
            TreeNode cycleNode = new TreeNode(cloneCycle.CycleName);
            cycleNode.Tag = cloneCycle;
            trvCycle.SelectedNode.Nodes.Add(cycleNode);

            // The replayed click also selects the new node, since the click path sets
            // SelectedNode.
            trvCycle_NodeMouseClick(null, new TreeNodeMouseClickEventArgs(cycleNode, MouseButtons.Left, 1, 0, 0));
        }

        private void renumberCycle()
        {
            CycleDetail cycleDetail = trvCycle.SelectedNode.Tag as CycleDetail;
            CycleGroup cycleGroup = cycleDetail.GroupParent;

            FrmRenumberParameter m_frmParameter = Constants.FormParameter.FormRenumberParameter;
            // The shared renumber form is limited to 1..99 for cycles before it opens.
            m_frmParameter.MaximumValue = MAX_CYCLE;
            m_frmParameter.Number = cycleDetail.CycleIndex;
            if (m_frmParameter.ShowDialog() == DialogResult.OK)
            {
                // Keeping the cycle's own number is allowed; only another cycle of the same group
                // counts as a conflict.
                CycleDetail usedCycleDetail = cycleGroup.Details.SingleOrDefault(T => T.CycleIndex == m_frmParameter.Number);
                if(usedCycleDetail != null && usedCycleDetail != cycleDetail)
                {
                    MessageBox.Show("This number is already used.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // On conflict the dialog opens again, prefilled with the unchanged number,
                    // until the user picks a free number or cancels.
                    renumberCycle();
                }
                else
                {
                    cycleDetail.CycleIndex = m_frmParameter.Number;
                    trvCycle.SelectedNode.Text = cycleDetail.CycleName;

                    // Program-tree nodes showing this same cycle are renamed too, using Name
                    // rather than CycleName.
                    foreach (TreeNode node in trvProgram.Nodes)
                    {
                        foreach (TreeNode cycleNode in node.Nodes)
                        {
                            if (cycleNode.Tag == cycleDetail)
                            {
                                cycleNode.Text = cycleDetail.Name;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Program Method

        private void moveUpCycle()
        {
            // Only a cycle inside a program can move; program nodes are left alone.
            CycleDetail cycleDetail = trvProgram.SelectedNode.Tag as CycleDetail;
            if (cycleDetail != null)
            {
                TreeNode selectedNode = trvProgram.SelectedNode;
                TreeNode parentNode = selectedNode.Parent;
                int currentIndex = selectedNode.Index;

                // The first cycle cannot move up.
                if (selectedNode.Index == 0)
                    return;

                // The node is cloned, removed and reinserted one place higher, and the clone is
                // selected so further moves continue from it.
                TreeNode cloneNode = (TreeNode)selectedNode.Clone();
                selectedNode.Remove();
                parentNode.Nodes.Insert(currentIndex - 1, cloneNode);
                parentNode.TreeView.SelectedNode = cloneNode;

                // The model list is changed the same way, because node index and list position
                // must stay equal: cycles A, B, C with C moved up become A, C, B in both.
                ProgramInformation parentInfo = parentNode.Tag as ProgramInformation;
                parentInfo.CycleDetails.RemoveAt(currentIndex);
                parentInfo.CycleDetails.Insert(currentIndex - 1, cycleDetail);
            }
        }

        private void moveDownCycle()
        {
            CycleDetail cycleDetail = trvProgram.SelectedNode.Tag as CycleDetail;
            if (cycleDetail != null)
            {
                TreeNode selectedNode = trvProgram.SelectedNode;
                // The last cycle cannot move down.
                if (selectedNode.NextNode == null)
                    return;

                TreeNode parentNode = selectedNode.Parent;

                int currentIndex = selectedNode.Index;
                TreeNode cloneNode = (TreeNode)selectedNode.Clone();
                selectedNode.Remove();

                // Inserting at the old index plus one after the removal moves the cycle down by
                // one: A, B, C with A moved down become B, A, C, and the list below follows the
                // same steps.
                parentNode.Nodes.Insert(currentIndex + 1, cloneNode);
                parentNode.TreeView.SelectedNode = cloneNode;

                ProgramInformation parentInfo = parentNode.Tag as ProgramInformation;
                parentInfo.CycleDetails.RemoveAt(currentIndex);
                parentInfo.CycleDetails.Insert(currentIndex + 1, cycleDetail);
            }
        }

        private void newProgram()
        {
            DataInformation dataInfo = this.Tag as DataInformation;

            ProgramInformation programInfo = new ProgramInformation();
            // On -1 the program is not added and a warning is shown.
            programInfo.ProgramIndex = getNewProgramIndex();

            if (programInfo.ProgramIndex == -1)
            {
                MessageBox.Show("Can not create new program, because it exceed limit.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                dataInfo.ProgramInformations.Add(programInfo);
                TreeNode programNode = new TreeNode(programInfo.Name);
                programNode.Tag = programInfo;
                trvProgram.Nodes.Add(programNode);
                trvProgram.SelectedNode = programNode;
            }
        }

        private void deleteProgramOrCycle()
        {
            DataInformation dataInfo = this.Tag as DataInformation;

            ProgramInformation programInfo = trvProgram.SelectedNode.Tag as ProgramInformation;
            CycleDetail cycleDetail = trvProgram.SelectedNode.Tag as CycleDetail;

            // Deleting a program removes only its list of cycle references; the cycles stay in
            // their groups.
            if (programInfo != null)
            {
                dataInfo.ProgramInformations.Remove(programInfo);
                trvProgram.Nodes.Remove(trvProgram.SelectedNode);
            }
            else
            {
                // A selected cycle is removed from its parent program only, not from the cycle
                // tree.
                programInfo = trvProgram.SelectedNode.Parent.Tag as ProgramInformation;
                programInfo.CycleDetails.Remove(cycleDetail);
                trvProgram.SelectedNode.Parent.Nodes.Remove(trvProgram.SelectedNode);
            }
        }

        private void copyProgram()
        {
            copiedProgramInfo = trvProgram.SelectedNode.Tag as ProgramInformation;
        }

        private void pasteProgram()
        {
            DataInformation dataInfo = this.Tag as DataInformation;
            // The clone gets its own number from getNewProgramIndex; on -1 nothing is added.
            ProgramInformation programInfo = copiedProgramInfo.cloneObject();
            programInfo.ProgramIndex = getNewProgramIndex();
            if (programInfo.ProgramIndex == -1)
            {
                MessageBox.Show("Can not create new program, because it exceed limit.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            dataInfo.ProgramInformations.Add(programInfo);
            TreeNode programNode = new TreeNode(programInfo.Name);
            programNode.Tag = programInfo;

            // Nodes are built from the clone's CycleDetails, in list order, like loadProgram does.
            foreach (CycleDetail cycleDetail in programInfo.CycleDetails)
            {
                TreeNode cycleNode = new TreeNode(cycleDetail.Name);
                cycleNode.Tag = cycleDetail;

                programNode.Nodes.Add(cycleNode);
            }

            // The pasted program is appended at the end of the tree and not selected.
            trvProgram.Nodes.Add(programNode);
        }

        private void renumberProgram()
        {
            DataInformation dataInfo = this.Tag as DataInformation;
            ProgramInformation programInfo = trvProgram.SelectedNode.Tag as ProgramInformation;

            FrmRenumberParameter m_frmParameter = Constants.FormParameter.FormRenumberParameter;
            // Renumbering allows up to 100, while automatic numbering stops at 30.
            m_frmParameter.MaximumValue = MAX_PROGRAM_LIST;
            m_frmParameter.Number = programInfo.ProgramIndex;
            if (m_frmParameter.ShowDialog() == DialogResult.OK)
            {
                ProgramInformation usedProgramInfo = dataInfo.ProgramInformations.SingleOrDefault(T => T.ProgramIndex == m_frmParameter.Number);
                if (usedProgramInfo != null && usedProgramInfo != programInfo)
                {
                    MessageBox.Show("This number is already used.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // On conflict the dialog reopens with the current number until a free number
                    // is chosen or the user cancels.
                    renumberProgram();
                }
                else
                {
                    programInfo.ProgramIndex = m_frmParameter.Number;
                    trvProgram.SelectedNode.Text = programInfo.Name;
                }
            }
        }

        private void setProgramName()
        {
            ProgramInformation programInfo = trvProgram.SelectedNode.Tag as ProgramInformation;

            FrmProgramName m_frmParameter = Constants.FormParameter.FormProgramName;
            // Uses the shared name form, prefilled with the current name; the node text is
            // refreshed from Name after OK.
            m_frmParameter.ProgramName = programInfo.ProgramName;
            if (m_frmParameter.ShowDialog() == DialogResult.OK)
            {
                programInfo.ProgramName = m_frmParameter.ProgramName;
                trvProgram.SelectedNode.Text = programInfo.Name;
            }
        }
        #endregion

        #region Motor Method
        private void editMotorTime()
        {
            // selectedMotorRowIndex must point at a row; the menu and key handlers only call this
            // with a row chosen.
            MotorMode motor = dgvMotorMode.Rows[selectedMotorRowIndex].DataBoundItem as MotorMode;
            FrmMotorParameter parameterForm = Constants.FormParameter.FormMotorParameter;
            parameterForm.reset();
            parameterForm.TimeForward = motor.Forward;
            parameterForm.TimePause = motor.Pause;
            parameterForm.TimeRevert = motor.Revert;

            if (parameterForm.ShowDialog() == DialogResult.OK)
            {
                motor.Forward = getByteValue(parameterForm.TimeForward);
                motor.Pause = getByteValue(parameterForm.TimePause);
                motor.Revert = getByteValue(parameterForm.TimeRevert);

                dgvMotorMode.InvalidateRow(selectedMotorRowIndex);
            }
        }

        /// <summary>
        /// Sets all three times of the chosen row to null and repaints it, without a confirmation.
        /// </summary>
        private void clearMotorTime()
        {
            MotorMode motor = dgvMotorMode.Rows[selectedMotorRowIndex].DataBoundItem as MotorMode;
            motor.Forward = null;
            motor.Pause = null;
            motor.Revert = null;

            dgvMotorMode.InvalidateRow(selectedMotorRowIndex);
        }
        #endregion

        #region Quick Run
        private void setQuickRunProgram(byte quickRunIndex)
        {
            ProgramInformation programInfo = trvProgram.SelectedNode.Tag as ProgramInformation;
            if (programInfo != null)
            {
                // Slot 0 comes from the Clear item and removes the assignment; 1 to 6 set that
                // slot.
                if (quickRunIndex == 0)
                    programInfo.QuickRunIndex = null;
                else
                    programInfo.QuickRunIndex = quickRunIndex;

                // The node text is refreshed from Name after the slot changes.
                trvProgram.SelectedNode.Text = programInfo.Name;
            }
        }

        private void setEnableQuickRun()
        {
            DataInformation dataInfo = this.Tag as DataInformation;
            ProgramInformation programInfo = trvProgram.SelectedNode.Tag as ProgramInformation;
            List<ToolStripMenuItem> m_lstItems = new List<ToolStripMenuItem>() { quickRun1ToolStripMenuItem , quickRun2ToolStripMenuItem,
                quickRun3ToolStripMenuItem, quickRun4ToolStripMenuItem, quickRun5ToolStripMenuItem, quickRun6ToolStripMenuItem, clearToolStripMenuItem};

            // All seven items start disabled, so a cycle node leaves the whole submenu unusable.
            m_lstItems.ForEach(T => T.Enabled = false);

            if (programInfo != null)
            {
                setQuickRunToolStripMenuItem.Enabled = true;
                // Collects the programs that already hold a slot, this program included.
                List<ProgramInformation> m_programs = dataInfo.ProgramInformations.Where(T => T.QuickRunIndex != null).ToList();
                m_lstItems.ForEach(T =>
                {
                    // A slot is offered only when no program holds it: with slots 2 and 5 taken,
                    // items 1, 3, 4 and 6 are enabled, and a program's own slot is also disabled.
                    T.Enabled = !m_programs.Select(P => P.QuickRunIndex.Value).Contains(byte.Parse(T.Tag.ToString()));
                });

                // Clear has Tag "0", which no program holds, so the loop enabled it; this line
                // limits it to programs that have a slot.
                clearToolStripMenuItem.Enabled = programInfo.QuickRunIndex == null ? false : true;
            }
            else
            {
                setQuickRunToolStripMenuItem.Enabled = false;
            }
        }
        #endregion
    }
}
