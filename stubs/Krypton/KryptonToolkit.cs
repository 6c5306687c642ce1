// Stand-in for the Krypton toolkit (ComponentFactory.Krypton.Toolkit), which no registry here serves.
// Only the types and members that FENVOZO's forms call, each a thin subclass of the Windows Forms
// control it dresses. Values that only style a control (palettes, styles, fonts, colours) are kept
// and ignored; Text, Heading, Image, Value, Checked, Items, panels and clicks behave as Windows Forms'.
// KryptonDataGridView also mends one difference of Mono's grid (see there).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Krypton-named controls built as subclasses of Windows Forms controls, with palette and style
    /// members that only store what they are given. KryptonValues forwards text to its owner's Text
    /// and an image to a button or label, and the group box, header group and split container hold
    /// KryptonPanels for their content.
    /// </summary>
    public enum PaletteMode { Global, ProfessionalSystem, ProfessionalOffice2003, SparklePurpleDarkMode }
    public enum PaletteBackStyle { ControlClient, PanelStandalone, InputControlStandalone, GridBackgroundList }
    public enum PaletteBorderStyle { ControlClient }
    public enum LabelStyle { NormalControl }
    public enum SeparatorStyle { HighProfile }
    public enum ButtonStyle { InputControl }
    public enum VisualOrientation { Top, Bottom, Left, Right }
    public enum PaletteRelativeEdgeAlign { Inherit, Near, Far }
    public enum PaletteRelativeAlign { Inherit, Near, Center, Far }
    public enum PaletteButtonSpecStyle { Generic, ArrowLeft, ArrowRight, ArrowUp, ArrowDown }

    /// <summary>Style settings of a control state: kept, not drawn.</summary>
    public class PaletteState
    {
        public Color Color1 { get; set; }
        public PaletteBackStyle BackStyle { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
        public Font Font { get; set; }
        public PaletteState Background { get { return this; } }
        public PaletteState HeaderColumn { get { return this; } }
        public PaletteState HeaderPrimary { get { return this; } }
        public PaletteState Content { get { return this; } }
        public PaletteState ShortText { get { return this; } }
    }

    /// <summary>Text, heading and image of a control, shown by the control it belongs to.</summary>
    public class KryptonValues
    {
        private readonly Control owner;
        private Image image;

        public KryptonValues(Control owner)
        {
            this.owner = owner;
        }

        public string Text { get { return owner.Text; } set { owner.Text = value; } }
        public string Heading { get { return owner.Text; } set { owner.Text = value; } }

        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                if (owner is ButtonBase) ((ButtonBase)owner).Image = value;
                if (owner is Label) ((Label)owner).Image = value;
            }
        }
    }

    public class KryptonForm : Form
    {
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public KryptonPanel()
        {
            StateCommon = new PaletteState();
        }
        public PaletteMode PaletteMode { get; set; }
        public PaletteState StateCommon { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonButton : Button
    {
        public KryptonButton() { Values = new KryptonValues(this); }
        public PaletteMode PaletteMode { get; set; }
        public KryptonValues Values { get; private set; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel() { Values = new KryptonValues(this); AutoSize = true; }
        public PaletteMode PaletteMode { get; set; }
        public LabelStyle LabelStyle { get; set; }
        public KryptonValues Values { get; private set; }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox() { Values = new KryptonValues(this); AutoSize = true; }
        public PaletteMode PaletteMode { get; set; }
        public LabelStyle LabelStyle { get; set; }
        public KryptonValues Values { get; private set; }
    }

    public class KryptonTextBox : TextBox
    {
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public PaletteMode PaletteMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonNumericUpDown : NumericUpDown
    {
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonTrackBar : TrackBar
    {
        public PaletteMode PaletteMode { get; set; }
        public PaletteBackStyle BackStyle { get; set; }
        public bool DrawBackground { get; set; }
    }

    public class KryptonTreeView : TreeView
    {
        public PaletteMode PaletteMode { get; set; }
        public PaletteBackStyle BackStyle { get; set; }
        public ButtonStyle ItemStyle { get; set; }
        public new PaletteBorderStyle BorderStyle { get; set; }
    }

    /// <summary>
    /// A data grid view. Mono's grid inserts a cell given by grid[column, row] = cell instead of
    /// replacing the one there; this grid removes the cell it pushed aside, as Windows Forms replaces it.
    /// </summary>
    public class KryptonDataGridView : DataGridView
    {
        public KryptonDataGridView() { StateCommon = new PaletteState(); }
        public PaletteMode PaletteMode { get; set; }
        public PaletteState StateCommon { get; private set; }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                DataGridViewRow row = Rows[i];
                row.Cells.CollectionChanged += (sender, change) =>
                {
                    if (change.Action == CollectionChangeAction.Add && row.Cells.Count > ColumnCount)
                        row.Cells.RemoveAt(row.Cells.IndexOf((DataGridViewCell)change.Element) + 1);
                };
            }
        }
    }

    /// <summary>A split container whose two panels are Krypton panels.</summary>
    public class KryptonSplitContainer : SplitContainer
    {
        public KryptonSplitContainer()
        {
            // In Krypton the split container's panels are its own splitter panels; here each is a
            // KryptonPanel docked inside the base splitter panel, so controls added to Panel1 or
            // Panel2 sit one level deeper than those in base.Panel1.
            Panel1 = new KryptonPanel() { Dock = DockStyle.Fill };
            Panel2 = new KryptonPanel() { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }
        public PaletteMode PaletteMode { get; set; }
        public SeparatorStyle SeparatorStyle { get; set; }
        public new KryptonPanel Panel1 { get; private set; }
        public new KryptonPanel Panel2 { get; private set; }
    }

    /// <summary>A group box whose content goes into its Panel.</summary>
    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        public KryptonGroupBox()
        {
            Panel = new KryptonPanel() { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            Values = new KryptonValues(this);
        }
        public PaletteMode PaletteMode { get; set; }
        public KryptonPanel Panel { get; private set; }
        public KryptonValues Values { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A button in the header of a header group.</summary>
    public class ButtonSpecHeaderGroup : Component
    {
        /// <summary>
        /// Every header button docks right, whatever Edge says, whereas in Krypton Near places a
        /// button spec at the other end of the header.
        /// </summary>
        internal readonly Button Button = new Button() { Dock = DockStyle.Right, Width = 24 };
        private PaletteButtonSpecStyle type;

        public ButtonSpecHeaderGroup()
        {
            Button.Click += (sender, e) => PerformClick();
        }

        public event EventHandler Click;
        public string UniqueName { get; set; }
        public PaletteRelativeEdgeAlign Edge { get; set; }

        public PaletteButtonSpecStyle Type
        {
            get { return type; }
            set
            {
                type = value;
                // Krypton draws arrow glyphs for these types; here the button shows a text
                // character, and Generic leaves it blank.
                Button.Text = value == PaletteButtonSpecStyle.ArrowLeft ? "<" : value == PaletteButtonSpecStyle.ArrowRight ? ">"
                            : value == PaletteButtonSpecStyle.ArrowUp ? "^" : value == PaletteButtonSpecStyle.ArrowDown ? "v" : "";
            }
        }

        public void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    /// <summary>Header buttons of a header group, shown in its header as they are added.</summary>
    public class ButtonSpecCollection : List<ButtonSpecHeaderGroup>
    {
        private readonly Control header;

        public ButtonSpecCollection(Control header)
        {
            this.header = header;
        }

        /// <summary>
        /// Only AddRange puts buttons into the header; a button given to the inherited Add is
        /// listed but not shown, whereas Krypton shows every button spec in the collection.
        /// </summary>
        public new void AddRange(IEnumerable<ButtonSpecHeaderGroup> buttons)
        {
            foreach (ButtonSpecHeaderGroup button in buttons)
            {
                Add(button);
                header.Controls.Add(button.Button);
            }
        }
    }

    /// <summary>A panel under a header line that shows a heading, an image and header buttons.</summary>
    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        private readonly Label header = new Label() { Dock = DockStyle.Top, Height = 24, ImageAlign = ContentAlignment.MiddleLeft, TextAlign = ContentAlignment.MiddleCenter };

        public KryptonHeaderGroup()
        {
            Panel = new KryptonPanel() { Dock = DockStyle.Fill };
            Controls.Add(Panel);
            Controls.Add(header);
            ValuesPrimary = new KryptonValues(header);
            ButtonSpecs = new ButtonSpecCollection(header);
            StateNormal = new PaletteState();
        }
        public PaletteMode PaletteMode { get; set; }
        public KryptonPanel Panel { get; private set; }
        public KryptonValues ValuesPrimary { get; private set; }
        public ButtonSpecCollection ButtonSpecs { get; private set; }
        public PaletteState StateNormal { get; private set; }
        /// <summary>
        /// Stored only: no secondary header is drawn and the primary header stays at the top,
        /// whereas Krypton shows a secondary header unless this is false.
        /// </summary>
        public bool HeaderVisibleSecondary { get; set; }
        public VisualOrientation HeaderPositionPrimary { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
