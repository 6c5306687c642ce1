using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Temperature of a step; the caller sets the title for heating.
    /// </summary>
    public class FrmTemperatureParameter : FrmParameter
    {
        private KryptonTrackBar trbTemp;

        public FrmTemperatureParameter()
            : base("Temperature Setting")
        {
            // Range is 2 to 93 °C, so reset() yields 2 rather than 0.
            this.trbTemp = addTrackBar("Temperature [°C]", 2, 93);
        }

        /// <summary>
        /// Get or set the temperature in °C.
        /// </summary>
        public int Temperature
        {
            get { return trbTemp.Value; }
            set { trbTemp.Value = value; }
        }

        /// <summary>
        /// Reset the temperature to its minimum.
        /// </summary>
        public void reset()
        {
            trbTemp.Value = trbTemp.Minimum;
        }
    }
}
