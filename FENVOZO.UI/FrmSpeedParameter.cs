using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Motor speed of a step.
    /// </summary>
    public class FrmSpeedParameter : FrmParameter
    {
        private KryptonTrackBar trbSpeed;

        public FrmSpeedParameter()
            : base("Motor Speed Setting")
        {
            // Speed range is 0 to 999 RPM, so reset() brings it back to 0.
            this.trbSpeed = addTrackBar("Speed [RPM]", 0, 999);
        }

        /// <summary>
        /// Get or set the speed in RPM.
        /// </summary>
        public int Speed
        {
            get { return trbSpeed.Value; }
            set { trbSpeed.Value = value; }
        }

        /// <summary>
        /// Reset the speed to its minimum.
        /// </summary>
        public void reset()
        {
            trbSpeed.Value = trbSpeed.Minimum;
        }
    }
}
