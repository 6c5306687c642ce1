using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// New number of a program or a cycle, from 1 to MaximumValue.
    /// </summary>
    public class FrmRenumberParameter : FrmParameter
    {
        private KryptonTrackBar trbNumber;

        public FrmRenumberParameter()
            : base("Renumber")
        {
            // The range starts as 1 to 100; MaximumValue changes only the upper end.
            this.trbNumber = addTrackBar("Number", 1, 100);
        }

        /// <summary>
        /// Get or set the highest number.
        /// </summary>
        public int MaximumValue
        {
            get { return trbNumber.Maximum; }
            set { trbNumber.Maximum = value; }
        }

        /// <summary>
        /// Get or set the number.
        /// </summary>
        public int Number
        {
            get { return trbNumber.Value; }
            // The number must lie between 1 and MaximumValue.
            set { trbNumber.Value = value; }
        }
    }
}
