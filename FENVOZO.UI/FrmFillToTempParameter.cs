using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Fill to temperature parameters of a step: level, temperature and timeout.
    /// </summary>
    public class FrmFillToTempParameter : FrmParameter
    {
        private KryptonTrackBar trbLevel;
        private KryptonTrackBar trbTemp;
        private KryptonNumericUpDown[] numTimeout;

        public FrmFillToTempParameter()
            : base("Fill to Temp. Parameters")
        {
            this.trbLevel = addTrackBar("Level [cm]", 0, 100);
            this.trbTemp = addTrackBar("Temperature [°C]", 2, 93);
            this.numTimeout = addTime("Timeout [mm:ss]");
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
        /// Get or set the temperature in °C.
        /// </summary>
        public int Temperature
        {
            get { return trbTemp.Value; }
            set { trbTemp.Value = value; }
        }

        /// <summary>
        /// Get or set the timeout as "m:ss".
        /// </summary>
        public string Timeout
        {
            get { return getTime(numTimeout); }
            // The text goes to setTime as given; its format and checks are those of FrmParameter.
            set { setTime(numTimeout, value); }
        }

        /// <summary>
        /// Reset all values to their minimum.
        /// </summary>
        public void reset()
        {
            trbLevel.Value = trbLevel.Minimum;
            trbTemp.Value = trbTemp.Minimum;
            // Unlike level and temperature, the timeout is reset by handing setTime null, not by
            // setting each control to its minimum.
            setTime(numTimeout, null);
        }
    }
}
