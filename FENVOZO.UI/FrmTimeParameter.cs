using ComponentFactory.Krypton.Toolkit;

namespace FENVOZO.UI
{
    /// <summary>
    /// Time of a step, in minutes and seconds.
    /// </summary>
    public class FrmTimeParameter : FrmParameter
    {
        private KryptonNumericUpDown[] numTime;

        public FrmTimeParameter()
            : base("Time Setting")
        {
            // addTime returns the controls behind the mm:ss entry; Time and reset() reach them
            // only through getTime and setTime.
            this.numTime = addTime("Time [mm:ss]");
        }

        /// <summary>
        /// Get or set the time as "m:ss".
        /// </summary>
        public string Time
        {
            get { return getTime(numTime); }
            set { setTime(numTime, value); }
        }

        /// <summary>
        /// Reset the time to 0:00.
        /// </summary>
        public void reset()
        {
            setTime(numTime, null);
        }
    }
}
