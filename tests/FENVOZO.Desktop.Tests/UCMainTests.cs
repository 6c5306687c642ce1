/*
 * Drives one document editor, UCMain, the way a user would. The helpers raise protected event
 * methods on trees and grids through reflection, and click context menu items found by their
 * private field names. Dialogs are answered by Gui.Answer, which must be queued before the action
 * that opens the dialog. Each test checks both the text shown and the DataInformation behind it,
 * reached through editor.Tag or node tags. Step grid cells are addressed by number: column 0 holds
 * names and column n holds step n. Rows seen here are 1 for the first output, 22 to 24 for special
 * functions, 26 to 29 for end of step (level, temperature, time, the fourth value), 31 and 32 for
 * others, and 34 and 35 for motor mode and speed.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using FENVOZO.Business;
using FENVOZO.DataModel;
using FENVOZO.UI;
using Xunit;
using CycleDetail = FENVOZO.DataModel.CycleInformation.CycleDetail;

namespace FENVOZO.Desktop.Tests
{
    /// <summary>
    /// The editor of one document, driven through its trees, menus, step grid and dialogs.
    /// </summary>
    public class UCMainTests
    {
        #region helpers
        /// <summary>
        /// The right button is the default, used before a context menu item is clicked. Tests pass
        /// Left where the clicked cycle's step grid must show.
        /// </summary>
        private static void click(TreeView tree, TreeNode node, MouseButtons button = MouseButtons.Right)
        {
            Gui.Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(node, button, 1, 0, 0));
        }

        /// <summary>
        /// item is a private field name. The item is clicked directly, without opening its menu.
        /// </summary>
        private static void menu(object owner, string item)
        {
            Gui.Field<ToolStripMenuItem>(owner, item).PerformClick();
        }

        /// <summary>
        /// The editor is driven through KeyUp, which is where Insert, Ctrl+V, Delete and Backspace
        /// are raised here.
        /// </summary>
        private static void key(Control control, Keys keys)
        {
            Gui.Raise(control, "OnKeyUp", new KeyEventArgs(keys));
        }

        /// <summary>
        /// The new cycle is taken to be the last child of its group node.
        /// </summary>
        private static TreeNode newCycle(UCMain editor, int group)
        {
            TreeView cycles = Gui.Field<TreeView>(editor, "trvCycle");
            click(cycles, cycles.Nodes[group]);
            menu(editor, "newCycleToolStripMenuItem");
            return cycles.Nodes[group].Nodes.Cast<TreeNode>().Last();
        }

        /// <summary>
        /// The step editor is the first control in the hdgStep panel, and it is replaced whenever
        /// another cycle shows.
        /// </summary>
        private static UCCycleStep stepGrid(UCMain editor)
        {
            return (UCCycleStep)Gui.Field<KryptonHeaderGroup>(editor, "hdgStep").Panel.Controls[0];
        }

        private static void doubleClick(UCCycleStep step, int column, int row)
        {
            Gui.Raise(step.DataGridView, "OnCellDoubleClick", new DataGridViewCellEventArgs(column, row));
        }

        /// <summary>
        /// A right mouse down on the cell comes first, so the menu item acts on that cell.
        /// </summary>
        private static void cellMenu(UCCycleStep step, int column, int row, string item)
        {
            Gui.Raise(step.DataGridView, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            menu(step, item);
        }

        /// <summary>
        /// DragEventArgs carries screen coordinates, so a point 2 pixels inside the target node is
        /// converted with PointToScreen. The dragged data is the cycle's TreeNode.
        /// </summary>
        private static void drag(UCMain editor, TreeNode cycle, TreeNode program)
        {
            TreeView programs = Gui.Field<TreeView>(editor, "trvProgram");
            System.Drawing.Point point = programs.PointToScreen(new System.Drawing.Point(program.Bounds.X + 2, program.Bounds.Y + 2));
            Gui.Raise(programs, "OnDragDrop", new DragEventArgs(new DataObject(cycle), 0, point.X, point.Y, DragDropEffects.All, DragDropEffects.Move));
        }

        private static string[] texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(T => T.Text).ToArray();
        }

        /// <summary>
        /// Returns null when the step has no value. SingleOrDefault throws if a step holds two
        /// values.
        /// </summary>
        private static object value(CycleDetail cycle, StepInformation.StepGroupType group, int detail, int step)
        {
            StepInformation.StepDetailValue m_value = cycle.StepInformation.Groups.Single(T => T.StepGroupType == group).Details[detail].Values.SingleOrDefault(T => T.StepIndex == step);
            return m_value == null ? null : m_value.Value;
        }
        #endregion

        [Fact]
        public void CycleTreeCreatesCopiesRenumbersAndDeletesCycles()
        {
            Gui.Run(() =>
            {
                UCMain editor = Gui.Editor();
                TreeView cycles = Gui.Field<TreeView>(editor, "trvCycle");
                // A new document shows the five cycle groups, with no cycles under them.
                Assert.Equal(new[] { "Prewash", "Wash", "Spin", "Rinse", "Unroll" }, texts(cycles.Nodes));

                TreeNode first = newCycle(editor, 0);
                // The first cycle of a group is numbered 1 and starts with one step.
                Assert.Equal("Prewash 1 (1 steps)", first.Text);
                DataGridView grid = stepGrid(editor).DataGridView;
                // The columns are the name, one column per step and Unit, so a cycle with n steps
                // has n + 2 columns.
                Assert.Equal(new[] { "Prewash 1 (1 steps)", "1", "Unit" }, grid.Columns.Cast<DataGridViewColumn>().Select(T => T.HeaderText).ToArray());
                // 36 rows, including one header row per step group. A header row's Tag is the
                // StepGroup.
                Assert.Equal(36, grid.RowCount);
                Assert.Equal(new object[] { "Outputs", "Special Functions", "End of step", "Others", "Motor" },
                             grid.Rows.Cast<DataGridViewRow>().Where(T => T.Tag is StepInformation.StepGroup).Select(T => T.Cells[0].Value).ToArray());

                TreeNode second = newCycle(editor, 0);
                Assert.Equal("Prewash 2 (1 steps)", second.Text);
                Gui.Messages.Clear();
                // Two answers are queued. Number 1 is refused because Prewash 1 holds it, the
                // dialog shows again, and it takes 5.
                Gui.Answer(Constants.FormParameter.FormRenumberParameter, T => T.Number = 1);
                Gui.Answer(Constants.FormParameter.FormRenumberParameter, T => T.Number = 5);
                click(cycles, second);
                menu(editor, "renumberCycleToolStripMenuItem");
                Assert.Equal(new[] { "This number is already used." }, Gui.Messages);
                Assert.Equal("Prewash 5 (1 steps)", second.Text);

                // The left click shows this cycle's grid. The double-click on row 26 then sets its
                // level to 35.
                click(cycles, second, MouseButtons.Left);
                Gui.Answer(Constants.FormParameter.FormLevelParameter, T => T.Level = 35);
                doubleClick(stepGrid(editor), 1, 26);
                click(cycles, second);
                menu(editor, "copyCycleToolStripMenuItem");
                // Pasting on the Rinse group node gives Rinse 1: the number restarts in the target
                // group, and the copy gets its own step information object.
                click(cycles, cycles.Nodes[3]);
                menu(editor, "pasteCycleToolStripMenuItem");
                Assert.Equal(new[] { "Rinse 1 (1 steps)" }, texts(cycles.Nodes[3].Nodes));
                CycleDetail pasted = (CycleDetail)cycles.Nodes[3].Nodes[0].Tag;
                Assert.Equal(CycleInformation.CycleType.Rinse, pasted.GroupParent.CycleType);
                Assert.NotSame(((CycleDetail)second.Tag).StepInformation, pasted.StepInformation);

                // the pasted cycle's end of step is checked against its own values, not the copied-from cycle's
                UCCycleStep pastedStep = stepGrid(editor);
                // With the copied level cleared, a time is accepted in the pasted cycle without a
                // message, while the original keeps its level of 35.
                cellMenu(pastedStep, 1, 26, "clearCellToolStripMenuItem");
                Gui.Messages.Clear();
                Gui.Answer(Constants.FormParameter.FormTimeParameter, T => T.Time = "1:00");
                doubleClick(pastedStep, 1, 28);
                Assert.Empty(Gui.Messages);
                Assert.Equal("1:00", value(pasted, StepInformation.StepGroupType.EndOfStep, 2, 1));
                Assert.Equal(35, value((CycleDetail)second.Tag, StepInformation.StepGroupType.EndOfStep, 0, 1));

                // a deleted cycle leaves the programs and the validation; the document saves and opens again
                TreeView programs = Gui.Field<TreeView>(editor, "trvProgram");
                // Insert on the program tree adds Program 1. Both cycles are then dropped into it.
                key(programs, Keys.Insert);
                drag(editor, first, programs.Nodes[0]);
                drag(editor, second, programs.Nodes[0]);
                click(cycles, first);
                // Deleting Prewash 1 also removes it from the program, both in the tree and in its
                // CycleDetails.
                menu(editor, "deleteCycleToolStripMenuItem");
                Assert.Equal(new[] { "Prewash 5 (1 steps)" }, texts(cycles.Nodes[0].Nodes));
                Assert.Equal(new[] { 5 }, ((DataInformation)editor.Tag).CycleInformation.Groups[0].Details.Select(T => T.CycleIndex).ToArray());
                Assert.Equal(new[] { "Prewash 5" }, texts(programs.Nodes[0].Nodes));
                Assert.Equal(new[] { "Prewash 5" }, ((ProgramInformation)programs.Nodes[0].Tag).CycleDetails.Select(T => T.Name).ToArray());

                string file = Documents.TempFile();
                Gui.FileNames.Enqueue(file);
                // No file name is set yet, so saveData asks through the file dialog, which takes
                // the queued name. If the save fails, the log text becomes the assertion's
                // message.
                Assert.True(editor.saveData(false), Gui.Field<TextBox>(editor, "txtLog").Text);
                // Opening the saved file in a second editor shows the program with only Prewash 5.
                Assert.Equal(new[] { "Prewash 5" }, texts(Gui.Field<TreeView>(Gui.Editor(file), "trvProgram").Nodes[0].Nodes));

                // a pasted cycle that passes the step limit leaves no room for a new cycle
                DataManagement dataManagement = new DataManagement();
                DataInformation large = dataManagement.getDataInformation();
                // Wash 1 has 200 steps. Pasting a copy into Spin brings the document to 400 steps.
                Documents.AddCycle(dataManagement, large, CycleInformation.CycleType.Wash, 1, 200);
                string largeFile = Documents.TempFile();
                dataManagement.saveDataInformation(largeFile, large);
                UCMain full = Gui.Editor(largeFile);
                TreeView fullCycles = Gui.Field<TreeView>(full, "trvCycle");
                click(fullCycles, fullCycles.Nodes[1].Nodes[0]);
                menu(full, "copyCycleToolStripMenuItem");
                click(fullCycles, fullCycles.Nodes[2]);
                menu(full, "pasteCycleToolStripMenuItem");
                Gui.Messages.Clear();
                click(fullCycles, fullCycles.Nodes[3]);
                menu(full, "newCycleToolStripMenuItem");
                // New Cycle is refused with a message, and no node is added to Rinse.
                Assert.Equal(new[] { "Can not create new cycle, because it exceed limit." }, Gui.Messages);
                Assert.Empty(fullCycles.Nodes[3].Nodes);
            });
        }

        [Fact]
        public void ProgramTreeBuildsProgramsFromDraggedCycles()
        {
            Gui.Run(() =>
            {
                UCMain editor = Gui.Editor();
                TreeView programs = Gui.Field<TreeView>(editor, "trvProgram");
                TreeNode prewash = newCycle(editor, 0);
                TreeNode wash = newCycle(editor, 1);

                // Insert on the program tree adds Program 1 with no cycles.
                key(programs, Keys.Insert);
                TreeNode program = programs.Nodes[0];
                ProgramInformation programInfo = (ProgramInformation)program.Tag;
                Assert.Equal("Program 1", program.Text);

                Gui.Messages.Clear();
                drag(editor, prewash, program);
                drag(editor, wash, program);
                // 17 drops are made in all. 16 are accepted, and the 17th shows a single message.
                for (int i = 0; i < 15; i++)
                    drag(editor, prewash, program);
                Assert.Equal(16, programInfo.CycleDetails.Count);
                Assert.Equal(new[] { "Can not add more cycle, because it exceed limit." }, Gui.Messages);
                Assert.Equal(new[] { "Prewash 1", "Wash 1" }, texts(program.Nodes).Take(2).ToArray());

                click(programs, program.Nodes[1]);
                // Move Up swaps the cycle with the one before it, in the model and in the tree
                // alike.
                menu(editor, "moveUpToolStripMenuItem");
                Assert.Equal(new[] { "Wash 1", "Prewash 1" }, programInfo.CycleDetails.Take(2).Select(T => T.Name).ToArray());
                Assert.Equal(new[] { "Wash 1", "Prewash 1" }, texts(program.Nodes).Take(2).ToArray());
                click(programs, program.Nodes[0]);
                menu(editor, "moveDownToolStripMenuItem");
                Assert.Equal(new[] { "Prewash 1", "Wash 1" }, programInfo.CycleDetails.Take(2).Select(T => T.Name).ToArray());

                click(programs, program);
                menu(editor, "copyProgramToolStripMenuItem");
                // Ctrl+V with one of Program 1's cycle nodes selected still adds the copied
                // program as Program 2 at the top level, with all 16 cycles.
                programs.SelectedNode = program.Nodes[0];
                key(programs, Keys.Control | Keys.V);
                Assert.Equal(new[] { "Program 1", "Program 2" }, texts(programs.Nodes));
                Assert.Equal(16, programs.Nodes[1].Nodes.Count);

                // the pasted program holds the cycle tree's cycles: a renumbered cycle is renumbered in it too
                Gui.Answer(Constants.FormParameter.FormRenumberParameter, T => T.Number = 5);
                click(Gui.Field<TreeView>(editor, "trvCycle"), wash);
                menu(editor, "renumberCycleToolStripMenuItem");
                Assert.Equal(new[] { "Prewash 1", "Wash 5" }, texts(programs.Nodes[1].Nodes).Take(2).ToArray());
                // The pasted program holds the same CycleDetail object as the cycle tree, not a
                // copy.
                Assert.Same(wash.Tag, ((ProgramInformation)programs.Nodes[1].Tag).CycleDetails[1]);

                Gui.Messages.Clear();
                // 1 is refused because Program 1 exists, the dialog shows again, and it takes 7.
                Gui.Answer(Constants.FormParameter.FormRenumberParameter, T => T.Number = 1);
                Gui.Answer(Constants.FormParameter.FormRenumberParameter, T => T.Number = 7);
                click(programs, programs.Nodes[1]);
                menu(editor, "renumberProgramToolStripMenuItem");
                Assert.Equal(new[] { "This number is already used." }, Gui.Messages);
                Assert.Equal("Program 7", programs.Nodes[1].Text);

                // The name is shown after " - " in the program's node text.
                Gui.Answer(Constants.FormParameter.FormProgramName, T => T.ProgramName = "Cotton");
                click(programs, program);
                menu(editor, "setProgramNameToolStripMenuItem");
                Assert.Equal("Program 1 - Cotton", program.Text);

                click(programs, program);
                // Clear is disabled while the program has no quick run.
                Assert.False(Gui.Field<ToolStripMenuItem>(editor, "clearToolStripMenuItem").Enabled);
                menu(editor, "quickRun3ToolStripMenuItem");
                Assert.Equal("Program 1 [Quick Run 3] - Cotton", program.Text);
                click(programs, programs.Nodes[1]);
                // Quick run 3 belongs to Program 1, so it is disabled for Program 7, while other
                // quick runs stay enabled.
                Assert.False(Gui.Field<ToolStripMenuItem>(editor, "quickRun3ToolStripMenuItem").Enabled);
                Assert.True(Gui.Field<ToolStripMenuItem>(editor, "quickRun6ToolStripMenuItem").Enabled);
                click(programs, program);
                menu(editor, "clearToolStripMenuItem");
                // Clear takes the quick run off, setting QuickRunIndex back to null.
                Assert.Null(programInfo.QuickRunIndex);

                click(programs, program.Nodes[0]);
                // With a cycle node selected, Delete removes only that entry, the first Prewash 1.
                // That leaves 15 cycles with Wash 5 first. With the program node selected, Delete
                // removes the whole program.
                menu(editor, "deleteProgramToolStripMenuItem");
                Assert.Equal(15, programInfo.CycleDetails.Count);
                Assert.Equal("Wash 5", programInfo.CycleDetails[0].Name);
                click(programs, program);
                menu(editor, "deleteProgramToolStripMenuItem");
                // Only Program 7 is left in the document and in the tree.
                Assert.Equal(new[] { 7 }, ((DataInformation)editor.Tag).ProgramInformations.Select(T => T.ProgramIndex).ToArray());
                Assert.Equal(new[] { "Program 7" }, texts(programs.Nodes));
            });
        }
        [Fact]
        public void StepGridEditsOutputsSpecialFunctionsEndOfStepAndMotor()
        {
            Gui.Run(() =>
            {
                UCMain editor = Gui.Editor();
                CycleDetail cycle = (CycleDetail)newCycle(editor, 0).Tag;
                UCCycleStep step = stepGrid(editor);
                DataGridView grid = step.DataGridView;
                Gui.Messages.Clear();

                // Row 1 is the first output. A double-click turns it on, stores 1 and shows an
                // image cell. The row keeps 3 cells: the name, step 1 and the unit.
                doubleClick(step, 1, 1);
                Assert.IsType<DataGridViewImageCell>(grid[1, 1]);
                Assert.Equal(3, grid.Rows[1].Cells.Count);
                Assert.Equal(1, value(cycle, StepInformation.StepGroupType.Outputs, 0, 1));
                // A second double-click turns it off, removing the value.
                doubleClick(step, 1, 1);
                Assert.Null(grid[1, 1].Value);
                Assert.Null(value(cycle, StepInformation.StepGroupType.Outputs, 0, 1));

                // cooldown: a minimum level over the maximum is refused, then the values fill their rows
                Gui.Answer(Constants.FormParameter.FormCooldowParameter, T =>
                {
                    // The first OK press with a minimum of 40 over a maximum of 20 shows a message
                    // and leaves the dialog open. The values are then corrected, and Gui.Answer
                    // presses OK again.
                    T.MinimumLevel = 40;
                    T.MaximumLevel = 20;
                    ((Button)T.Controls.Find("btnOK", true).Single()).PerformClick();
                    T.MaximumLevel = 60;
                    T.Temperature = 50;
                    T.Timeout = "2:30";
                });
                doubleClick(step, 1, 22);
                Assert.Equal(new[] { "Min level must be lower than max level" }, Gui.Messages);
                // The maximum level goes to row 26, the temperature to row 27, the timeout to row
                // 29 and the minimum level to row 31.
                Assert.Equal(new object[] { 60, 50, "2:30", 40 }, new[] { 26, 27, 29, 31 }.Select(T => grid[1, T].Value).ToArray());
                // Special function 0 is stored as 1 for this step.
                Assert.Equal(1, value(cycle, StepInformation.StepGroupType.SpecialFunctions, 0, 1));

                // Rows 23 and 24 are other special functions, and both are refused for this step.
                // Their two messages follow the earlier one, giving 3.
                doubleClick(step, 1, 23);
                doubleClick(step, 1, 24);
                Assert.Equal("There can be only one special function enabled per step.", Gui.Messages.Last());
                Assert.Equal(3, Gui.Messages.Count);

                // Clearing the special function clears every row it filled and its value in
                // Others.
                cellMenu(step, 1, 22, "clearCellToolStripMenuItem");
                Assert.True(new[] { 22, 26, 27, 29, 31 }.All(T => grid[1, T].Value == null));
                Assert.Null(value(cycle, StepInformation.StepGroupType.Others, 0, 1));

                // Fill to temp writes the level to row 26, the temperature to row 32 and the
                // timeout to row 29.
                Gui.Answer(Constants.FormParameter.FormFillToTempParameter, T => { T.Level = 70; T.Temperature = 45; T.Timeout = "1:05"; });
                doubleClick(step, 1, 23);
                Assert.Equal(new object[] { 70, 45, "1:05" }, new[] { 26, 32, 29 }.Select(T => grid[1, T].Value).ToArray());
                cellMenu(step, 1, 23, "clearCellToolStripMenuItem");
                Gui.Answer(Constants.FormParameter.FormTemperatureParameter, T => T.Temperature = 80);
                doubleClick(step, 1, 24);
                Assert.Equal("Heating Temperature Setting", Constants.FormParameter.FormTemperatureParameter.Text);
                Assert.Equal(80, grid[1, 32].Value);
                Assert.Equal(80, value(cycle, StepInformation.StepGroupType.Others, 1, 1));

                // end of step: a level, then temperature and time are refused; the watchdog is not
                Gui.Answer(Constants.FormParameter.FormLevelParameter, T => T.Level = 45);
                // The level is stored as end of step value 0. The double-clicks on rows 27 and 28
                // are each refused with a message.
                doubleClick(step, 1, 26);
                Assert.Equal(45, value(cycle, StepInformation.StepGroupType.EndOfStep, 0, 1));
                Gui.Messages.Clear();
                doubleClick(step, 1, 27);
                doubleClick(step, 1, 28);
                Assert.Equal(new[] { "Only one end step value per step.", "Only one end step value per step." }, Gui.Messages);
                Gui.Answer(Constants.FormParameter.FormTimeParameter, T => T.Time = "5:07");
                // Row 29 is still accepted after the level is set, and is stored as end of step
                // value 3.
                doubleClick(step, 1, 29);
                Assert.Equal("5:07", value(cycle, StepInformation.StepGroupType.EndOfStep, 3, 1));

                // Mode index 3 shows as "Mode 3" and is stored as the byte 3. Index 0 clears the
                // cell and the value.
                Gui.Answer(Constants.FormParameter.FormMotorModeSelection, T => ((ComboBox)T.Controls.Find("cmbMotorMode", true).Single()).SelectedIndex = 3);
                doubleClick(step, 1, 34);
                Assert.Equal("Mode 3", grid[1, 34].Value);
                Assert.Equal((byte)3, value(cycle, StepInformation.StepGroupType.Motor, 0, 1));
                Gui.Answer(Constants.FormParameter.FormSpeedParameter, T => T.Speed = 950);
                doubleClick(step, 1, 35);
                Assert.Equal(950, value(cycle, StepInformation.StepGroupType.Motor, 1, 1));
                Gui.Answer(Constants.FormParameter.FormMotorModeSelection, T => ((ComboBox)T.Controls.Find("cmbMotorMode", true).Single()).SelectedIndex = 0);
                doubleClick(step, 1, 34);
                Assert.Null(grid[1, 34].Value);
                Assert.Null(value(cycle, StepInformation.StepGroupType.Motor, 0, 1));

                // insert a step before step 1: its values move to step 2, one step less is available
                TextBox available = Gui.Field<TextBox>(editor, "txtAvailableStep");
                // Inserting before step 1 moves the level 45 to step 2. The available step count
                // drops to 349 and the column header shows 2 steps.
                cellMenu(step, 1, 26, "insertStepToolStripMenuItem");
                Assert.Equal(2, cycle.StepCount);
                Assert.Equal("349", available.Text);
                Assert.Equal(45, value(cycle, StepInformation.StepGroupType.EndOfStep, 0, 2));
                Assert.Null(value(cycle, StepInformation.StepGroupType.EndOfStep, 0, 1));
                Assert.Equal("Prewash 1 (2 steps)", grid.Columns[0].HeaderText);

                // a time alone refuses a level and a temperature; a temperature alone refuses a time
                Gui.Answer(Constants.FormParameter.FormTimeParameter, T => T.Time = "1:00");
                // A time is set at step 1. The level and temperature that follow are refused.
                // After the time is cleared, a temperature is set, and the time after it is
                // refused, giving three messages.
                doubleClick(step, 1, 28);
                Gui.Messages.Clear();
                doubleClick(step, 1, 26);
                doubleClick(step, 1, 27);
                cellMenu(step, 1, 28, "clearCellToolStripMenuItem");
                Gui.Answer(Constants.FormParameter.FormTemperatureParameter, T => T.Temperature = 60);
                doubleClick(step, 1, 27);
                doubleClick(step, 1, 28);
                cellMenu(step, 1, 27, "clearCellToolStripMenuItem");
                Assert.Equal(Enumerable.Repeat("Only one end step value per step.", 3), Gui.Messages);

                // Step 2, holding level 45, is copied. Pasting at the empty step 1 inserts the
                // copy before it: the steps become 45, empty, 45, and 348 steps are left
                // available.
                cellMenu(step, 2, 26, "copyStepToolStripMenuItem");
                cellMenu(step, 1, 26, "pasteStepToolStripMenuItem");
                Assert.Equal(3, cycle.StepCount);
                Assert.Equal("348", available.Text);
                Assert.Equal(new object[] { 45, null, 45 }, new[] { 1, 2, 3 }.Select(T => value(cycle, StepInformation.StepGroupType.EndOfStep, 0, T)).ToArray());
                Assert.Equal(new object[] { 45, null, 45 }, new[] { 1, 2, 3 }.Select(T => grid[T, 26].Value).ToArray());

                // Deleting step 1 leaves empty and 45, and 4 columns: the name, two steps and the
                // unit.
                cellMenu(step, 1, 26, "deleteStepToolStripMenuItem");
                Assert.Equal(2, cycle.StepCount);
                Assert.Equal(new object[] { null, 45 }, new[] { 1, 2 }.Select(T => value(cycle, StepInformation.StepGroupType.EndOfStep, 0, T)).ToArray());
                Assert.Equal(4, grid.ColumnCount);

                // the copied step moves with a deleted step before it; paste and backspace leave the name column
                cellMenu(step, 2, 26, "copyStepToolStripMenuItem");
                // After step 1 is deleted, the copied step is step 1 of one. Pasting there gives
                // 45, 45.
                cellMenu(step, 1, 26, "deleteStepToolStripMenuItem");
                cellMenu(step, 1, 26, "pasteStepToolStripMenuItem");
                Assert.Equal(new object[] { 45, 45 }, new[] { 1, 2 }.Select(T => value(cycle, StepInformation.StepGroupType.EndOfStep, 0, T)).ToArray());
                // On the name column, Ctrl+V and Backspace change nothing: the cycle keeps two
                // steps and the row keeps its name.
                grid.CurrentCell = grid[0, 26];
                key(grid, Keys.Control | Keys.V);
                key(grid, Keys.Back);
                Assert.Equal(2, cycle.StepCount);
                Assert.Equal(((StepInformation.StepDetail)grid.Rows[26].Tag).Name, grid[0, 26].Value);
                Assert.Null(value(cycle, StepInformation.StepGroupType.EndOfStep, 0, 0));
            });
        }
        [Fact]
        public void ConfigurationAndMotorModesAreSavedWithTheDocument()
        {
            DataManagement dataManagement = new DataManagement();
            string file = Documents.TempFile();
            dataManagement.saveDataInformation(file, Documents.Sample(dataManagement));
            Gui.Run(() =>
            {
                UCMain editor = Gui.Editor(file);
                DataGridView motorModes = Gui.Field<DataGridView>(editor, "dgvMotorMode");
                // In the sample, motor mode 2's forward time of 10 shows at row 1, column 1.
                Assert.Equal("10", motorModes[1, 1].FormattedValue);

                Gui.Answer(Constants.FormParameter.FormMotorParameter, T =>
                {
                    // The control is set to 12.4 after the property. The saved forward time of
                    // mode 3 is expected to be 12. TimeRevert null leaves the revert time empty.
                    T.TimeForward = 12;
                    ((NumericUpDown)T.Controls.Find("numTimeForward", true).Single()).Value = 12.4m;
                    T.TimePause = 4;
                    T.TimeRevert = null;
                });
                // The double-click on row 2 edits mode 3. The right click on row 1 and Clear Time
                // empty all three times of mode 2.
                Gui.Raise(motorModes, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 2));
                Gui.Raise(motorModes, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(1, 1, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
                menu(editor, "clearTimeToolStripMenuItem");
                Gui.Field<NumericUpDown>(editor, "numMaxSpinRPM").Value = 850;
                Gui.Field<NumericUpDown>(editor, "numCalibrate").Value = -7;
                Gui.Field<CheckBox>(editor, "chkMachineEnable").Checked = true;
                Gui.Field<ComboBox>(editor, "cmbLanguage").SelectedIndex = 2;

                // The opened file has a name, so saving writes there without a dialog and logs the
                // path.
                Assert.True(editor.saveData(false));
                Assert.Equal("Data has been saved at " + file, Gui.Field<TextBox>(editor, "txtLog").Text);
            });

            ConfigInformation config = dataManagement.getDataInformation(file).ConfigurationInformation;
            // Expected values: mode 2 all null, mode 3 with forward 12, pause 4 and no revert.
            Assert.Equal(new byte?[] { null, null, null, 12, 4, null }, new[] { 1, 2 }.SelectMany(T => new[] { config.MotorModes[T].Forward, config.MotorModes[T].Pause, config.MotorModes[T].Revert }).ToArray());
            // Each setting comes back in its own type. MaintenanceRequest and LoadCellMax were not
            // touched and keep the sample's 1000 and 700.
            Assert.Equal(new object[] { (short)850, (sbyte)-7, true, (byte)2, (short)1000, (ushort)700 },
                         new object[] { config.MaxSpinRPM, config.CalibrateLoadCell, config.MachineEnable, config.Language, config.MaintenanceRequest, config.LoadCellMax });
        }

        [Fact]
        public void SaveWritesTheOpenedFileBackAndRefusesAnInvalidDocument()
        {
            DataManagement dataManagement = new DataManagement();
            string file = Documents.TempFile();
            DataInformation sample = Documents.Sample(dataManagement);
            dataManagement.saveDataInformation(file, sample);
            // The bytes of both files are kept, to compare the re-save and to load from buffers.
            byte[] saved = File.ReadAllBytes(file);
            byte[] names = File.ReadAllBytes(Path.ChangeExtension(file, ".iwn"));
            Gui.Run(() =>
            {
                UCMain editor = Gui.Editor(file);
                Assert.Equal(new[] { "Program 1 - โปรแกรมซัก", "Program 2 [Quick Run 3] - Quick" }, texts(Gui.Field<TreeView>(editor, "trvProgram").Nodes));
                TreeView cycles = Gui.Field<TreeView>(editor, "trvCycle");
                // Prewash 1 has three steps, so every row has 5 cells.
                click(cycles, cycles.Nodes[0].Nodes[0], MouseButtons.Left);
                DataGridView grid = stepGrid(editor).DataGridView;
                Assert.Equal(5, grid.ColumnCount);
                Assert.True(grid.Rows.Cast<DataGridViewRow>().All(T => T.Cells.Count == 5));
                Assert.IsType<DataGridViewImageCell>(grid[1, 1]);
                // The level 50 reads back as a short, and the unit column shows "[cm]" for the
                // level row.
                Assert.Equal(new object[] { (short)50, "Mode 3", "[cm]" }, new[] { grid[1, 26].Value, grid[1, 34].Value, grid[4, 26].Value });
                File.Delete(file);
                Assert.True(editor.saveData(false));
                // Re-saving the unchanged opened document writes the same bytes that were loaded.
                Assert.Equal(saved, File.ReadAllBytes(file));
                Gui.FileNames.Enqueue(null);
                // A null file name presses Cancel, so Save As returns false.
                Assert.False(editor.saveAsData(false));

                UCMain fromBuffers = Gui.Editor();
                // A document loaded from buffers has no file name.
                fromBuffers.loadData(saved, names);
                Assert.Null(fromBuffers.FullFilename);
                Assert.Equal(new[] { "Prewash", "Wash", "Spin", "Rinse", "Unroll" }, texts(Gui.Field<TreeView>(fromBuffers, "trvCycle").Nodes));
                Assert.Equal(Documents.Dump(sample), Documents.Dump((DataInformation)fromBuffers.Tag));

                UCMain invalid = Gui.Editor();
                TextBox log = Gui.Field<TextBox>(invalid, "txtLog");
                TreeView programs = Gui.Field<TreeView>(invalid, "trvProgram");
                // Each failed save returns false and writes the validation message to the log.
                // Each fix brings out the next error.
                Assert.False(invalid.saveData(false));
                Assert.Equal("No programs configured.", log.Text);
                key(programs, Keys.Insert);
                Assert.False(invalid.saveAsData(false));
                Assert.Equal("Program 1 is empty.", log.Text);
                TreeNode cycle = newCycle(invalid, 1);
                drag(invalid, cycle, programs.Nodes[0]);
                newCycle(invalid, 2);
                // Spin 1 drops to zero steps. It is in no program, yet it is still reported, so
                // the check covers cycles outside the programs too.
                cellMenu(stepGrid(invalid), 1, 1, "deleteStepToolStripMenuItem");
                Assert.False(invalid.saveData(false));
                Assert.Equal("Spin 1 (0 steps) is empty.", log.Text);
                click(Gui.Field<TreeView>(invalid, "trvCycle"), Gui.Field<TreeView>(invalid, "trvCycle").Nodes[2].Nodes[0]);
                menu(invalid, "deleteCycleToolStripMenuItem");
                Assert.False(invalid.saveData(false));
                // With Spin 1 deleted, the one step of Wash 1 is reported for having no end step
                // value. No file name is ever set.
                Assert.Equal("Wash 1 (1 steps) => Step 1 does not contain any end step value.", log.Text);
                Assert.Null(invalid.FullFilename);
            });
        }

        [Fact]
        public void DisabledStepsOfAnUnrollCycleRefuseEditing()
        {
            Gui.Run(() =>
            {
                UCMain editor = Gui.Editor();
                // Group 4 is Unroll. Inserting a step gives the cycle two steps.
                CycleDetail cycle = (CycleDetail)newCycle(editor, 4).Tag;
                UCCycleStep step = stepGrid(editor);
                cellMenu(step, 1, 1, "insertStepToolStripMenuItem");
                // Disabling step 1 also disables the load cell calibration and maximum, and gives
                // step 1's cells the read-only color.
                editor.setDisableStep(new List<int>() { 1 });
                Assert.False(Gui.Field<NumericUpDown>(editor, "numCalibrate").Enabled);
                Assert.False(Gui.Field<NumericUpDown>(editor, "numLoadCellMax").Enabled);
                Assert.Equal(Constants.CellColor.ReadOnly, step.DataGridView[1, 1].Style.BackColor);

                // The double-click, Delete and Insert on the disabled step are all ignored: no
                // value is set and the step count stays 2.
                doubleClick(step, 1, 1);
                Assert.Null(value(cycle, StepInformation.StepGroupType.Outputs, 0, 1));
                step.DataGridView.CurrentCell = step.DataGridView[1, 1];
                key(step.DataGridView, Keys.Delete);
                cellMenu(step, 1, 1, "insertStepToolStripMenuItem");
                Assert.Equal(2, cycle.StepCount);
                // Step 2 is not disabled, so its output can still be set.
                doubleClick(step, 2, 1);
                Assert.Equal(1, value(cycle, StepInformation.StepGroupType.Outputs, 0, 2));

                // null enables everything again, returns the cell to white, and step 1 can be
                // edited.
                editor.setDisableStep(null);
                Assert.True(Gui.Field<NumericUpDown>(editor, "numCalibrate").Enabled);
                Assert.Equal(System.Drawing.Color.White, step.DataGridView[1, 1].Style.BackColor);
                doubleClick(step, 1, 1);
                Assert.Equal(1, value(cycle, StepInformation.StepGroupType.Outputs, 0, 1));
            });
        }
    }
}
