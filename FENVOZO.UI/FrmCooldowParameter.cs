#region USING DIRECTIVES

using System;
using System.ComponentModel;
using System.Windows.Forms;
using FENVOZO.Framework;

using ComponentFactory.Krypton.Toolkit;

using FENVOZO.DataModel;
using FENVOZO.Business;

#endregion

namespace FENVOZO.UI
{
	/// <summary>
	/// Description: Cooldown GUI, which contains the levels, temperature and timeout of a cooldown step
	/// </summary>
    public partial class FrmCooldowParameter: KryptonForm
    {
        /// <summary>
        /// Set while one control of a pair copies its value into the other. The other control's own
        /// ValueChanged then does not copy back, so a change does not bounce between the two.
        /// </summary>
        private bool changeByProgram = false;
        public FrmCooldowParameter()
        {
			InitializeComponent();
			
		}
		#region Level and temperature values
		/// <summary>
		/// Handle textbox changing value event
		/// </summary>
        private void numMin_ValueChanged(object sender, EventArgs e)
        {

            if (!changeByProgram)
            {
	            changeByProgram = true;
	            
	        	// This works only while numMin shows no decimal places, because int.Parse rejects
	        	// text such as "12.5".
	        	trbMin.Value = int.Parse(numMin.Value.ToString());
	        	changeByProgram = false;
            }            
        }
        
        /// <summary>
		/// Handle textbox changing value event
		/// </summary>
        private void numMax_ValueChanged(object sender, EventArgs e)
        {

            
            if (!changeByProgram)
            {
            	changeByProgram = true;
	        	trbMax.Value = int.Parse(numMax.Value.ToString());
	        	changeByProgram = false;
            }
        }   
        
        /// <summary>
		/// Handle textbox changing value event
		/// </summary>
        private void numTemp_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
	        	trbTemp.Value = int.Parse(numTemp.Value.ToString());
	        	changeByProgram = false;
            }
        }
        
         /// <summary>
		/// Handle track bar changing value event
		/// </summary>
        private void trbMin_ValueChanged(object sender, EventArgs e)
        {
            if (!changeByProgram)
            {
                changeByProgram = true;
                // numMin must accept every value trbMin can take, or this assignment throws
                // ArgumentOutOfRangeException.
                numMin.Value = trbMin.Value;
                changeByProgram = false;
            }
        }
        
        /// <summary>
		/// Handle track bar changing value event
		/// </summary>
        private void trbMax_ValueChanged(object sender, EventArgs e)
        {

            if (!changeByProgram)
            {
                changeByProgram = true;
                numMax.Value = trbMax.Value;
                changeByProgram = false;
            }
        }
        
        /// <summary>
		/// Handle track bar changing value event
		/// </summary>
        private void trbTemp_ValueChanged(object sender, EventArgs e)
        {

            if (!changeByProgram)
            {
                changeByProgram = true;
                numTemp.Value = trbTemp.Value;
                changeByProgram = false;
            }
        }
        
        #endregion

        
        #region Handling events 
        
        /// <summary>
		/// Handle button OK clicking event
		/// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only when validation passes. On failure the dialog stays open.
            if (validateData())
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        
        /// <summary>
		/// Handle button Cancel clicking event
		/// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion 
        
        /// <summary>
        /// Get or set the value to the  minimum level track bar control
        /// </summary>
        public int MinimumLevel
        {
            get
            {
                return trbMin.Value;
            }
            set
            {
                // trbMin_ValueChanged copies the new value into numMin, so callers need only set
                // the track bar.
                this.trbMin.Value = value;
            }
        }

        /// <summary>
        /// Get or set the value to the  maximum level track bar control
        /// </summary>
        public int MaximumLevel
        {
            get
            {
                return trbMax.Value;
            }
            set
            {
                this.trbMax.Value = value;
            }
        }

        /// <summary>
        /// Get or set the value to the  temperature track bar control
        /// </summary>
        public int Temperature
        {
            get
            {
                return trbTemp.Value;
            }
            set
            {
                this.trbTemp.Value = value;
            }
        }
        
        /// <summary>
        /// Get or set the value to the  Timeout track bar control
        /// </summary>
        public String Timeout
        {
            get
            {
                // For example, numMM 5 and numSS 7 give "5:07". Seconds are padded to two digits,
                // minutes are not.
                return String.Format("{0}:{1}", numMM.Value, numSS.Value.ToString("00"));
            }
            set
            {
                // Null or empty text leaves both fields unchanged. Any other text must be "m:ss".
                // Without a colon, val[1] throws IndexOutOfRangeException, and a non-number throws
                // FormatException.
                if (!String.IsNullOrEmpty(value))
                {
	                String[] val = value.Split(':');
	                numMM.Value = decimal.Parse(val[0]);
	                numSS.Value = decimal.Parse(val[1]);
                }
            }
        }
        #region Helper function
        /// <summary>
		/// Validate data when OK button is clicked
		/// </summary>
        private bool validateData()
        {
            // Equal levels are refused too, so min must be strictly below max.
            if (MinimumLevel >= MaximumLevel)
            {                
                MyMessageBox.displayError("Min level must be lower than max level", this);
                return false;
            }
            return true;
        }
        
        /// <summary>
		/// Reset all cooldown values to default value
		/// </summary>
        public void reset()
        {
            // Everything goes to its minimum, so after reset min equals max and OK is refused
            // until one of them is moved.
            trbMin.Value = trbMin.Minimum;
            trbMax.Value = trbMax.Minimum;
            trbTemp.Value = trbTemp.Minimum;
            numMM.Value = numMM.Minimum;
            numSS.Value = numSS.Minimum;
        }

        #endregion
    }
}
