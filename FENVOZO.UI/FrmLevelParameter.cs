using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Level of a step.
    /// </summary>
    public class FrmLevelParameter : FrmParameter
    {
        private KryptonTrackBar trbLevel;

        public FrmLevelParameter()
            : base("Level Setting")
        {
            this.trbLevel = addTrackBar("Level [cm]", 0, 100);
        }

        /// <summary>
        /// Get or set the level in cm.
        /// </summary>
        public int Level
        {
            get { return trbLevel.Value; }
            set { trbLevel.Value = value; }
        }

        /// <summary>
        /// Reset the level to its minimum.
        /// </summary>
        public void reset()
        {
            // The level returns to whatever Minimum the track bar got in the constructor.
            trbLevel.Value = trbLevel.Minimum;
        }
    }
}
