/*
 * Shows one cycle's steps as a grid. The frozen first column names groups and detail settings, the
 * middle columns are the steps (a column's index equals the StepIndex of its StepDetailValues),
 * and the last column holds units. bindData builds the rows from the CycleDetail's StepInformation
 * and tags each row with its StepGroup or StepDetail; every later edit, through dialogs, the
 * context menu or the keyboard, updates the grid cell and the tagged model value together. Insert,
 * delete and paste shift grid columns and model StepIndex values in step, renumber the headers,
 * change CycleDetail.StepCount and raise StepCountChanged. A step limit shared by all cycles is
 * checked before a step is added, and in Unroll cycles a list of disabled steps shades and locks
 * their columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using static FENVOZO.DataModel.ConfigInformation;
using static FENVOZO.DataModel.CycleInformation;
using static FENVOZO.DataModel.StepInformation;
using FENVOZO.DataModel;

namespace FENVOZO.UI
{
    /// <summary>
    /// User control holding the step grid for one CycleDetail; after construction, bindData must be
    /// called to build the columns and rows.
    /// </summary>
    public class UCCycleStep : UserControl
    {
        #region define

        /// <summary>
        /// Upper bound on the sum of StepCount over every cycle detail in
        /// DataInformation.CycleInformation; isMaxAvailableStepAndRecalculate checks it before a
        /// step is inserted or pasted.
        /// </summary>
        private const short MAX_STEP = 350;

        // fixed row indexes of sequence parameters
        private const int FillRow = 26;
        /// <summary>
        /// These are absolute grid row indexes, counting group rows, so they match only while
        /// StepInformation lays out its groups and details so that these parameters land on these
        /// rows. The special-function dialogs read and write their parameters here, in the same
        /// column as the clicked cell.
        /// </summary>
        private const int CoolDowTempRow = 27;
        private const int TimeOutRow = 29;
        private const int MinFillRow = 31;
        private const int FillToTempRow = 32;
        /// <summary>
        /// Equal to FillToTempRow, so the heating temperature and the fill-to-temp temperature are
        /// read from and written to the same row 32.
        /// </summary>
        private const int EndTempRow = 32;

        #endregion

        #region members

        private KryptonDataGridView dgvStep;
        private ContextMenuStrip cmsMenu;
        private ToolStripMenuItem insertStepToolStripMenuItem;
        private ToolStripMenuItem deleteStepToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem editCellToolStripMenuItem;
        private ToolStripMenuItem clearCellToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem copyStepToolStripMenuItem;
        private ToolStripMenuItem pasteStepToolStripMenuItem;

        /// <summary>
        /// Collects each row built by createNewRow; bindData adds them all to the grid at once, so
        /// the list order is the grid row order.
        /// </summary>
        private List<DataGridViewRow> lstDataRows = new List<DataGridViewRow>();
        /// <summary>
        /// The cycle being shown; its StepCount and StepInformation values are changed in place by
        /// this control.
        /// </summary>
        private CycleDetail cycleDetailDataSource = null;
        /// <summary>
        /// Motor modes given to bindData; used to turn a stored motor-mode index into the name
        /// shown in the cell and to fill the selection dialog.
        /// </summary>
        private List<MotorMode> motorModesDataSource = null;

        /// <summary>
        /// Program-wide data, read to total the steps of all cycles and to store the remaining step
        /// count in its configuration.
        /// </summary>
        private DataInformation dataInformation = null;
        /// <summary>
        /// Last cell clicked or moved to, which the menu and keyboard actions act on.
        /// columnIndexCopied holds the step column remembered by copyStep, or -1 when nothing is
        /// copied, and is moved when a column is inserted or deleted at or before it.
        /// </summary>
        private int currentRowIndex = -1, currentColumnIndex = -1, columnIndexCopied = -1;

        /// <summary>
        /// Tree node whose Text is set to the cycle name each time the headers are refreshed.
        /// </summary>
        private TreeNode cycleDetailNode = null;

        /// <summary>
        /// Column indexes of locked steps, used only for Unroll cycles; null means no step is
        /// locked.
        /// </summary>
        private List<int> disabledSteps = null;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region events

        /// <summary>
        /// Raised after a step is inserted, deleted or pasted, once StepCount and the headers have
        /// been updated.
        /// </summary>
        public event EventHandler StepCountChanged = null;

        #endregion

        #region constructors

        /// <summary>
        /// Only stores references; the grid stays empty until bindData is called.
        /// </summary>
        public UCCycleStep(TreeNode cycleDetailNode, CycleDetail cycleDetail, DataInformation dataInformation )
        {
            InitializeComponent();
            dgvStep.RowsDefaultCellStyle.SelectionBackColor = Constants.CellColor.Selected;

            this.cycleDetailDataSource = cycleDetail;

            this.cycleDetailNode = cycleDetailNode;

            this.dataInformation = dataInformation;
        }

        #endregion

        #region control events

        /// <summary>
        /// Edits one step cell through the dialog that matches the row's group type and SortIndex.
        /// The name column, the unit column, header clicks and cells shaded with the ReadOnly
        /// colour (group rows and locked steps) are ignored. Outputs toggle directly; special
        /// functions, end-of-step values and motor settings open shared parameter dialogs, and grid
        /// cells and StepDetailValues are written through setDetailValue only when a dialog returns
        /// OK. editCell also calls this handler, with sender null.
        /// </summary>
        private void dgvStep_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // check if step column
            // (e.ColumnIndex is not the last index - can not access old step) and not ReadOnly cell
            if ( e.RowIndex > -1 && e.ColumnIndex > 0 && 
                    e.ColumnIndex < dgvStep.Columns.Count - 1 &&
                        dgvStep[e.ColumnIndex, e.RowIndex].Style.BackColor != Constants.CellColor.ReadOnly)
            {
                // read data object
                StepDetail stepDetailData = dgvStep.Rows[e.RowIndex].Tag as StepDetail;

                // if parent group type is Outputs -> toggle the output
                if (stepDetailData != null)
                {
                    // An output that is on is stored as Value 1 and shown as the Light image.
                    // Switching it off swaps the image back to an empty text cell and sets the
                    // model value to null; the value entry itself stays in the list.
                    if (stepDetailData.GroupParent.StepGroupType == StepGroupType.Outputs)
                    {
                        // A non-null cell means the output is currently on.
                        if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                        {
                            // The cell object is replaced, not just its Value, because the marker
                            // has to switch between an image cell and a text cell.
                            dgvStep[e.ColumnIndex, e.RowIndex] = new DataGridViewTextBoxCell() { Value = null };
                            var detailValue = stepDetailData.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                            detailValue.Value = null;
                        }
                        else
                        {
                            dgvStep[e.ColumnIndex, e.RowIndex] = new DataGridViewImageCell() { Value = FENVOZO.UI.Properties.Resources.Light };
                            var detailValue = stepDetailData.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                            if (detailValue == null)
                            {
                                detailValue = new StepDetailValue() { StepIndex = e.ColumnIndex };
                                stepDetailData.Values.Add(detailValue);
                            }

                            detailValue.Value = 1;
                        }
                    }
                    // else if parent group type is SpecialFunctions -> cooldown, fill to temp, heating
                    else if (stepDetailData.GroupParent.StepGroupType == StepGroupType.SpecialFunctions)
                    {
                        // Starts as Cancel so that the function cell is marked only after the
                        // chosen dialog returns OK.
                        DialogResult dlgResult = DialogResult.Cancel;

                        // cool down
                        if (stepDetailData.SortIndex == 1)
                        {
                            // Dialog instances come from Constants.FormParameter and are reused
                            // between edits, so reset clears what the previous cell left in them
                            // before they are filled again.
                            FrmCooldowParameter frmCooldowParameter = Constants.FormParameter.FormCooldowParameter;
                            frmCooldowParameter.reset();

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                // A set cooldown cell means its four parameter cells in this
                                // column were written together when the dialog returned OK, so
                                // they are parsed back to prefill the dialog; the code expects
                                // each of them to hold a value.
                                frmCooldowParameter.MinimumLevel = int.Parse( dgvStep[e.ColumnIndex, MinFillRow].Value.ToString());
                                frmCooldowParameter.MaximumLevel = int.Parse(dgvStep[e.ColumnIndex, FillRow].Value.ToString());
                                frmCooldowParameter.Temperature = int.Parse(dgvStep[e.ColumnIndex, CoolDowTempRow].Value.ToString());
                                // The timeout is passed to the dialog as text, not parsed.
                                frmCooldowParameter.Timeout = dgvStep[e.ColumnIndex, TimeOutRow].Value.ToString();
                            }
                            else // first time
                            {
                                // While the function is not yet set, cooldown, fill to temp and
                                // heating (SortIndex 1, 2 and 3 in this group) exclude each other:
                                // if either of the other two has a non-null value in this step, a
                                // message is shown and nothing is edited. Single throws unless the
                                // group has exactly one detail with each SortIndex.
                                StepDetail detailFillToTemp = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 2);
                                StepDetail detailEndTemperature = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 3);

                                StepDetailValue valueFillToTemp = detailFillToTemp.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                                StepDetailValue valueEndTemperature = detailEndTemperature.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);

                                // if enabled fill to temp or end temp -> special functions only one available
                                if ((valueFillToTemp == null || valueFillToTemp.Value == null) &&
                                        (valueEndTemperature == null || valueEndTemperature.Value == null))
                                {

                                }
                                else
                                {
                                    // Returning here leaves the cell and the model unchanged.
                                    MessageBox.Show("There can be only one special function enabled per step.", "Special Function", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return; // no process select pattern
                                }
                            }

                            // On OK the parameter rows are written first and the function row
                            // itself is marked further below; Cancel leaves every cell as it was.
                            if (frmCooldowParameter.ShowDialog() == DialogResult.OK)
                            {
                                setDetailValue(e.ColumnIndex, MinFillRow, frmCooldowParameter.MinimumLevel);
                                setDetailValue(e.ColumnIndex, FillRow, frmCooldowParameter.MaximumLevel);
                                setDetailValue(e.ColumnIndex, CoolDowTempRow, frmCooldowParameter.Temperature);
                                setDetailValue(e.ColumnIndex, TimeOutRow, frmCooldowParameter.Timeout);

                                dlgResult = DialogResult.OK;
                            }
                        }
                        // fill to temp
                        else if (stepDetailData.SortIndex == 2)
                        {
                            // Fill to temp writes the level to FillRow, the temperature to
                            // FillToTempRow and the timeout to TimeOutRow. FillRow and TimeOutRow
                            // are also written by cooldown, which is why the first-time check
                            // refuses to enable both in one step.
                            FrmFillToTempParameter frmFillToTempParameter = Constants.FormParameter.FormFillToTempParameter;
                            frmFillToTempParameter.reset();

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                // Prefills from the parameter rows this function wrote earlier;
                                // those cells are expected to hold values.
                                frmFillToTempParameter.Level = int.Parse(dgvStep[e.ColumnIndex, FillRow].Value.ToString());
                                frmFillToTempParameter.Temperature = int.Parse(dgvStep[e.ColumnIndex, FillToTempRow].Value.ToString());
                                frmFillToTempParameter.Timeout = dgvStep[e.ColumnIndex, TimeOutRow].Value.ToString();
                            }
                            else // first time
                            {
                                StepDetail detailCoolDown = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 1);
                                StepDetail detailEndTemperature = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 3);

                                StepDetailValue valueCoolDown = detailCoolDown.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                                StepDetailValue valueEndTemperature = detailEndTemperature.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);

                                // if enabled cool down or end temp -> special functions only one available
                                if ((valueCoolDown == null || valueCoolDown.Value == null) &&
                                        (valueEndTemperature == null || valueEndTemperature.Value == null))
                                {

                                }
                                else
                                {
                                    MessageBox.Show("There can be only one special function enabled per step.", "Special Function", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return; // no process select pattern
                                }
                            }

                            if (frmFillToTempParameter.ShowDialog() == DialogResult.OK)
                            {
                                setDetailValue(e.ColumnIndex, FillRow, frmFillToTempParameter.Level);
                                setDetailValue(e.ColumnIndex, FillToTempRow, frmFillToTempParameter.Temperature);
                                setDetailValue(e.ColumnIndex, TimeOutRow, frmFillToTempParameter.Timeout);

                                dlgResult = DialogResult.OK;
                            }
                        }
                        // temperature
                        else if (stepDetailData.SortIndex == 3)
                        {
                            // The same temperature dialog is also used for the end-of-step
                            // temperature; it is retitled here for heating.
                            FrmTemperatureParameter frmTemperatureParameter = Constants.FormParameter.FormTemperatureParameter;
                            frmTemperatureParameter.reset();

                            // change title
                            frmTemperatureParameter.Text = "Heating Temperature Setting";

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                // The heating temperature is read from EndTempRow, row 32.
                                frmTemperatureParameter.Temperature = int.Parse(dgvStep[e.ColumnIndex, EndTempRow].Value.ToString());
                            }
                            else // first time
                            {
                                StepDetail detailCoolDown = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 1);
                                StepDetail detailFillToTemp = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 2);

                                StepDetailValue valueCoolDown = detailCoolDown.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                                StepDetailValue valueFillToTemp = detailFillToTemp.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);

                                // if enabled cool down or fill to temp -> special functions only one available
                                if ((valueCoolDown == null || valueCoolDown.Value == null) &&
                                        (valueFillToTemp == null || valueFillToTemp.Value == null))
                                {

                                }
                                else
                                {
                                    MessageBox.Show("There can be only one special function enabled per step.", "Special Function", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return; // no process select pattern
                                }
                            }

                            if (frmTemperatureParameter.ShowDialog() == DialogResult.OK)
                            {
                                setDetailValue(e.ColumnIndex, EndTempRow, frmTemperatureParameter.Temperature);

                                dlgResult = DialogResult.OK;
                            }
                        }

                        // Marks the special-function cell as enabled (Light image, model Value 1),
                        // creating its StepDetailValue if this step had none.
                        if (dlgResult == DialogResult.OK)
                        {
                            dgvStep[e.ColumnIndex, e.RowIndex] = new DataGridViewImageCell() { Value = FENVOZO.UI.Properties.Resources.Light };
                            StepDetailValue detailValue = stepDetailData.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                            if (detailValue == null)
                            {
                                detailValue = new StepDetailValue() { StepIndex = e.ColumnIndex };
                                stepDetailData.Values.Add(detailValue);
                            }

                            detailValue.Value = 1;
                        }
                    }
                    // else if parent group type is EndOfStep -> level, temperature, time, watchdog
                    else if (stepDetailData.GroupParent.StepGroupType == StepGroupType.EndOfStep)
                    {
                        // level
                        if (stepDetailData.SortIndex == 1)
                        {
                            // End-of-step values are stored in the clicked cell itself rather than
                            // in separate parameter rows.
                            FrmLevelParameter frmLevelParameter = Constants.FormParameter.FormLevelParameter;
                            frmLevelParameter.reset();

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                // A set level is parsed from the cell text to prefill the dialog.
                                frmLevelParameter.Level = int.Parse(dgvStep[e.ColumnIndex, e.RowIndex].Value.ToString());
                            }
                            else // first time
                            {
                                // While the cell is empty, level, temperature and time (SortIndex
                                // 1 to 3) exclude each other within one step; the watchdog
                                // (SortIndex 4) below takes no part in this check.
                                StepDetail detailTemperature = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 2);
                                StepDetail detailTime = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 3);

                                StepDetailValue valueTemperature = detailTemperature.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                                StepDetailValue valueTime = detailTime.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);

                                // if enabled temperature or time -> only one end step value
                                if ((valueTemperature != null && valueTemperature.Value != null) ||
                                        (valueTime != null && valueTime.Value != null))
                                {
                                    MessageBox.Show("Only one end step value per step.", "Special Function", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return; // no process select pattern
                                }
                            }

                            if (frmLevelParameter.ShowDialog() == DialogResult.OK)
                            {
                                // Writes the new level to both the cell and its StepDetailValue;
                                // cancelling the dialog changes nothing.
                                setDetailValue(e.ColumnIndex, e.RowIndex, frmLevelParameter.Level);
                            }
                        }
                        // temperature
                        else if (stepDetailData.SortIndex == 2)
                        {
                            FrmTemperatureParameter frmTemperatureParameter = Constants.FormParameter.FormTemperatureParameter;
                            frmTemperatureParameter.reset();

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                frmTemperatureParameter.Temperature = int.Parse(dgvStep[e.ColumnIndex, e.RowIndex].Value.ToString());
                            }
                            else // first time
                            {
                                StepDetail detailLevel = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 1);
                                StepDetail detailTime = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 3);

                                StepDetailValue valueLevel = detailLevel.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                                StepDetailValue valueTime = detailTime.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);

                                // if enabled level or time -> only one end step value
                                if ((valueLevel != null && valueLevel.Value != null) ||
                                        (valueTime != null && valueTime.Value != null))
                                {
                                    MessageBox.Show("Only one end step value per step.", "Special Function", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return; // no process select pattern
                                }
                            }

                            if (frmTemperatureParameter.ShowDialog() == DialogResult.OK)
                            {
                                setDetailValue(e.ColumnIndex, e.RowIndex, frmTemperatureParameter.Temperature);
                            }
                        }
                        // time
                        else if (stepDetailData.SortIndex == 3)
                        {
                            // Time goes to and from the dialog as a string, while level and
                            // temperature are handled as int.
                            FrmTimeParameter frmTimeParameter = Constants.FormParameter.FormTimeParameter;
                            frmTimeParameter.reset();

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                frmTimeParameter.Time = dgvStep[e.ColumnIndex, e.RowIndex].Value.ToString();
                            }
                            else  // first time
                            {
                                StepDetail detailLevel = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 1);
                                StepDetail detailTemperature = stepDetailData.GroupParent.Details.Single(T => T.SortIndex == 2);

                                StepDetailValue valueLevel = detailLevel.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                                StepDetailValue valueTemperature = detailTemperature.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);

                                // if enabled level or temperature -> only one end step value
                                if ((valueLevel != null && valueLevel.Value != null) ||
                                        (valueTemperature != null && valueTemperature.Value != null))
                                {
                                    MessageBox.Show("Only one end step value per step.", "Special Function", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return; // no process select pattern
                                }
                            }

                            if (frmTimeParameter.ShowDialog() == DialogResult.OK)
                            {
                                setDetailValue(e.ColumnIndex, e.RowIndex, frmTimeParameter.Time);
                            }
                        }
                        // watchdog
                        else if (stepDetailData.SortIndex == 4)
                        {
                            // The watchdog reuses the time dialog and has no exclusion check, so
                            // it can be set alongside any end-of-step value.
                            FrmTimeParameter frmTimeParameter = Constants.FormParameter.FormTimeParameter;
                            frmTimeParameter.reset();

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                frmTimeParameter.Time = dgvStep[e.ColumnIndex, e.RowIndex].Value.ToString();
                            }

                            if (frmTimeParameter.ShowDialog() == DialogResult.OK)
                            {
                                setDetailValue(e.ColumnIndex, e.RowIndex, frmTimeParameter.Time);
                            }
                        }
                    }
                    // else if parent group type is Motor -> motor mode, speed
                    else if (stepDetailData.GroupParent.StepGroupType == StepGroupType.Motor)
                    {
                        // motor mode
                        if (stepDetailData.SortIndex == 1)
                        {
                            // The cell shows the motor-mode name while the model keeps the
                            // MotorModeIndex, so the current selection comes from the
                            // StepDetailValue, parsed as byte, not from the cell text.
                            FrmMotorModeSelection frmMotorModeSelection = Constants.FormParameter.FormMotorModeSelection;

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                StepDetailValue detailValue = stepDetailData.Values.SingleOrDefault(T => T.StepIndex == e.ColumnIndex);
                                if (detailValue != null)
                                {
                                    frmMotorModeSelection.bindData(motorModesDataSource, byte.Parse(detailValue.Value.ToString()));
                                }
                                else
                                {
                                    frmMotorModeSelection.bindData(motorModesDataSource, null);
                                }
                            }
                            else // first time
                            {
                                frmMotorModeSelection.bindData(motorModesDataSource, null);
                            }

                            if (frmMotorModeSelection.ShowDialog() == DialogResult.OK)
                            {
                                // Choosing no mode clears both the stored index and the displayed
                                // name.
                                if (frmMotorModeSelection.SelectedMotorMode != null)
                                {
                                    setDetailValue(e.ColumnIndex, e.RowIndex,
                                                         frmMotorModeSelection.SelectedMotorMode.MotorModeIndex,
                                                             frmMotorModeSelection.SelectedMotorMode.Name);
                                }
                                else
                                {
                                    setDetailValue(e.ColumnIndex, e.RowIndex, null, null);
                                }
                            }
                        }
                        // speed
                        else if (stepDetailData.SortIndex == 2)
                        {
                            // Speed has no exclusion check and is stored as the int returned by
                            // the dialog.
                            FrmSpeedParameter frmSpeedParameter = Constants.FormParameter.FormSpeedParameter;
                            frmSpeedParameter.reset();

                            // if not first time
                            if (dgvStep[e.ColumnIndex, e.RowIndex].Value != null)
                            {
                                frmSpeedParameter.Speed = int.Parse(dgvStep[e.ColumnIndex, e.RowIndex].Value.ToString());
                            }


                            if (frmSpeedParameter.ShowDialog() == DialogResult.OK)
                            {
                                setDetailValue(e.ColumnIndex, e.RowIndex, frmSpeedParameter.Speed);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the clicked cell for every mouse button, header clicks with index -1 included,
        /// so that menu and keyboard actions act on it. A right click on a step or unit cell
        /// selects the row and enables menu items rule by rule; any other click removes the context
        /// menu so it does not open.
        /// </summary>
        private void dgvStep_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            currentRowIndex = e.RowIndex;
            currentColumnIndex = e.ColumnIndex;
            if (e.Button == MouseButtons.Right && e.ColumnIndex > 0 && e.RowIndex > -1)
            {
                StepDetail stepDetailData = dgvStep.Rows[e.RowIndex].Tag as StepDetail;
                StepGroup stepGroupData = dgvStep.Rows[e.RowIndex].Tag as StepGroup;

                // Group rows carry a StepGroup tag and detail rows a StepDetail tag, so the group
                // type is read from whichever tag the row has.
                StepGroupType groupType = (stepDetailData != null) ?
                                            stepDetailData.GroupParent.StepGroupType :
                                                stepGroupData.StepGroupType;

                // select row 
                dgvStep.Rows[e.RowIndex].Selected = true;
                // context menu
                dgvStep.ContextMenuStrip = cmsMenu;

                // default enable
                insertStepToolStripMenuItem.Enabled = true;
                deleteStepToolStripMenuItem.Enabled = true;
                editCellToolStripMenuItem.Enabled = true;
                clearCellToolStripMenuItem.Enabled = true;
                copyStepToolStripMenuItem.Enabled = true;
                pasteStepToolStripMenuItem.Enabled = true;

                // On the unit column only Insert and Paste stay available; inserting there adds a
                // step after the last one.
                if (e.ColumnIndex == dgvStep.Columns.Count - 1)
                {
                    editCellToolStripMenuItem.Enabled = false;
                    clearCellToolStripMenuItem.Enabled = false;
                    deleteStepToolStripMenuItem.Enabled = false;
                    copyStepToolStripMenuItem.Enabled = false;
                }
                
                // Shaded cells (group rows and locked steps) and the Others group cannot be edited
                // or cleared from the menu.
                if (dgvStep[e.ColumnIndex, e.RowIndex].Style.BackColor == Constants.CellColor.ReadOnly ||
                        groupType == StepGroupType.Others)
                {
                    editCellToolStripMenuItem.Enabled = false;
                    clearCellToolStripMenuItem.Enabled = false;
                }

                if (dgvStep[e.ColumnIndex, e.RowIndex].Value == null)
                {
                    clearCellToolStripMenuItem.Enabled = false;
                }

                // For an output that is lit, Edit is disabled and Clear Cell is the menu item that
                // switches it off.
                if (groupType == StepGroupType.Outputs && dgvStep[e.ColumnIndex, e.RowIndex] is DataGridViewImageCell)
                {
                    editCellToolStripMenuItem.Enabled = false;
                }

                // Paste needs a column remembered by copyStep.
                if (columnIndexCopied == -1)
                {
                    pasteStepToolStripMenuItem.Enabled = false;
                }

                // In Unroll cycles a locked step column disables every item; the unit column stays
                // usable even if its index is in the list.
                if (cycleDetailDataSource.GroupParent.CycleType == CycleType.Unroll)
                {
                    if (disabledSteps != null && 
                            disabledSteps.Contains(currentColumnIndex) &&
                                currentColumnIndex != dgvStep.Columns.Count - 1)
                    {
                        insertStepToolStripMenuItem.Enabled = false;
                        deleteStepToolStripMenuItem.Enabled = false;
                        editCellToolStripMenuItem.Enabled = false;
                        clearCellToolStripMenuItem.Enabled = false;
                        copyStepToolStripMenuItem.Enabled = false;
                        pasteStepToolStripMenuItem.Enabled = false;
                    }
                }
            }
            else
            {
                dgvStep.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Keyboard counterpart of the context menu, acting on the grid's current cell: Insert,
        /// Delete, Space (edit), Backspace (clear), Ctrl+C and Ctrl+V. This handler does not check
        /// cell colour or group type itself; each action applies its own guards.
        /// </summary>
        private void dgvStep_KeyUp(object sender, KeyEventArgs e)
        {
            // Key actions use the grid's current cell, which replaces the position recorded by the
            // last mouse-down.
            currentColumnIndex = dgvStep.CurrentCell.ColumnIndex;
            currentRowIndex = dgvStep.CurrentCell.RowIndex;

            // Writes each released key and the Control state to the console.
            Console.WriteLine(e.Control.ToString() + ":" + e.KeyData.ToString());

            // Keys are ignored on locked steps of Unroll cycles, matching the menu rules.
            if (cycleDetailDataSource.GroupParent.CycleType == CycleType.Unroll &&
                    disabledSteps != null && disabledSteps.Contains(currentColumnIndex) &&
                        currentColumnIndex != dgvStep.Columns.Count - 1)
            {
                return;
            }

            if (e.KeyCode == Keys.Insert)
            {
                insertStep();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                deleteStep();
            }
            else if (e.KeyCode == Keys.Space)
            {
                editCell();
            }
            else if (e.KeyCode == Keys.Back)
            {
                clearCell();
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                copyStep();
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                pasteStep();
            }
        }

        /// <summary>
        /// The menu items run the same actions as the keys, on the cell recorded by
        /// dgvStep_CellMouseDown.
        /// </summary>
        private void insertStepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insertStep();
        }

        private void deleteStepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            deleteStep();
        }

        private void editCellToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editCell();
        }

        private void clearCellToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearCell();
        }

        private void copyStepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyStep();
        }

        private void pasteStepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pasteStep();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds the grid: a frozen name column, one column per step with headers 1 to StepCount,
        /// and a unit column. Then, for each StepGroup, it adds a group row followed by one row per
        /// StepDetail, filled from the stored StepDetailValues. For example, StepCount 5 gives
        /// columns 0 to 6, step k in column k and units in column 6. The edit handlers rely on the
        /// motor modes passed here.
        /// </summary>
        public void bindData(List<MotorMode> motorModes)
        {
            this.motorModesDataSource = motorModes;

            // Motor modes are replaced on every call, but once rows exist nothing is rebuilt, so a
            // second call adds no duplicate columns or rows.
            if (dgvStep.RowCount > 0)
                return;

            StepInformation stepInformationDataSource = cycleDetailDataSource.StepInformation;
            DataGridViewColumn dgvNewColumn = null;

            List<DataGridViewColumn> lstDataColumns = new List<DataGridViewColumn>();

            dgvStep.SuspendLayout();
            {
                // create fixed first column
                dgvNewColumn = new DataGridViewColumn();
                // The first header shows the cycle name; refreshHeaderGrid keeps it in step after
                // edits.
                dgvNewColumn.HeaderText = cycleDetailDataSource.CycleName;
                dgvNewColumn.Width = 150;
                // Frozen keeps the setting names in view while the step columns scroll sideways.
                dgvNewColumn.Frozen = true;
                dgvNewColumn.DefaultCellStyle.BackColor = Constants.CellColor.ReadOnly;

                dgvStep.Columns.Add(dgvNewColumn);

                // Create columns for steps
                for (int stepIndex = 0; stepIndex < cycleDetailDataSource.StepCount; stepIndex++)
                {
                    dgvNewColumn = new DataGridViewColumn();
                    // Headers count from 1, matching the column index, which is also the StepIndex
                    // of the step's values.
                    dgvNewColumn.HeaderText = (stepIndex + 1).ToString();
                    dgvNewColumn.Width = 60;
                    dgvNewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvStep.Columns.Add(dgvNewColumn);
                }

                // Create last column for unit
                dgvNewColumn = new DataGridViewColumn();
                // Detail rows fill this column from UnitName.
                dgvNewColumn.HeaderText = "Unit";
                dgvNewColumn.Width = 50;
                dgvStep.Columns.Add(dgvNewColumn);

                // declare known object
                DataGridViewRow dgvNewRow = null;

                // Create rows
                foreach (var stepGroup in stepInformationDataSource.Groups)
                {
                    // group
                    dgvNewRow = createNewRow(true);
                    // Group row: its name in column 0 and the StepGroup as Tag; createNewRow
                    // shades every cell ReadOnly, which blocks editing.
                    dgvNewRow.Cells[0].Value = stepGroup.Name;
                    dgvNewRow.Tag = stepGroup;

                    foreach (var stepDetailProperty in stepGroup.Details)
                    {
                        // detail
                        dgvNewRow = createNewRow(false);
                        dgvNewRow.Cells[0].Value = stepDetailProperty.Name;
                        // Indents detail names under their group name.
                        dgvNewRow.Cells[0].Style.Padding = new Padding() { Left = 10 };

                        // Details without a unit get a shaded, empty unit cell.
                        if (stepDetailProperty.UnitType != UnitType.Undefined)
                        {
                            dgvNewRow.Cells[dgvNewRow.Cells.Count - 1].Value = stepDetailProperty.UnitName;
                        }
                        else
                        {
                            dgvNewRow.Cells[dgvNewRow.Cells.Count - 1].Style.BackColor = Constants.CellColor.ReadOnly;
                        }

                        foreach (StepDetailValue m_value in stepDetailProperty.Values)
                        {
                            // bind value
                            if (m_value.Value != null)
                            {
                                // Outputs and special functions appear as the Light image whenever
                                // a value is stored, whatever that value is; the text cell at the
                                // step's column is swapped for an image cell at the same position.
                                if (stepDetailProperty.GroupParent.StepGroupType == StepGroupType.Outputs ||
                                        stepDetailProperty.GroupParent.StepGroupType == StepGroupType.SpecialFunctions)
                                {
                                    DataGridViewImageCell dgvImageCell = new DataGridViewImageCell();
                                    dgvImageCell.Value = FENVOZO.UI.Properties.Resources.Light;

                                    // StepIndex is used directly as the cell index because step k
                                    // lives in column k.
                                    dgvNewRow.Cells.RemoveAt(m_value.StepIndex);
                                    dgvNewRow.Cells.Insert(m_value.StepIndex, dgvImageCell);
                                }
                                else if (stepDetailProperty.GroupParent.StepGroupType == StepGroupType.Motor
                                            && stepDetailProperty.SortIndex == 1) // special for motor mode
                                {
                                    // Motor-mode values store an index; the name of the matching
                                    // mode is displayed.
                                    MotorMode motorMode = motorModesDataSource.SingleOrDefault(
                                                                    T => T.MotorModeIndex == int.Parse(m_value.Value.ToString()));
                                    dgvNewRow.Cells[m_value.StepIndex].Value = motorMode.Name;
                                }
                                else
                                {
                                    // is temp or percent
                                    dgvNewRow.Cells[m_value.StepIndex].Value = m_value.Value;
                                }
                            }
                        }

                        // setDetailValue, clearCell and the edit handlers reach the model through
                        // this Tag, so each detail row needs its StepDetail here.
                        dgvNewRow.Tag = stepDetailProperty;
                    }
                }
                // Adds all rows collected in lstDataRows, group rows included, in creation order.
                dgvStep.Rows.AddRange(lstDataRows.ToArray());
            }
            dgvStep.ResumeLayout();
        }

        /// <summary>
        /// Creates a row with one empty text cell per current column and records it in lstDataRows;
        /// isGroup shades every cell and bolds the name. The columns must exist before this is
        /// called, because the cell count comes from dgvStep.Columns.Count.
        /// </summary>
        private DataGridViewRow createNewRow(bool isGroup)
        {
            DataGridViewRow dgvRow = new DataGridViewRow();
            for (int i = 0; i < dgvStep.Columns.Count; i++)
            {
                dgvRow.Cells.Add(new DataGridViewTextBoxCell());
                dgvRow.Cells[i].Value = null;

                // group color
                if (isGroup)
                {
                    dgvRow.Cells[i].Style.BackColor = Constants.CellColor.ReadOnly;
                }
            }

            // group color
            if (isGroup)
            {
                dgvRow.Cells[0].Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f, System.Drawing.FontStyle.Bold);
            }
            else
            {
                dgvRow.Cells[0].Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f);
            }

            // Unit text uses the regular font, on group rows too.
            dgvRow.Cells[dgvRow.Cells.Count - 1].Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8f);

            lstDataRows.Add(dgvRow);

            return dgvRow;
        }

        /// <summary>
        /// Writes one value to both the grid cell and its StepDetailValue, adding a StepDetailValue
        /// for the column when none exists. The row at rowIndex must be a detail row, since its Tag
        /// is cast to StepDetail. A cleared value stays in the list with a null Value.
        /// </summary>
        private void setDetailValue(int columnIndex, int rowIndex, Object value)
        {
            StepDetail detailData = dgvStep.Rows[rowIndex].Tag as StepDetail;

            StepDetailValue stepDetailValue = detailData.Values.SingleOrDefault(T => T.StepIndex == columnIndex);
            if (stepDetailValue == null)
            {
                stepDetailValue = new StepDetailValue() { StepIndex = columnIndex };
                detailData.Values.Add(stepDetailValue);
            }

            // fill to temp with null value
            if (value == null && dgvStep[columnIndex, rowIndex] is DataGridViewImageCell)
            {
                // Clearing a Light image cell swaps it back to an empty text cell so that the
                // marker disappears.
                dgvStep[columnIndex, rowIndex] = new DataGridViewTextBoxCell() { Value = null };
            }
            else
            {
                dgvStep[columnIndex, rowIndex].Value = value;
            }

            // The model gets the same object shown in the cell, for example the int from a dialog
            // or the time string.
            stepDetailValue.Value = value;
        }

        /// <summary>
        /// Variant for values whose display differs from what is stored, as with motor modes: the
        /// model gets value (the mode index) and the cell gets displayText (the mode name).
        /// </summary>
        private void setDetailValue(int columnIndex, int rowIndex, Object value, string displayText)
        {
            StepDetail detailData = dgvStep.Rows[rowIndex].Tag as StepDetail;

            StepDetailValue stepDetailValue = detailData.Values.SingleOrDefault(T => T.StepIndex == columnIndex);
            if (stepDetailValue == null)
            {
                stepDetailValue = new StepDetailValue() { StepIndex = columnIndex };
                detailData.Values.Add(stepDetailValue);
            }

            stepDetailValue.Value = value;
            dgvStep[columnIndex, rowIndex].Value = displayText;
        }

        /// <summary>
        /// Sets each step column header to its column index, so after an insert at column 3 the
        /// headers read 1, 2, 3, 4 and on; also copies the cycle name into the tree node and the
        /// first header.
        /// </summary>
        private void refreshHeaderGrid()
        {
            for (int i = 1; i < dgvStep.Columns.Count - 1; i++)
            {
                dgvStep.Columns[i].HeaderText = dgvStep.Columns[i].Index.ToString();
            }

            // cycle name
            cycleDetailNode.Text = cycleDetailDataSource.CycleName;
            dgvStep.Columns[0].HeaderText = cycleDetailDataSource.CycleName;
        }

        /// <summary>
        /// Totals StepCount over all cycle details of all groups and returns true once the total
        /// has reached MAX_STEP. When the total is at most MAX_STEP, the remainder is stored in
        /// AvailableStep: a total of 340 stores 10 and returns false, and 350 stores 0 and returns
        /// true. insertStep and pasteStep call it before raising StepCount; deleteStep calls it
        /// after lowering it.
        /// </summary>
        private bool isMaxAvailableStepAndRecalculate()
        {
            ConfigInformation configInformation = dataInformation.ConfigurationInformation;

            short m_totalStep = 0;

            dataInformation.CycleInformation.Groups.ForEach((CYCLE_GROUP) =>
            {
                CYCLE_GROUP.Details.ForEach((CYCLE_DETAIL) =>
                {
                    m_totalStep += Convert.ToInt16(CYCLE_DETAIL.StepCount);
                });
            });

            // Only a non-negative remainder is stored; when the total is over the limit,
            // AvailableStep keeps its previous value.
            if (MAX_STEP >= m_totalStep)
            {
                configInformation.AvailableStep = Convert.ToInt16(MAX_STEP - m_totalStep);
            }

            return (m_totalStep >= MAX_STEP);
        }

        #endregion

        #region public method

        /// <summary>
        /// Gives the host direct access to the grid.
        /// </summary>
        public KryptonDataGridView DataGridView
        {
            get { return dgvStep; }
        }

        /// <summary>
        /// Stores the locked steps and, for Unroll cycles, shades their columns ReadOnly in every
        /// row, so the double-click handler skips them. Indexes past the step columns are skipped:
        /// with 5 steps (unit column 6), the list {2, 4, 6} shades columns 2 and 4. Passing null
        /// resets colours through resetCellColor. For other cycle types the list is stored and no
        /// colours change.
        /// </summary>
        public void setDisableStep(List<Int32> disabledSteps)
        {
            this.disabledSteps = disabledSteps;
            if (cycleDetailDataSource.GroupParent.CycleType == CycleType.Unroll)
            {
                if (disabledSteps != null)
                {
                    foreach (DataGridViewRow rowData in dgvStep.Rows)
                    {
                        // Walks from the smallest to the largest listed index and shades only the
                        // indexes that are in the list.
                        for (int index = disabledSteps.Min(); index <= disabledSteps.Max(); index++)
                        {
                            if (disabledSteps.Contains(index) && 
                                    dgvStep.ColumnCount - 1 >= index &&
                                        index != dgvStep.Columns.Count - 1)
                            {
                                rowData.Cells[index].Style.BackColor = Constants.CellColor.ReadOnly;
                            }
                        }
                    }
                }
                else
                {
                    resetCellColor();
                }
            }
        }

        /// <summary>
        /// For Unroll cycles, sets the step cells of detail rows back to white, from column 1 up to
        /// the step count but never past column 6; group rows keep their shade. With 10 steps
        /// columns 1 to 6 are reset; with 3 steps, columns 1 to 3.
        /// </summary>
        private void resetCellColor()
        {
            if (cycleDetailDataSource.GroupParent.CycleType == CycleType.Unroll)
            {
                int maxStep = dgvStep.Columns.Count - 2;
                if (maxStep > 6)
                    maxStep = 6;

                foreach (DataGridViewRow rowData in dgvStep.Rows)
                {
                    StepDetail detailData = rowData.Tag as StepDetail;
                    if (detailData != null)
                    {
                        for (int index = 1; index <= maxStep; index++)
                        {
                            rowData.Cells[index].Style.BackColor = System.Drawing.Color.White;
                        }
                    }
                }
            }
        }

        #endregion

        #region shortcut key - context menu

        /// <summary>
        /// Inserts an empty step at the current column, moving that step and every later one right;
        /// on the unit column the step is added at the end. A warning refuses the insert when the
        /// step limit has been reached.
        /// </summary>
        private void insertStep()
        {
            if (currentColumnIndex > 0)
            {
                if (isMaxAvailableStepAndRecalculate() == false)
                {
                    // source index
                    int sourceColumnIndex = (currentColumnIndex == dgvStep.Columns.Count - 1) ? currentColumnIndex - 1 : currentColumnIndex + 1;

                    // create column
                    DataGridViewColumn m_dgvNewColumn = new DataGridViewTextBoxColumn();

                    m_dgvNewColumn.HeaderText = currentColumnIndex.ToString();
                    m_dgvNewColumn.Width = 60;
                    m_dgvNewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    
                    dgvStep.Columns.Insert(currentColumnIndex, m_dgvNewColumn);

                    // clone color from prev
                    for (byte rowIndex = 0; rowIndex < dgvStep.Rows.Count; rowIndex++)
                    {
                        // After the insert, the clicked step sits one column further right, so
                        // sourceColumnIndex takes its colours from there; on the unit column they
                        // come from the previous column, the last step. Example: with steps in
                        // columns 1 to 5, inserting at 3 copies from column 4 (the old step 3),
                        // and inserting at the unit column 6 copies from column 5.
                        dgvStep[m_dgvNewColumn.Index, rowIndex].Style.BackColor = dgvStep[sourceColumnIndex, rowIndex].Style.BackColor;
                    }

                    // next current column <<
                    currentColumnIndex = currentColumnIndex + 1;
                    // Keeps the copied index on the same step after the shift; currentColumnIndex
                    // is moved just above for the same reason.
                    if (columnIndexCopied >= m_dgvNewColumn.Index)
                        columnIndexCopied = columnIndexCopied + 1;

                    // The new step gets no StepDetailValues, so all its cells start empty.
                    cycleDetailDataSource.StepCount = cycleDetailDataSource.StepCount + 1;

                    // clone data
                    foreach (StepGroup m_stepGroup in cycleDetailDataSource.StepInformation.Groups)
                    {
                        // Every value at the new column or later moves one index up, mirroring the
                        // grid shift; ToList fixes the set of values before their StepIndex
                        // changes.
                        foreach (StepDetail stepDetail in m_stepGroup.Details)
                        {
                            // shift following steps index + 1
                            stepDetail.Values.Where(T => T.StepIndex >= m_dgvNewColumn.Index)
                                                .ToList().ForEach(T => T.StepIndex++);
                        }
                    }
                    
                    // refresh header column
                    refreshHeaderGrid();

                    // Raised only after the model and the headers agree.
                    if (StepCountChanged != null)
                        StepCountChanged.Invoke(this, new EventArgs());
                }
                else
                {
                    // Nothing has been changed when this warning appears.
                    MessageBox.Show("Can not create new step, because it exceed limit of avilable step.",
                                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Removes the current step column and its values from every detail and moves later values
        /// one index down; the name and unit columns are never removed.
        /// </summary>
        private void deleteStep()
        {
            if (currentColumnIndex > 0 && currentColumnIndex < dgvStep.Columns.Count - 1)
            {
                // remove column
                dgvStep.Columns.RemoveAt(currentColumnIndex);

                cycleDetailDataSource.StepCount = cycleDetailDataSource.StepCount - 1;

                // remove data
                foreach (StepGroup stepGroup in cycleDetailDataSource.StepInformation.Groups)
                {
                    foreach (StepDetail m_stepDetail in stepGroup.Details)
                    {
                        // ToList takes a copy first so the Values list is not changed while it is
                        // being enumerated.
                        m_stepDetail.Values.Where(T => T.StepIndex == currentColumnIndex)
                                                .ToList().ForEach(T => m_stepDetail.Values.Remove(T));
                        // Example: deleting column 2 removes values with StepIndex 2 and turns
                        // indexes 3, 4 and 5 into 2, 3 and 4.
                        m_stepDetail.Values.Where(T => T.StepIndex > currentColumnIndex)
                                                .ToList().ForEach(T => T.StepIndex--);
                    }
                }

                // copied step deleted or moved <<
                if (columnIndexCopied >= currentColumnIndex)
                    columnIndexCopied = (columnIndexCopied == currentColumnIndex) ? -1 : columnIndexCopied - 1;

                // next current column <<
                currentColumnIndex = currentColumnIndex + 1;

                // refresh header column
                refreshHeaderGrid();

                // Recomputes AvailableStep now that StepCount has dropped; the return value is not
                // needed here.
                isMaxAvailableStepAndRecalculate();
                if (StepCountChanged != null)
                    StepCountChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Remembers only the column index and copies no values, so pasteStep reads whatever that
        /// column holds at paste time. A click on the name or unit column resets the copy to -1.
        /// </summary>
        private void copyStep()
        {
            if (currentColumnIndex > 0 && currentColumnIndex < dgvStep.Columns.Count - 1)
            {
                columnIndexCopied = currentColumnIndex;
            }
            else
            {
                columnIndexCopied = -1;
            }
        }

        /// <summary>
        /// Inserts a new step at the current column holding copies of the remembered step's values
        /// and cells, shifting later steps right, under the same step limit as insertStep.
        /// </summary>
        private void pasteStep()
        {
            if (columnIndexCopied > 0 && currentColumnIndex > 0)
            {
                if (isMaxAvailableStepAndRecalculate() == false)
                {
                    // create column
                    DataGridViewTextBoxColumn m_dgvNewColumn = new DataGridViewTextBoxColumn();

                    m_dgvNewColumn.HeaderText = currentColumnIndex.ToString();
                    m_dgvNewColumn.Width = 60;
                    m_dgvNewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    dgvStep.Columns.Insert(currentColumnIndex, m_dgvNewColumn);

                    cycleDetailDataSource.StepCount = cycleDetailDataSource.StepCount + 1;

                    // clone data
                    foreach (StepGroup m_stepGroup in cycleDetailDataSource.StepInformation.Groups)
                    {
                        foreach (StepDetail stepDetailProperty in m_stepGroup.Details)
                        {
                            // create clone and cloned lower index + 1
                            List<StepDetailValue> lstCloneValue = stepDetailProperty.Values.Where(T => T.StepIndex == columnIndexCopied)
                                                                        .Select(T => T.cloneObject()).ToList();
                            // The clones are taken before this shift, from the copied step's index
                            // as it was before anything moved.
                            stepDetailProperty.Values.Where(T => T.StepIndex >= m_dgvNewColumn.Index)
                                                                .ToList().ForEach(T => T.StepIndex++);

                            // add value
                            if (lstCloneValue != null && lstCloneValue.Count > 0)
                            {
                                // The clones get the new column's index; the shift has already
                                // moved the values at that index up, so the else branch adds each
                                // clone.
                                lstCloneValue.ForEach(T => T.StepIndex = m_dgvNewColumn.Index);
                                foreach (var m_value in lstCloneValue)
                                {
                                    var existedValue = stepDetailProperty.Values.SingleOrDefault(T => T.StepIndex == m_value.StepIndex);
                                    if (existedValue != null)
                                    {
                                        existedValue.Value = m_value.Value;
                                    }
                                    else
                                    {
                                        stepDetailProperty.Values.Add(m_value);
                                    }
                                }
                            }
                        }
                    }

                    // next current column <<
                    if (columnIndexCopied >= m_dgvNewColumn.Index)
                    {
                        // When the copied step sat at or after the insertion point it has moved
                        // one column right, so the index is corrected before its cells are read.
                        // Example: copying column 2 and pasting at 2 puts the new column at 2 and
                        // reads the original from column 3.
                        columnIndexCopied = columnIndexCopied + 1;
                        currentColumnIndex = currentColumnIndex + 1;
                    }

                    // clone cells from copied column
                    for (byte rowIndex = 0; rowIndex < dgvStep.Rows.Count; rowIndex++)
                    {
                        DataGridViewCell dgvCell = null;
                        // Each cell is rebuilt with the copied cell's type, so output and
                        // special-function images stay images.
                        if (dgvStep[columnIndexCopied, rowIndex] is DataGridViewImageCell)
                        {
                            dgvCell = new DataGridViewImageCell();
                            dgvCell.Value = dgvStep[columnIndexCopied, rowIndex].Value;
                        }
                        else
                        {
                            dgvCell = new DataGridViewTextBoxCell();
                            dgvCell.Value = dgvStep[columnIndexCopied, rowIndex].Value;
                        }

                        // Copying the back colour carries the shading of group rows and unit cells
                        // into the new column.
                        dgvCell.Style.BackColor = dgvStep[columnIndexCopied, rowIndex].Style.BackColor;

                        dgvStep[m_dgvNewColumn.Index, rowIndex] = dgvCell;
                    }

                    // refresh header column
                    refreshHeaderGrid();

                    // Raised after the cells and headers are in place.
                    if (StepCountChanged != null)
                        StepCountChanged.Invoke(this, new EventArgs());
                }
                else
                {
                    // Nothing has been changed when this warning appears.
                    MessageBox.Show("Can not paste cycle, because it exceed limit of avilable step.",
                                                "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Runs the double-click handler for the current cell, so its guards for name, unit and
        /// shaded cells apply to Edit as well.
        /// </summary>
        private void editCell()
        {
            dgvStep_CellDoubleClick(null, new DataGridViewCellEventArgs(currentColumnIndex, currentRowIndex));
        }

        /// <summary>
        /// Clears the current step cell in both grid and model and, for special functions, also the
        /// parameter cells that function writes. Group rows, the Others group, the name column and
        /// the unit column are left untouched.
        /// </summary>
        private void clearCell()
        {
            StepDetail stepDetailData = dgvStep.Rows[currentRowIndex].Tag as StepDetail;

            // bypass group rows, settings, name and unit columns
            if (stepDetailData == null || stepDetailData.GroupParent.StepGroupType == StepGroupType.Others ||
                    currentColumnIndex < 1 || currentColumnIndex == dgvStep.Columns.Count - 1)
            {
                return;
            }

            setDetailValue(currentColumnIndex, currentRowIndex, null);

            // reset fill to temp, etc
            if (stepDetailData.GroupParent.StepGroupType == StepGroupType.SpecialFunctions)
            {
                // cool down
                if (stepDetailData.SortIndex == 1)
                {
                    // Cooldown wrote these four rows when it was set, so all four are cleared.
                    setDetailValue(currentColumnIndex, MinFillRow, null);
                    setDetailValue(currentColumnIndex, FillRow, null);
                    setDetailValue(currentColumnIndex, CoolDowTempRow, null);
                    setDetailValue(currentColumnIndex, TimeOutRow, null);
                }
                // fill to temp
                else if (stepDetailData.SortIndex == 2)
                {
                    // Fill to temp wrote the level, temperature and timeout rows.
                    setDetailValue(currentColumnIndex, FillRow, null);
                    setDetailValue(currentColumnIndex, FillToTempRow, null);
                    setDetailValue(currentColumnIndex, TimeOutRow, null);
                }
                // temperature
                else if (stepDetailData.SortIndex == 3)
                {
                    // FillToTempRow equals EndTempRow (row 32), the row where the heating
                    // temperature is stored.
                    setDetailValue(currentColumnIndex, FillToTempRow, null);
                }
            }
        }

        #endregion

        #region designer

        /// <summary>
        /// Disposes the designer components, such as the context menu, when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a read-only, full-row-select grid with no row headers, no user row adding,
        /// deleting or resizing, and clipboard copy disabled, so values change only through this
        /// control's handlers. It also attaches the context menu with its shortcut labels and wires
        /// the double-click, mouse-down and key-up handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvStep = new KryptonDataGridView();
            this.cmsMenu = new ContextMenuStrip(this.components);
            this.insertStepToolStripMenuItem = new ToolStripMenuItem();
            this.deleteStepToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.editCellToolStripMenuItem = new ToolStripMenuItem();
            this.clearCellToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.copyStepToolStripMenuItem = new ToolStripMenuItem();
            this.pasteStepToolStripMenuItem = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).BeginInit();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvStep
            // 
            this.dgvStep.AllowUserToAddRows = false;
            this.dgvStep.AllowUserToDeleteRows = false;
            this.dgvStep.AllowUserToResizeColumns = false;
            this.dgvStep.AllowUserToResizeRows = false;
            this.dgvStep.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dgvStep.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStep.ContextMenuStrip = this.cmsMenu;
            this.dgvStep.Dock = DockStyle.Fill;
            this.dgvStep.Location = new System.Drawing.Point(0, 0);
            this.dgvStep.MultiSelect = false;
            this.dgvStep.Name = "dgvStep";
            this.dgvStep.ReadOnly = true;
            this.dgvStep.RowHeadersVisible = false;
            this.dgvStep.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvStep.Size = new System.Drawing.Size(379, 407);
            this.dgvStep.TabIndex = 1;
            this.dgvStep.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvStep_CellDoubleClick);
            this.dgvStep.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvStep_CellMouseDown);
            this.dgvStep.KeyUp += new KeyEventHandler(this.dgvStep_KeyUp);
            // 
            // cmsMenu
            // 
            this.cmsMenu.Font = new System.Drawing.Font("Segoe UI", 9f);
            this.cmsMenu.Items.AddRange(new ToolStripItem[] {
                this.insertStepToolStripMenuItem,
                this.deleteStepToolStripMenuItem,
                this.toolStripMenuItem1,
                this.editCellToolStripMenuItem,
                this.clearCellToolStripMenuItem,
                this.toolStripMenuItem2,
                this.copyStepToolStripMenuItem,
                this.pasteStepToolStripMenuItem});
            this.cmsMenu.Name = "cmsMenu";
            this.cmsMenu.Size = new System.Drawing.Size(187, 170);
            // 
            // insertStepToolStripMenuItem
            // 
            this.insertStepToolStripMenuItem.Name = "insertStepToolStripMenuItem";
            this.insertStepToolStripMenuItem.ShortcutKeys = Keys.Insert;
            this.insertStepToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.insertStepToolStripMenuItem.Text = "Insert Step";
            this.insertStepToolStripMenuItem.Click += new EventHandler(this.insertStepToolStripMenuItem_Click);
            // 
            // deleteStepToolStripMenuItem
            // 
            this.deleteStepToolStripMenuItem.Name = "deleteStepToolStripMenuItem";
            this.deleteStepToolStripMenuItem.ShortcutKeys = Keys.Delete;
            this.deleteStepToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.deleteStepToolStripMenuItem.Text = "Delete Step";
            this.deleteStepToolStripMenuItem.Click += new EventHandler(this.deleteStepToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(183, 6);
            // 
            // editCellToolStripMenuItem
            // 
            this.editCellToolStripMenuItem.Name = "editCellToolStripMenuItem";
            this.editCellToolStripMenuItem.ShortcutKeyDisplayString = "Spacebar";
            this.editCellToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.editCellToolStripMenuItem.Text = "Edit Cell";
            this.editCellToolStripMenuItem.Click += new EventHandler(this.editCellToolStripMenuItem_Click);
            // 
            // clearCellToolStripMenuItem
            // 
            this.clearCellToolStripMenuItem.Name = "clearCellToolStripMenuItem";
            this.clearCellToolStripMenuItem.ShortcutKeyDisplayString = "Backspace";
            this.clearCellToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.clearCellToolStripMenuItem.Text = "Clear Cell";
            this.clearCellToolStripMenuItem.Click += new EventHandler(this.clearCellToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(183, 6);
            // 
            // copyStepToolStripMenuItem
            // 
            this.copyStepToolStripMenuItem.Name = "copyStepToolStripMenuItem";
            this.copyStepToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            this.copyStepToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.copyStepToolStripMenuItem.Text = "Copy Step";
            this.copyStepToolStripMenuItem.Click += new EventHandler(this.copyStepToolStripMenuItem_Click);
            // 
            // pasteStepToolStripMenuItem
            // 
            this.pasteStepToolStripMenuItem.Name = "pasteStepToolStripMenuItem";
            this.pasteStepToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.V;
            this.pasteStepToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.pasteStepToolStripMenuItem.Text = "Paste Step";
            this.pasteStepToolStripMenuItem.Click += new EventHandler(this.pasteStepToolStripMenuItem_Click);
            // 
            // UCCycleStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvStep);
            this.Name = "UCCycleStep";
            this.Size = new System.Drawing.Size(379, 407);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStep)).EndInit();
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
