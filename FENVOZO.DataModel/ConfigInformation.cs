/*
 * Holds a machine's configuration values, each given a fixed default in the constructor, plus a
 * list of motor modes. Every numeric setting is a plain byte or 16-bit integer property that
 * callers read and overwrite freely. Each motor mode carries its own index and three optional byte
 * values, and derives its display name from the index.
 */
using System;
using System.Collections.Generic;


namespace FENVOZO.DataModel
{
    public class ConfigInformation
    {
        public ConfigInformation()
        {
            // Starts empty rather than null, so callers can add modes without a null check.
            this.MotorModes = new List<MotorMode>();
            this.AvailableStep = 350;
            this.NumberOfOutputs = 24;
            this.TotalProgram = 0;
            this.PartialProgram = 0;
            this.WorkingHours = 0;
            this.Language = 0;
            this.Temperature = 99;
            this.MaximumLevel = 100;
            this.MinimumLevel = 10;
            this.AdvanceEnable = true;
            this.MachineEnable = true;
            this.SpinSafetyTime = 40;
            this.MaxSpinRPM = 999;
            this.MaxSpinWaterLevel = 10;
            this.MaintenanceRequest = 450;
            this.TempRegulation = 3;
            // The two load-cell values differ in type: CalibrateLoadCell is signed 8-bit and
            // LoadCellMax is unsigned 16-bit. Both start at zero.
            this.CalibrateLoadCell = 0x00;
            this.LoadCellMax = 0x00;
        }
        public Int16 AvailableStep { get; set; }
        public Int16 NumberOfOutputs { get; set; }
        public Int16 TotalProgram { get; set; }
        public Int16 PartialProgram { get; set; }
        public Int16 WorkingHours { get; set; }
        public byte Language { get; set; }
        public byte Temperature { get; set; }
        public byte MaximumLevel { get; set; }
        public byte MinimumLevel { get; set; }
        public Boolean AdvanceEnable { get; set; }
        public Boolean MachineEnable { get; set; }
        public byte SpinSafetyTime { get; set; }
        public Int16 MaxSpinRPM { get; set; }
        public byte MaxSpinWaterLevel { get; set; }
        public Int16 MaintenanceRequest { get; set; }
        public byte TempRegulation { get; set; }

        public List<MotorMode> MotorModes { get; set; }

        public SByte CalibrateLoadCell { get; set; }
        public UInt16 LoadCellMax { get; set; }

        public class MotorMode
        {
            public Byte MotorModeIndex { get; set; }
            /// <summary>
            /// Read-only and rebuilt on every read from the index, so index 3 gives "Mode 3".
            /// </summary>
            public string Name { get { return "Mode " + this.MotorModeIndex; } }
            /// <summary>
            /// These three are nullable, so a mode can leave any of them unset.
            /// </summary>
            public byte? Forward { get; set; }
            public byte? Pause { get; set; }
            public byte? Revert { get; set; }
        }
    }
}
