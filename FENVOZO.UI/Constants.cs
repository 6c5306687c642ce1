/*
 * Holds process-wide UI values in static members: two grid cell colors, serial link settings, and
 * one cached instance of each parameter and dialog form. The colors are parsed from hex strings on
 * every read. Baud rate and data bits are fixed. Port name and timing values are plain static
 * properties that stay at their defaults (null and 0) until something assigns them. Each form
 * getter creates its form on first read and hands back that same object on every later read, so
 * any state held by a form instance carries over between uses.
 */
using ComponentFactory.Krypton.Toolkit;
using FENVOZO.Business;
using FENVOZO.DataModel;
using FENVOZO.Framework;
using System.Drawing;
using System.Windows.Forms;

namespace FENVOZO.UI
{
    public static class Constants
    {
        public static class CellColor
        {
            /// <summary>
            /// Each read parses the hex string again and returns a fresh Color struct. The value
            /// never changes, so callers can compare or assign it freely without caching it.
            /// </summary>
            public static Color ReadOnly
            {
                get
                {
                    return ColorTranslator.FromHtml("#E8E8E8");
                }
            }
            /// <summary>
            /// Built the same way as ReadOnly: it is re-parsed on every access, with no stored
            /// field behind it.
            /// </summary>
            public static Color Selected
            {
                get
                {
                    return ColorTranslator.FromHtml("#B4E2FE");
                }
            }
        }

        public static class GlobalConfiguration
        {
            /// <summary>
            /// Has no default, so it stays null until assigned. Code that opens a port from this
            /// value needs it set first, presumably by the serial port settings form.
            /// </summary>
            public static string SerialPort { get; set; }
            /// <summary>
            /// Fixed at 9600 with no setter. Unlike SerialPort, a different rate can only be had by
            /// changing this getter.
            /// </summary>
            public static int BaudRate
            {
                get
                {
                    return 9600;
                }
            }
            /// <summary>
            /// Returned as a byte rather than an int. Like BaudRate, it has no setter, so callers
            /// cannot override it at run time.
            /// </summary>
            public static byte DataBits
            {
                get
                {
                    return 8;
                }
            }
            /// <summary>
            /// Auto-properties with no initializer, so these three read as 0 until assigned. Units
            /// are not defined here.
            /// </summary>
            public static int SendTimeout { get; set; }
            public static int ReceiveTimeout { get; set; }
            public static int InterPackageDelayTime { get; set; }
        }

        public static class FormParameter
        {
            /// <summary>
            /// Backing fields for the lazy getters below, all starting null. Nothing in this class
            /// sets a field back to null, so once created, an instance is kept for the rest of the
            /// process.
            /// </summary>
            private static FrmCooldowParameter frmCooldowParameter = null;
            private static FrmFillToTempParameter frmFillToTempParameter = null;
            private static FrmTemperatureParameter frmTemperatureParameter = null;
            private static FrmLevelParameter frmLevelParameter = null;
            private static FrmTimeParameter frmTimeParameter = null;
            private static FrmSpeedParameter frmSpeedParameter = null;
            private static FrmMotorParameter frmMotorParameter = null;
            private static FrmMotorModeSelection frmMotorModeSelection = null;
            private static FrmRenumberParameter frmRenumberParameter = null;
            private static FrmProgramName frmProgramName = null;
            private static FrmSerialPortSetting frmSerialPortSetting = null;
            private static FrmProcess frmProcess = null;
            private static FrmAdminLogin frmAdminLogin = null;
            private static FrmDataCapture frmDataCapture = null;
            /// <summary>
            /// Lazy creation: the first read finds the field null, constructs the form with its
            /// parameterless constructor and stores it. Every later read skips construction and
            /// returns the stored object. Every getter below repeats this pattern for its own
            /// field.
            /// </summary>
            public static FrmCooldowParameter FormCooldowParameter
            {
                get
                {
                    if (frmCooldowParameter == null)
                    {
                        frmCooldowParameter = new FrmCooldowParameter();
                    }
                    return frmCooldowParameter;
                }
            }
            public static FrmFillToTempParameter FormFillToTempParameter
            {
                get
                {
                    if (frmFillToTempParameter == null)
                    {
                        frmFillToTempParameter = new FrmFillToTempParameter();
                    }
                    return frmFillToTempParameter;
                }
            }
            public static FrmTemperatureParameter FormTemperatureParameter
            {
                get
                {
                    if (frmTemperatureParameter == null)
                    {
                        frmTemperatureParameter = new FrmTemperatureParameter();
                    }
                    return frmTemperatureParameter;
                }
            }
            public static FrmLevelParameter FormLevelParameter
            {
                get
                {
                    if (frmLevelParameter == null)
                    {
                        frmLevelParameter = new FrmLevelParameter();
                    }
                    return frmLevelParameter;
                }
            }
            public static FrmTimeParameter FormTimeParameter
            {
                get
                {
                    if (frmTimeParameter == null)
                    {
                        frmTimeParameter = new FrmTimeParameter();
                    }
                    return frmTimeParameter;
                }
            }
            public static FrmSpeedParameter FormSpeedParameter
            {
                get
                {
                    if (frmSpeedParameter == null)
                    {
                        frmSpeedParameter = new FrmSpeedParameter();
                    }
                    return frmSpeedParameter;
                }
            }
            public static FrmMotorParameter FormMotorParameter
            {
                get
                {
                    if (frmMotorParameter == null)
                    {
                        frmMotorParameter = new FrmMotorParameter();
                    }
                    return frmMotorParameter;
                }
            }
            public static FrmMotorModeSelection FormMotorModeSelection
            {
                get
                {
                    if (frmMotorModeSelection == null)
                    {
                        frmMotorModeSelection = new FrmMotorModeSelection();
                    }
                    return frmMotorModeSelection;
                }
            }
            public static FrmRenumberParameter FormRenumberParameter
            {
                get
                {
                    if (frmRenumberParameter == null)
                    {
                        frmRenumberParameter = new FrmRenumberParameter();
                    }
                    return frmRenumberParameter;
                }
            }
            public static FrmProgramName FormProgramName
            {
                get
                {
                    if (frmProgramName == null)
                    {
                        frmProgramName = new FrmProgramName();
                    }
                    return frmProgramName;
                }
            }
            /// <summary>
            /// The same cached form comes back on each read. Values the user entered into it
            /// earlier are still on the instance the next time it is fetched.
            /// </summary>
            public static FrmSerialPortSetting FormSerialPortSetting
            {
                get
                {
                    if (frmSerialPortSetting == null)
                    {
                        frmSerialPortSetting = new FrmSerialPortSetting();
                    }
                    return frmSerialPortSetting;
                }
            }
            public static FrmProcess FormProcess
            {
                get
                {
                    if (frmProcess == null)
                    {
                        frmProcess = new FrmProcess();
                    }
                    return frmProcess;
                }
            }
            public static FrmAdminLogin FormAdminLogin
            {
                get
                {
                    if (frmAdminLogin == null)
                    {
                        frmAdminLogin = new FrmAdminLogin();
                    }
                    return frmAdminLogin;
                }
            }
            /// <summary>
            /// The last getter follows the identical check-create-return sequence. Any new form
            /// added here needs its own static field plus a getter in this shape to be shared the
            /// same way.
            /// </summary>
            public static FrmDataCapture FormDataCapture
            {
                get
                {
                    if (frmDataCapture == null)
                    {
                        frmDataCapture = new FrmDataCapture();
                    }
                    return frmDataCapture;
                }
            }
        }
    }
}
