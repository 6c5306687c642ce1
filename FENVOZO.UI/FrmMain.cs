/*
 * Hosts each document as an MDI child window holding one UCMain editor. On load it reads an XML
 * DocumentConfiguration from the user's application data folder, copies its three timing values
 * into Constants.GlobalConfiguration and reopens the listed files that still exist, falling back
 * to one blank document. On closing it writes the current file names and timing values back to the
 * same file. The File menu sends New and Open to openDocument, and Save or Save As to whichever
 * editor is active.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ComponentFactory.Krypton.Toolkit;
using FENVOZO.DataModel;

namespace FENVOZO.UI
{
    /// <summary>
    /// Main window: each document is a child window holding one UCMain.
    /// </summary>
    public class FrmMain : KryptonForm
    {
        #region Instance Fields
        private MenuStrip mnsMain;
        #endregion

        #region Properties
        /// <summary>
        /// File of the program's settings between runs (DocumentConfiguration).
        /// </summary>
        public static string ConfigurationFilename
        {
            // Built afresh on each call as the application data folder joined with FENVOZO and
            // DocumentConfiguration.xml; read by readConfiguration and written when the window
            // closes.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FENVOZO", "DocumentConfiguration.xml"); }
        }

        /// <summary>
        /// Editor of the active document.
        /// </summary>
        public UCMain ActiveDocument
        {
            // Null when no child is active, and also when the active child holds no UCMain,
            // because FirstOrDefault then finds nothing.
            get { return this.ActiveMdiChild == null ? null : this.ActiveMdiChild.Controls.OfType<UCMain>().FirstOrDefault(); }
        }
        #endregion

        #region Constructor
        public FrmMain()
        {
            this.mnsMain = new MenuStrip();
            ToolStripMenuItem m_file = new ToolStripMenuItem("&File");
            m_file.DropDownItems.Add(new ToolStripMenuItem("&New", null, (sender, e) => openDocument(null), Keys.Control | Keys.N));
            m_file.DropDownItems.Add(new ToolStripMenuItem("&Open...", null, (sender, e) => openFile(), Keys.Control | Keys.O));
            // Save and Save As do nothing while no document window is active.
            m_file.DropDownItems.Add(new ToolStripMenuItem("&Save", null, (sender, e) => { if (ActiveDocument != null) ActiveDocument.saveData(true); }, Keys.Control | Keys.S));
            m_file.DropDownItems.Add(new ToolStripMenuItem("Save &As...", null, (sender, e) => { if (ActiveDocument != null) ActiveDocument.saveAsData(true); }));
            m_file.DropDownItems.Add(new ToolStripSeparator());
            m_file.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, (sender, e) => this.Close()));
            this.mnsMain.Items.Add(m_file);
            this.mnsMain.Items.Add(new ToolStripMenuItem("Serial &Port...", null, (sender, e) => Constants.FormParameter.FormSerialPortSetting.ShowDialog(this)));

            this.Controls.Add(this.mnsMain);
            this.MainMenuStrip = this.mnsMain;
            // The form must be a container before openDocument sets MdiParent to it; Load, which
            // opens the first documents, runs after the constructor, so this order holds.
            this.IsMdiContainer = true;
            this.Text = "FENVOZO";
            this.Size = new System.Drawing.Size(1200, 800);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FrmMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
        }
        #endregion

        #region Control Events
        private void FrmMain_Load(object sender, EventArgs e)
        {
            DocumentConfiguration m_configuration = readConfiguration();
            // A null file list after deserialization counts as empty, and saved names whose file
            // is gone are dropped without notice; the rest open in their saved order.
            if (m_configuration != null)
            {
                Constants.GlobalConfiguration.SendTimeout = m_configuration.SendTimeout;
                Constants.GlobalConfiguration.ReceiveTimeout = m_configuration.ReceiveTimeout;
                Constants.GlobalConfiguration.InterPackageDelayTime = m_configuration.InterPackageDelayTime;
                (m_configuration.FullFilenames ?? new List<string>()).Where(File.Exists).ToList().ForEach(T => openDocument(T));
            }

            // Keeps at least one window open, both when there is no configuration file and when
            // none of the listed files was found.
            if (this.MdiChildren.Length == 0)
            {
                openDocument(null);
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            DocumentConfiguration m_configuration = new DocumentConfiguration();
            // Documents never saved have no file name and are left out, so they are not reopened
            // next run; three windows with one new document store two names.
            m_configuration.FullFilenames = this.MdiChildren.SelectMany(T => T.Controls.OfType<UCMain>())
                                                .Where(T => !string.IsNullOrEmpty(T.FullFilename)).Select(T => T.FullFilename).ToList();
            m_configuration.SendTimeout = Constants.GlobalConfiguration.SendTimeout;
            m_configuration.ReceiveTimeout = Constants.GlobalConfiguration.ReceiveTimeout;
            m_configuration.InterPackageDelayTime = Constants.GlobalConfiguration.InterPackageDelayTime;

            // Creates the FENVOZO folder on the first run; File.Create then replaces any earlier
            // file in full.
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFilename));
            using (FileStream m_stream = File.Create(ConfigurationFilename))
            {
                new XmlSerializer(typeof(DocumentConfiguration)).Serialize(m_stream, m_configuration);
            }
        }
        #endregion

        #region Private Methods
        private DocumentConfiguration readConfiguration()
        {
            if (!File.Exists(ConfigurationFilename))
                return null;

            using (FileStream m_stream = File.OpenRead(ConfigurationFilename))
            {
                // The as cast yields null for a root of another type, which Load treats like a
                // missing file.
                return new XmlSerializer(typeof(DocumentConfiguration)).Deserialize(m_stream) as DocumentConfiguration;
            }
        }

        private void openFile()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "FENVOZO File|*.fenvozo";
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    openDocument(openFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Open a document in a new child window: a new one when the file name is null.
        /// </summary>
        private void openDocument(string fullFilename)
        {
            UCMain m_ucMain = new UCMain() { Dock = DockStyle.Fill };
            KryptonForm m_frmDocument = new KryptonForm() { MdiParent = this, Text = fullFilename ?? "New Document" };
            m_frmDocument.Controls.Add(m_ucMain);

            // The editor is filled after it is placed in the window and before the window is
            // shown.
            if (fullFilename == null)
                m_ucMain.newDocument();
            else
                m_ucMain.loadData(fullFilename);

            m_frmDocument.Show();
            // Maximizing after Show makes each new child fill the MDI client area.
            m_frmDocument.WindowState = FormWindowState.Maximized;
        }
        #endregion
    }
}
