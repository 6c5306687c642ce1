/*
 * Drives the main MDI window through its menus, on Gui's UI thread. Each test saves the sample to
 * its own temporary folder and sets XDG_CONFIG_HOME to that folder before a window starts. File
 * dialogs take their names from Gui.FileNames, and message box texts collect in Gui.Messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FENVOZO.Business;
using FENVOZO.UI;
using Xunit;

namespace FENVOZO.Desktop.Tests
{
    /// <summary>
    /// The main window, started as Program.Main starts it, with its settings in a folder of the test's own.
    /// </summary>
    public class FrmMainTests
    {
        /// <summary>
        /// Writes Documents.Sample to a new temporary file and returns its path, so each test opens
        /// a file that exists.
        /// </summary>
        private static string sampleFile()
        {
            DataManagement dataManagement = new DataManagement();
            string file = Documents.TempFile();
            dataManagement.saveDataInformation(file, Documents.Sample(dataManagement));
            return file;
        }

        /// <summary>
        /// Show is used rather than ShowDialog, so the call returns at once and the test keeps
        /// running on the UI thread.
        /// </summary>
        private static FrmMain start()
        {
            FrmMain main = new FrmMain();
            main.Show();
            return main;
        }

        private static void menu(FrmMain main, string text)
        {
            // Items are searched in the File drop-down and the top-level menu together. Single
            // throws when the text, including its & mnemonic, matches no item or more than one.
            ToolStripMenuItem file = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(T => T.Text == "&File");
            file.DropDownItems.Cast<ToolStripItem>().Concat(main.MainMenuStrip.Items.Cast<ToolStripItem>()).Single(T => T.Text == text).PerformClick();
        }

        private static UCMain[] documents(FrmMain main)
        {
            // Each MDI child is expected to hold exactly one UCMain.
            return main.MdiChildren.Select(T => T.Controls.OfType<UCMain>().Single()).ToArray();
        }

        [Fact]
        public void MainWindowStartsWithANewDocumentAndOpensAndSavesFiles()
        {
            string file = sampleFile();
            Gui.Run(() =>
            {
                // Set before the window starts, so the settings are looked for under this test's
                // folder.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetDirectoryName(file));
                FrmMain main = start();
                UCMain first = documents(main).Single();
                // A fresh start opens one untitled document whose cycle tree shows the five cycle
                // groups.
                Assert.Null(first.FullFilename);
                Assert.Equal(5, Gui.Field<TreeView>(first, "trvCycle").Nodes.Count);

                // The name is queued before the click because the file dialog blocks inside the
                // click. Gui's timer types the name in while the dialog is open.
                Gui.FileNames.Enqueue(file);
                menu(main, "&Open...");
                UCMain opened = documents(main).Last();
                Assert.Equal(2, main.MdiChildren.Length);
                Assert.Equal(file, opened.FullFilename);
                Assert.Equal(file, opened.ParentForm.Text);
                Assert.Equal(2, Gui.Field<TreeView>(opened, "trvProgram").Nodes.Count);

                // The file is deleted and no name is queued, so the new file can only come from
                // Save writing back to the opened document's path. That document's window is
                // activated first so the menu acts on it.
                File.Delete(file);
                opened.ParentForm.Activate();
                // Cleared so that only the message from Save is checked.
                Gui.Messages.Clear();
                menu(main, "&Save");
                Assert.True(File.Exists(file));
                Assert.Equal(new[] { "Data has been saved." }, Gui.Messages);
                main.Close();
            });
        }

        [Fact]
        public void SettingsAreWrittenOnExitAndRestoredByTheNextStart()
        {
            string file = sampleFile();
            Gui.Run(() =>
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.GetDirectoryName(file));
                FrmMain main = start();
                Gui.FileNames.Enqueue(file);
                menu(main, "&Open...");
                // the inter-package delay at its minimum is kept
                Constants.GlobalConfiguration.InterPackageDelayTime = 100;
                // The answer is queued before the menu click because the serial port dialog is
                // modal. It sets the send and receive trackbars to 7 and 9.
                Gui.Answer(Constants.FormParameter.FormSerialPortSetting, T =>
                {
                    ((TrackBar)T.Controls.Find("trbSend", true).Single()).Value = 7;
                    ((TrackBar)T.Controls.Find("trbReceive", true).Single()).Value = 9;
                });
                menu(main, "Serial &Port...");
                // Closing the main window writes the settings file.
                main.Close();
                Assert.True(File.Exists(FrmMain.ConfigurationFilename));

                // These globals are zeroed so the next start can only get 7, 9 and 100 back by
                // reading the settings file.
                Constants.GlobalConfiguration.SendTimeout = 0;
                Constants.GlobalConfiguration.ReceiveTimeout = 0;
                Constants.GlobalConfiguration.InterPackageDelayTime = 0;
                FrmMain next = start();
                Assert.Equal(new[] { 7, 9, 100 }, new[] { Constants.GlobalConfiguration.SendTimeout, Constants.GlobalConfiguration.ReceiveTimeout, Constants.GlobalConfiguration.InterPackageDelayTime });
                // The next start reopens the document that was open at exit, and only that one:
                // the untitled document is not restored.
                Assert.Equal(new[] { file }, documents(next).Select(T => T.FullFilename).ToArray());
                next.Close();
            });
        }
    }
}
