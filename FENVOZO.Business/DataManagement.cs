/*
 * Converts between an in-memory machine data model and a binary image of 8192 bytes plus a
 * companion .iwn file of program names. The model holds cycles with per-step settings, programs
 * built from those cycles, and machine configuration. Loading slices the image into a 6302-byte
 * cycle-step block, a 1020-byte program block and a configuration tail. It parses the cycles
 * first, because the program parser links each program's cycle references to the CycleDetail
 * objects that parse created, then reads the configuration and finally attaches names by program
 * index. Saving walks the same model and emits the same layout in the same order, so an offset
 * changed on one side must change on the other. validateData checks a model and reports its cycle
 * problems in one exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENVOZO.DataModel;
using System.IO;
using FENVOZO.Framework;

namespace FENVOZO.Business
{
    /// <summary>
    /// Data information management.
    /// </summary>
    public class DataManagement
    {
        /// <summary>
        /// Get data for new database.
        /// </summary>
        /// <returns></returns>
        public DataInformation getDataInformation()
        {
            // Builds the starting model for a new database: five cycle groups without details and
            // fifteen motor modes with only their index set; no file or buffer is read.
            DataInformation m_data = new DataInformation();
            m_data.CycleInformation = this.getCycleInformation();
            m_data.ConfigurationInformation = this.getConfiguration();

            return m_data;
        }

        /// <summary>
        /// Convert buffer of cycle record to object of data information.
        /// </summary>
        /// <param name="dataBuffer">Buffer of cycle record.</param>
        /// <param name="programNameBuffer">Buffer of program name record.</param>
        /// <returns></returns>
        public DataInformation getDataInformation(byte[] dataBuffer, byte[] programNameBuffer)
        {
            DataInformation m_data = new DataInformation();

            // Both 8186 and 8192 bytes are accepted, since every offset read below stays under
            // 7781; any other length, or a null buffer, returns a model whose parts are left
            // unset.
            if (dataBuffer != null
                && (dataBuffer.Length == 8186 || dataBuffer.Length == 8192))
            {
                // Image offsets: 0 to 6301 hold two marker bytes and the 18-byte step records,
                // 6302 to 7321 the thirty 34-byte program slots, and 7322 onward the
                // configuration. The quick-run block overlaps that tail; its first byte, 7681,
                // belongs to program index 1, because the writer stores each program's quick-run
                // byte at 7680 plus its index.
                byte[] cycleInfoBlock = dataBuffer.Take(6302).ToArray();
                byte[] cycleMasterInfoBlock = dataBuffer.Skip(6302).Take(1020).ToArray();
                byte[] configInfoBlock = dataBuffer.Skip(7322).ToArray();
                byte[] quickRunInfoBlock = dataBuffer.Skip(7681).Take(99).ToArray();

                // Cycles must be parsed first: getProgramInformations looks up each program's
                // cycles among the CycleDetail objects created here, so programs hold references
                // to the same objects as the cycle model, not copies.
                m_data.CycleInformation = this.getCycleInformation(cycleInfoBlock);
                m_data.ProgramInformations = this.getProgramInformations(cycleMasterInfoBlock, m_data.CycleInformation, quickRunInfoBlock);
                m_data.ConfigurationInformation = this.getConfiguration(configInfoBlock);

                // Names come from 64-byte records matched by program index, so they can only be
                // applied once the programs exist.
                this.setProgramName(programNameBuffer, m_data.ProgramInformations);
            }

            return m_data;
        }

        /// <summary>
        /// Convert bytes data from database to data information.
        /// </summary>
        /// <param name="fullFilename">File name.</param>
        /// <returns></returns>
        public DataInformation getDataInformation(string fullFilename)
        {
            DataInformation m_data = new DataInformation();
            byte[] buffer = null;
            
            // The whole file is read into memory at once; a missing or locked file raises the I/O
            // exception from File.OpenRead, which is not caught here.
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fullFilename)))
            {
                buffer = reader.ReadBytes((int)reader.BaseStream.Length);
                reader.Close();
            }
            
            // Same length rule and slicing as the buffer overload; only the source of the names
            // differs, here the sibling file with the .iwn extension.
            if (buffer != null
                && (buffer.Length == 8186 || buffer.Length == 8192))
            {
                byte[] cycleInfoBlock = buffer.Take(6302).ToArray();
                byte[] cycleMasterInfoBlock = buffer.Skip(6302).Take(1020).ToArray();
                byte[] configInfoBlock = buffer.Skip(7322).ToArray();
                byte[] quickRunInfoBlock = buffer.Skip(7681).Take(99).ToArray();

                m_data.CycleInformation = this.getCycleInformation(cycleInfoBlock);
                m_data.ProgramInformations = this.getProgramInformations(cycleMasterInfoBlock, m_data.CycleInformation, quickRunInfoBlock);
                m_data.ConfigurationInformation = this.getConfiguration(configInfoBlock);

                // If that .iwn file does not exist, setProgramName returns without assigning any
                // name.
                this.setProgramName(fullFilename, m_data.ProgramInformations);
            }
            
            return m_data;
        }

        /// <summary>
        /// Save data information to file.
        /// </summary>
        /// <param name="fullFilename">File name.</param>
        /// <param name="dataInfo">Data information.</param>
        public void saveDataInformation(string fullFilename, DataInformation dataInfo)
        {
            // The whole 8192-byte image is built in one list, section by section, so each section
            // must reach its exact size before the next is appended; a longer section would shift
            // every later offset the reader relies on.
            List<byte> m_data = new List<byte>();

            CycleInformation cycleInfo = dataInfo.CycleInformation;

            //cyclewell start value
            m_data.Add(0x90);
            // The reader drops these two marker bytes without checking them, so the first step
            // record starts at offset 2.
            m_data.Add(0xCB);

            // Steps are emitted group by group in list order, then cycle by cycle. Each becomes an
            // 18-byte record: cycle type, cycle index, step number and the 15 bytes from
            // getValueStepOutput. The 6300 bytes after the marker hold at most 350 records.
            foreach (var item in cycleInfo.Groups)
            {
                if (item.Details != null && item.Details.Count > 0)
                {
                    foreach (var subItem in item.Details)
                    {
                        // Every step from 1 to StepCount is written in ascending order, even one
                        // holding no values. The reader sets StepCount from the step number of the
                        // last record it meets for a cycle, so a cycle with StepCount 4 reads back
                        // as 4.
                        for (int i = 1; i <= subItem.StepCount; i++)
                        {
                            // The reader finds the group by comparing this byte with
                            // (byte)CycleType and creates details only for codes 1 to 5, in the
                            // order Prewash, Wash, Spin, Rinse, Unroll.
                            m_data.Add((byte)item.CycleType);
                            m_data.Add((byte)subItem.CycleIndex);
                            m_data.Add((byte)i);
                            m_data.AddRange(this.getValueStepOutput(i, subItem.StepInformation.Groups));
                        }
                    }
                }
            }

            //FF bytes
            while (m_data.Count < 6302)
            {
                // The 0xFF fill also ends the step list: the reader stops at the first record
                // whose cycle-type byte is 0xFF.
                m_data.Add(0xFF);
            }

            // Each program becomes a 34-byte record: program index, total step count, then one
            // (cycle type, cycle index) pair per cycle, padded with 0xFF. The 32 bytes of pairs
            // fit at most 16 cycles, and the 1020-byte block fits 30 programs.
            List<byte> m_dataCycleMaster = new List<byte>();
            List<byte> m_dataProgram = new List<byte>();
            foreach (ProgramInformation item in dataInfo.ProgramInformations)
            {
                m_dataProgram.Add(Convert.ToByte(item.ProgramIndex));  //program index
                // Sum of StepCount over the program's cycles, e.g. cycles of 3 and 5 steps store
                // 8. The reader skips this byte, and Convert.ToByte throws OverflowException for a
                // sum above 255.
                m_dataProgram.Add(Convert.ToByte(item.CycleDetails.Sum(T => T.StepCount)));  //step count
                foreach (CycleInformation.CycleDetail subItem in item.CycleDetails)
                {
                    m_dataProgram.Add(Convert.ToByte(subItem.GroupParent.CycleType));  //cycle type
                    m_dataProgram.Add(Convert.ToByte(subItem.CycleIndex));            //cycle index
                }

                //FF bytes
                while (m_dataProgram.Count < 34)
                {
                    m_dataProgram.Add(0xFF);
                }

                m_dataCycleMaster.AddRange(m_dataProgram.ToArray());
                // The scratch list is reused for every program, so it must be emptied after each
                // copy or the next record would start with the previous one's bytes.
                m_dataProgram.Clear();
            }

            //FF bytes
            while (m_dataCycleMaster.Count < 1020)
            {
                // The reader stops at the first record whose index byte is 0xFF, so this padding
                // ends the program list.
                m_dataCycleMaster.Add(0xFF);
            }

            m_data.AddRange(m_dataCycleMaster.ToArray());

            //config motors
            List<byte> m_dataConfigMotor = new List<byte>();

            // Each motor mode writes 4 bytes: index, forward, pause and revert. The reader expects
            // exactly fifteen entries at configuration offsets 0 to 59, so any other count moves
            // every later field.
            foreach (ConfigInformation.MotorMode motorMode in dataInfo.ConfigurationInformation.MotorModes)
            {
                // A mode with no timings is written as 0xFF 00 00 00; the reader turns a leading
                // 0xFF back into three nulls.
                if ((!motorMode.Forward.HasValue) && (!motorMode.Pause.HasValue) && (!motorMode.Revert.HasValue))
                {
                    m_dataConfigMotor.Add(0xFF);
                    m_dataConfigMotor.Add(0x00);
                    m_dataConfigMotor.Add(0x00);
                    m_dataConfigMotor.Add(0x00);
                }
                else
                {
                    // A missing timing is written as 0, and the reader maps 0 back to null, so a
                    // stored zero and a null both come back as null.
                    m_dataConfigMotor.Add(motorMode.MotorModeIndex);
                    if (motorMode.Forward.HasValue)
                        m_dataConfigMotor.Add(motorMode.Forward.Value);
                    else
                        m_dataConfigMotor.Add(0x00);

                    if (motorMode.Pause.HasValue)
                        m_dataConfigMotor.Add(motorMode.Pause.Value);
                    else
                        m_dataConfigMotor.Add(0x00);

                    if (motorMode.Revert.HasValue)
                        m_dataConfigMotor.Add(motorMode.Revert.Value);
                    else
                        m_dataConfigMotor.Add(0x00);
                }
            }

            //FF bytes
            m_dataConfigMotor.Add(0xFF);
            // This filler, the 0xFF before it and the single 0xFF after it fill configuration
            // offsets 60 to 64, which the reader skips to reach TempRegulation at 65.
            m_dataConfigMotor.Add(0x00);
            m_dataConfigMotor.Add(0x00);
            m_dataConfigMotor.Add(0x00);

            m_dataConfigMotor.Add(0xFF);

            m_data.AddRange(m_dataConfigMotor.ToArray());

            List<byte> m_dataConfigInfo = new List<byte>();

            // TempRegulation lands at configuration offset 65, absolute 7387.
            m_dataConfigInfo.Add(dataInfo.ConfigurationInformation.TempRegulation);

            //10 FF and 4 zero bytes
            for (byte i = 0; i < 14; i++)
            {
                if (i < 10)
                    m_dataConfigInfo.Add(0xFF);
                else
                    m_dataConfigInfo.Add(0x00);
            }

            // MaintenanceRequest is stored little-endian at configuration offsets 80 and 81, low
            // byte first. For 300 (binary 100101100) the low eight bits give 44 and the leftover
            // bit gives 1, so the bytes are 44, 1, and the reader rebuilds 1 × 256 + 44 = 300.
            short m_short = dataInfo.ConfigurationInformation.MaintenanceRequest;

            // Values from 0 to 255 take the else branch: the value, then a zero high byte. A
            // negative value fails there, because castObjectToByte passes it to byte.Parse, which
            // throws OverflowException.
            if (m_short > 255)
            {
                string bin = Convert.ToString(m_short, 2);
                string binByte1 = bin.Substring(bin.Length - 8);
                string binByte2 = bin.Substring(0, bin.Length - 8);

                m_dataConfigInfo.Add(byte.Parse(Convert.ToInt32(binByte1, 2).ToString()));
                m_dataConfigInfo.Add(byte.Parse(Convert.ToInt32(binByte2, 2).ToString()));
            }
            else
            {
                m_dataConfigInfo.Add(this.castObjectToByte(m_short));
                m_dataConfigInfo.Add(0x00);
            }

            //reserved bytes
            m_dataConfigInfo.Add(0x00);
            m_dataConfigInfo.Add(0x00);

            // Language at offset 84 and Temperature at 85, then a 0xFF filler at 86; levels,
            // output count, the two flags and spin safety time follow at 87 to 92.
            m_dataConfigInfo.Add(dataInfo.ConfigurationInformation.Language);
            m_dataConfigInfo.Add(dataInfo.ConfigurationInformation.Temperature);
            //FF byte
            m_dataConfigInfo.Add(0xFF);
            m_dataConfigInfo.Add(dataInfo.ConfigurationInformation.MaximumLevel);
            m_dataConfigInfo.Add(dataInfo.ConfigurationInformation.MinimumLevel);
            m_dataConfigInfo.Add(this.castObjectToByte(dataInfo.ConfigurationInformation.NumberOfOutputs));
            // Flags are stored as 1 or 0; the reader treats any nonzero byte as true.
            m_dataConfigInfo.Add((byte)(dataInfo.ConfigurationInformation.AdvanceEnable ? 1 : 0));
            m_dataConfigInfo.Add((byte)(dataInfo.ConfigurationInformation.MachineEnable ? 1 : 0));
            m_dataConfigInfo.Add(dataInfo.ConfigurationInformation.SpinSafetyTime);

            // MaxSpinRPM is big-endian at offsets 93 and 94, high byte first, the reverse of
            // MaintenanceRequest. For 1200 (binary 10010110000) the leading three bits give 4 and
            // the low eight give 176, so the bytes are 4, 176 and read back as 4 × 256 + 176 =
            // 1200.
            m_short = dataInfo.ConfigurationInformation.MaxSpinRPM;
            if (m_short > 255)
            {
                string bin = Convert.ToString(m_short, 2);
                string binByte1 = bin.Substring(0, bin.Length - 8);
                string binByte2 = bin.Substring(bin.Length - 8);

                m_dataConfigInfo.Add(byte.Parse(Convert.ToInt32(binByte1, 2).ToString()));
                m_dataConfigInfo.Add(byte.Parse(Convert.ToInt32(binByte2, 2).ToString()));
            }
            else
            {
                m_dataConfigInfo.Add(0x00);
                m_dataConfigInfo.Add(this.castObjectToByte(m_short));
            }
            //2 FF bytes
            m_dataConfigInfo.Add(0xFF);
            m_dataConfigInfo.Add(0xFF);

            // With the two 0xFF bytes above, these zeros fill offsets 95 to 99, which the reader
            // skips in one jump of five, putting MaxSpinWaterLevel at offset 100.
            m_dataConfigInfo.Add(0x00);
            m_dataConfigInfo.Add(0x00);
            m_dataConfigInfo.Add(0x00);
            m_dataConfigInfo.Add(dataInfo.ConfigurationInformation.MaxSpinWaterLevel);

            // The configuration section ends at offset 100 (absolute 7422); the rest is padded to
            // 8192 before single bytes are patched in by index.
            m_data.AddRange(m_dataConfigInfo.ToArray());

            //config end section
            while (m_data.Count < 8192)
            {
                m_data.Add(0xFF);
            }

            // Patching by index needs the list to be 8192 long first. Absolute 7424 is
            // configuration offset 102, where the reader takes CalibrateLoadCell; offset 101 stays
            // 0xFF from the padding, matching the filler the reader skips. The sbyte keeps its bit
            // pattern, so -1 is stored as 255.
            m_data[7424] = this.castSByte2Byte(dataInfo.ConfigurationInformation.CalibrateLoadCell);
            // LoadCellMax is big-endian at 7425 and 7426, by the same scheme as MaxSpinRPM; the
            // reader rebuilds it with getCombineByteToUshort.
            ushort m_ushort = dataInfo.ConfigurationInformation.LoadCellMax;
            if (m_ushort > 255)
            {
                string bin = Convert.ToString(m_ushort, 2);
                string binByte1 = bin.Substring(0, bin.Length - 8);
                string binByte2 = bin.Substring(bin.Length - 8);

                m_data[7425] = byte.Parse(Convert.ToInt32(binByte1, 2).ToString());
                m_data[7426] = byte.Parse(Convert.ToInt32(binByte2, 2).ToString());
            }
            else
            {
                m_data[7425] = 0x00;
                m_data[7426] = this.castObjectToByte(m_ushort);
            }

            //update quickrun byte
            dataInfo.ProgramInformations.Where(T => T.QuickRunIndex.HasValue).ToList().ForEach(T =>
            {
                m_data[7424 + 256 + T.ProgramIndex] = T.QuickRunIndex.Value;
            });

            // FileMode.Create replaces any existing file of that name.
            using (BinaryWriter writer = new BinaryWriter(File.Open(fullFilename, FileMode.Create)))
            {
                writer.Write(m_data.ToArray());
                writer.Close();
            }

            //program name
            m_data.Clear();
            // Names go to a separate file of 64-byte records: a zero byte, the program index, then
            // the name in windows-874, cut or zero-padded to 62 bytes. Programs with a blank name
            // get no record, so with no names an empty .iwn file is still written.
            foreach (ProgramInformation item in dataInfo.ProgramInformations)
            {
                if (!string.IsNullOrWhiteSpace(item.ProgramName))
                {
                    m_data.Add(0);
                    m_data.Add(Convert.ToByte(item.ProgramIndex));
                    m_data.AddRange(this.getBytesFromString(item.ProgramName, 62));
                }
            }

            // Only the extension changes, so the name file sits beside the data file, e.g.
            // machine.dat and machine.iwn; setProgramName derives the same path when loading.
            fullFilename = Path.ChangeExtension(new FileInfo(fullFilename).FullName, ".iwn");

            using (BinaryWriter writer = new BinaryWriter(File.Open(fullFilename, FileMode.Create)))
            {
                writer.Write(m_data.ToArray());
                writer.Close();
            }
        }

        /// <summary>
        /// Get block bytes of cycle information.
        /// </summary>
        /// <returns></returns>
        private CycleInformation getCycleInformation()
        {
            // One group per cycle type, in the order Prewash, Wash, Spin, Rinse, Unroll; the byte
            // parser builds the same five groups in the same order.
            CycleInformation m_data = new CycleInformation();
            CycleInformation.CycleGroup group = null;

            group = new CycleInformation.CycleGroup(CycleInformation.CycleType.Prewash);
            m_data.Groups.Add(group);
            group = new CycleInformation.CycleGroup(CycleInformation.CycleType.Wash);
            m_data.Groups.Add(group);
            group = new CycleInformation.CycleGroup(CycleInformation.CycleType.Spin);
            m_data.Groups.Add(group);
            group = new CycleInformation.CycleGroup(CycleInformation.CycleType.Rinse);
            m_data.Groups.Add(group);
            group = new CycleInformation.CycleGroup(CycleInformation.CycleType.Unroll);
            m_data.Groups.Add(group);

            return m_data;
        }

        /// <summary>
        /// Get block bytes of cycle information.
        /// </summary>
        /// <param name="dataStepInfoBlock">Block of data.</param>
        /// <returns></returns>
        private CycleInformation getCycleInformation(byte[] dataStepInfoBlock)
        {
            CycleInformation dataInfo = new CycleInformation();

            // The five groups exist before parsing so each step record can find its group by
            // cycle-type code; groups with no records stay empty.
            CycleInformation.CycleGroup prewashGroup = new CycleInformation.CycleGroup(CycleInformation.CycleType.Prewash);
            dataInfo.Groups.Add(prewashGroup);

            CycleInformation.CycleGroup washGroup = new CycleInformation.CycleGroup(CycleInformation.CycleType.Wash);
            dataInfo.Groups.Add(washGroup);

            CycleInformation.CycleGroup spinGroup = new CycleInformation.CycleGroup(CycleInformation.CycleType.Spin);
            dataInfo.Groups.Add(spinGroup);

            CycleInformation.CycleGroup rinseGroup = new CycleInformation.CycleGroup(CycleInformation.CycleType.Rinse);
            dataInfo.Groups.Add(rinseGroup);

            CycleInformation.CycleGroup unrollGroup = new CycleInformation.CycleGroup(CycleInformation.CycleType.Unroll);
            dataInfo.Groups.Add(unrollGroup);

            // A null block, or one of any other length, yields the five empty groups.
            if (dataStepInfoBlock != null && dataStepInfoBlock.Length == 6302)
            {
                // After the two marker bytes are removed, offset 0 is the first record, and the
                // 6300 remaining bytes are exactly 350 records of 18 bytes.
                List<byte> steps = dataStepInfoBlock.ToList();
                steps.RemoveAt(0);  //remove cw pattern
                steps.RemoveAt(0);  //remove cw pattern

                //each cycle step is 18 bytes
                for (short i = 0; i < steps.Count; i += 18)
                {
                    // Record layout relative to i: 0 cycle type, 1 cycle index, 2 step number, 3
                    // to 5 three output bitmasks, 6 motor mode, 7 temperature setpoint, 8 cooldown
                    // level, 9 filler (not read), 10 and 11 time minutes and seconds, 12 and 13
                    // watchdog, 14 end temperature, 15 end level, 16 and 17 motor speed, high byte
                    // first.
                    var m_step = new
                    {
                        m_cycleMode = steps[i],
                        m_cycleIndex = steps[i + 1],

                        m_stepIndex = steps[i + 2],
                        m_output1 = steps[i + 3],
                        m_output2 = steps[i + 4],
                        m_output3 = steps[i + 5],

                        m_motor_mode = steps[i + 6],
                        m_temperature_setpoint = steps[i + 7],
                        m_cooldown_level = steps[i + 8],
                        m_time_min = steps[i + 10],
                        m_time_sec = steps[i + 11],
                        m_watchdog_min = steps[i + 12],
                        m_watchdog_sec = steps[i + 13],
                        m_temperature = steps[i + 14],
                        m_level = steps[i + 15],
                        m_motor_speed = this.getCombineByte(steps[i + 16], steps[i + 17])
                    };

                    //stop when end group
                    if (m_step.m_cycleMode == 0xFF)
                    {
                        break;
                    }

                    // Consecutive records of one cycle must reach the same detail, so it is looked
                    // up first. The branches below create one only when none is found, which keeps
                    // each group to one detail per cycle index.
                    CycleInformation.CycleDetail detailInfo = null;

                    //search index of cycle detail
                    var detailGroup = dataInfo.Groups.SingleOrDefault(T => (byte)T.CycleType == m_step.m_cycleMode);
                    if (detailGroup != null)
                        detailInfo = detailGroup.Details.SingleOrDefault(T => T.CycleIndex == m_step.m_cycleIndex);

                    // All steps of a cycle share one StepInformation: the first record creates a
                    // fresh template from getStepInformations, and later records reuse it,
                    // appending values tagged with their step number.
                    StepInformation m_stepInformation = null;

                    if (detailInfo != null && detailInfo.StepInformation != null)
                        m_stepInformation = detailInfo.StepInformation;
                    else
                        m_stepInformation = this.getStepInformations();

                    // Single throws unless exactly one group of each type exists;
                    // getStepInformations builds exactly one of each.
                    var m_stepGroupOutput = m_stepInformation.Groups.Single(T => T.StepGroupType == StepInformation.StepGroupType.Outputs);
                    var m_stepGroupSpecialFunctions = m_stepInformation.Groups.Single(T => T.StepGroupType == StepInformation.StepGroupType.SpecialFunctions);
                    var m_stepGroupEndStep = m_stepInformation.Groups.Single(T => T.StepGroupType == StepInformation.StepGroupType.EndOfStep);
                    var m_stepGroupOthers = m_stepInformation.Groups.Single(T => T.StepGroupType == StepInformation.StepGroupType.Others);
                    var m_stepGroupMotor = m_stepInformation.Groups.Single(T => T.StepGroupType == StepInformation.StepGroupType.Motor);

                    //set cycle type and step index
                    if (m_step.m_cycleMode == 0x01)
                    {
                        if (detailInfo == null)
                        {
                            detailInfo = new CycleInformation.CycleDetail(prewashGroup);
                            detailInfo.StepInformation = m_stepInformation;
                            detailInfo.CycleIndex = m_step.m_cycleIndex;

                            prewashGroup.Details.Add(detailInfo);
                        }
                    }
                    else if (m_step.m_cycleMode == 0x02)
                    {
                        if (detailInfo == null)
                        {
                            detailInfo = new CycleInformation.CycleDetail(washGroup);
                            detailInfo.StepInformation = m_stepInformation;
                            detailInfo.CycleIndex = m_step.m_cycleIndex;

                            washGroup.Details.Add(detailInfo);
                        }
                    }
                    else if (m_step.m_cycleMode == 0x03)
                    {
                        if (detailInfo == null)
                        {
                            detailInfo = new CycleInformation.CycleDetail(spinGroup);
                            detailInfo.StepInformation = m_stepInformation;
                            detailInfo.CycleIndex = m_step.m_cycleIndex;

                            spinGroup.Details.Add(detailInfo);
                        }
                    }
                    else if (m_step.m_cycleMode == 0x04)
                    {
                        if (detailInfo == null)
                        {
                            detailInfo = new CycleInformation.CycleDetail(rinseGroup);
                            detailInfo.StepInformation = m_stepInformation;
                            detailInfo.CycleIndex = m_step.m_cycleIndex;

                            rinseGroup.Details.Add(detailInfo);
                        }
                    }
                    else if (m_step.m_cycleMode == 0x05)
                    {
                        if (detailInfo == null)
                        {
                            detailInfo = new CycleInformation.CycleDetail(unrollGroup);
                            detailInfo.StepInformation = m_stepInformation;
                            detailInfo.CycleIndex = m_step.m_cycleIndex;

                            unrollGroup.Details.Add(detailInfo);
                        }
                    }

                    // Overwritten by every record, so StepCount ends as the step number of the
                    // cycle's last record. Records numbered 1, 2, 3 give StepCount 3, matching the
                    // writer, which emits steps 1 to StepCount in order.
                    detailInfo.StepCount = m_step.m_stepIndex;

                    // The three output bytes are unpacked bit by bit into the Outputs group and,
                    // for three of the bits, the Special Functions group.
                    this.setOutputs1(m_stepGroupOutput, m_stepGroupSpecialFunctions, m_step.m_stepIndex, m_step.m_output1);
                    this.setOutputs2(m_stepGroupOutput, m_stepGroupSpecialFunctions, m_step.m_stepIndex, m_step.m_output2);
                    this.setOutputs3(m_stepGroupOutput, m_step.m_stepIndex, m_step.m_output3);

                    // Details are indexed by list position, as getStepInformations orders them:
                    // Motor 0 is Mode, Others 1 Temperature Setpoint, Others 0 Cooldown level.
                    // getValue turns a 0xFF byte into null.
                    m_stepGroupMotor.Details[0].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getValue(m_step.m_motor_mode) });
                    m_stepGroupOthers.Details[1].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getValue(m_step.m_temperature_setpoint) });
                    m_stepGroupOthers.Details[0].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getValue(m_step.m_cooldown_level) });

                    // End-of-step positions: 2 Time, 3 Watchdog, 1 Temp.(C), 0 Level. Times become
                    // "m:ss" strings, or null when either byte is 0xFF.
                    m_stepGroupEndStep.Details[2].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getTime(m_step.m_time_min, m_step.m_time_sec) });
                    m_stepGroupEndStep.Details[3].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getTime(m_step.m_watchdog_min, m_step.m_watchdog_sec) });

                    m_stepGroupEndStep.Details[1].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getValue(m_step.m_temperature) });
                    m_stepGroupEndStep.Details[0].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getValue(m_step.m_level) });

                    // The speed bytes were combined into a signed 16-bit value, so 0xFF 0xFF
                    // arrives as -1 and is stored as null.
                    m_stepGroupMotor.Details[1].Values.Add(new StepInformation.StepDetailValue() { StepIndex = m_step.m_stepIndex, Value = this.getValueFor2Byte(m_step.m_motor_speed) });
                }
            }

            return dataInfo;
        }

        /// <summary>
        /// Get block bytes of program information.
        /// </summary>
        /// <param name="dataCycleInfoBlock">Block of data.</param>
        /// <param name="cycleInfo">Cycle information.</param>
        /// <param name="byteOfQuickRun">Block of quick run indexes.</param>
        /// <returns></returns>
        private List<ProgramInformation> getProgramInformations(byte[] dataCycleInfoBlock, CycleInformation cycleInfo, byte[] byteOfQuickRun)
        {
            // Each 34-byte record holds the program index, a step-count byte ignored here, and up
            // to 16 (cycle type, cycle index) pairs that refer to cycles already parsed into
            // cycleInfo.
            List<ProgramInformation> programCycles = new List<ProgramInformation>();

            // A null block, or one of any other length, yields an empty list.
            if (dataCycleInfoBlock != null && dataCycleInfoBlock.Length == 1020)
            {
                for (short i = 0; i < dataCycleInfoBlock.Length; i += 34)
                {
                    // Parsing stops at the first record whose index byte is 0xFF, which is the
                    // writer's padding.
                    byte byteOfProgram = dataCycleInfoBlock[i];
                    
                    //stop when end group
                    if (byteOfProgram == 0xFF)
                    {
                        break;
                    }

                    //parse to program module
                    ProgramInformation program = new ProgramInformation();

                    // Program indexes from 1 to 99 address the 99-byte quick-run block; index 1
                    // reads its first byte, and a stored 0xFF means no quick-run index.
                    program.ProgramIndex = byteOfProgram;
                    program.QuickRunIndex = byteOfQuickRun[byteOfProgram - 1];
                    if (program.QuickRunIndex == 0xff)
                        program.QuickRunIndex = null;

                    programCycles.Add(program);

                    //move pass program index
                    short m_skip = Convert.ToInt16(i + 2);
                    for (short j = m_skip; j < i + 34; j += 2)
                    {
                        var m_cycleInfo = new
                        {
                            //cycle 1 2 3
                            m_cycleMode = dataCycleInfoBlock[j],

                            //a well 1 2 3 ...
                            m_cycleIndex = dataCycleInfoBlock[j + 1]
                        };

                        //in case of cycle mode is ff stop the for loop
                        if (m_cycleInfo.m_cycleMode == 0xFF)
                        {
                            break;
                        }

                        // Single throws when the cycle-type byte matches none of the five groups.
                        // The detail found is the object getCycleInformation created, so the
                        // program shares it with the cycle model.
                        CycleInformation.CycleDetail cycleInformation = cycleInfo.Groups
                                                                                .Single(T => (byte)T.CycleType == m_cycleInfo.m_cycleMode).Details
                                                                                .SingleOrDefault(T => T.CycleIndex == m_cycleInfo.m_cycleIndex);

                        program.CycleDetails.Add(cycleInformation);
                    }
                }
            }

            return programCycles;
        }

        /// <summary>
        /// Get block bytes of step information.
        /// </summary>
        /// <returns></returns>
        public StepInformation getStepInformations()
        {
            // Builds the empty step template: Outputs (20 details), Special Functions (3), End of
            // step (4), Others (2) and Motor (2), in that order. SortIndex numbers groups from 1
            // and restarts at 1 inside each group, so a detail's SortIndex is its list position
            // plus one. The reader indexes Details by position and the writer by SortIndex, and
            // both depend on this.
            StepInformation m_data = new StepInformation();
            StepInformation.StepGroup group = null;
            StepInformation.StepDetail detail = null;

            int m_sortIndex = 0;
            int m_sortIndexEach;

            m_sortIndexEach = 0;
            group = new StepInformation.StepGroup(StepInformation.StepGroupType.Outputs);
            group.Name = "Outputs";
            group.SortIndex = ++m_sortIndex;

            // The Outputs order drives the bit packing: SortIndex 1 to 7 go into the first output
            // byte, 8 to 12 into the second, and 13 to 20 into the third.
            detail = new StepInformation.StepDetail(group);
            detail.Name = "Drain";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Cool water";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Hot water";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 1";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 2";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 3";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 4";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 5 (Hard Water)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Aux. Fill (Rly 11)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem Flush (Rly 12)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Balance (Rly 13)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Brake (Rly 16)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 6 (Rly 17)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 7 (Rly 18)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Chem 8 (Rly 19)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Drain B (Rly 20)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Relay 21";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Relay 22 (Buzzer)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Relay 23 (Cool Spray)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Relay 24 (Hot Spray)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            m_data.Groups.Add(group);

            m_sortIndexEach = 0;
            group = new StepInformation.StepGroup(StepInformation.StepGroupType.SpecialFunctions);
            group.Name = "Special Functions";
            group.SortIndex = ++m_sortIndex;

            // Special functions are saved as single bits: Cooldown and Fill to Temp. in the second
            // output byte, Heating in the first.
            detail = new StepInformation.StepDetail(group);
            detail.Name = "Cooldown";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Fill to Temp.";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Heating";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            m_data.Groups.Add(group);

            m_sortIndexEach = 0;
            group = new StepInformation.StepGroup(StepInformation.StepGroupType.EndOfStep);
            group.Name = "End of step";
            group.SortIndex = ++m_sortIndex;

            // Level and Cooldown level are heights and the two temperatures use °C. Both times are
            // held as "min:sec" strings, which the writer splits and the reader rebuilds.
            detail = new StepInformation.StepDetail(group);
            detail.Name = "Level";
            detail.UnitName = "[cm]";
            detail.UnitType = StepInformation.UnitType.Height;
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Temp.(C)";
            detail.UnitName = "[°C]";
            detail.UnitType = StepInformation.UnitType.Temperature;
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Time";
            detail.UnitName = "min:sec";
            detail.UnitType = StepInformation.UnitType.Time;
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Watchdog";
            detail.UnitName = "min:sec";
            detail.UnitType = StepInformation.UnitType.Time;
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            m_data.Groups.Add(group);

            m_sortIndexEach = 0;
            group = new StepInformation.StepGroup(StepInformation.StepGroupType.Others);
            group.Name = "Others";
            group.SortIndex = ++m_sortIndex;

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Cooldown level";
            detail.UnitName = "[cm]";
            detail.UnitType = StepInformation.UnitType.Height;
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Temperature Setpoint";
            detail.UnitName = "[°C]";
            detail.UnitType = StepInformation.UnitType.Temperature;
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            m_data.Groups.Add(group);

            m_sortIndexEach = 0;
            group = new StepInformation.StepGroup(StepInformation.StepGroupType.Motor);
            group.Name = "Motor";
            group.SortIndex = ++m_sortIndex;

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Mode";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            detail = new StepInformation.StepDetail(group);
            detail.Name = "Speed (RPM)";
            detail.SortIndex = ++m_sortIndexEach;
            group.Details.Add(detail);

            m_data.Groups.Add(group);

            return m_data;
        }

        /// <summary>
        /// Get block bytes of each step in cycle information.
        /// </summary>
        /// <param name="stepIndex"></param>
        /// <param name="stepGroups"></param>
        /// <returns></returns>
        private byte[] getValueStepOutput(int stepIndex, List<StepInformation.StepGroup> stepGroups)
        {
            // Produces the 15 value bytes of one step record for the given step number: three
            // output bitmasks, motor mode, temperature setpoint, cooldown level, a 0xFF filler,
            // time, watchdog, end temperature, end level and a two-byte motor speed. A missing
            // value is written as 0xFF (0xFF 0xFF for two-byte fields), which the reader turns
            // back into null.
            List<byte> m_bytes = new List<byte>();
            // Bits are collected as "0" and "1" strings, most significant first, by inserting each
            // new bit at the front; the joined string is then parsed in base 2 into one byte.
            List<string> m_bits = new List<string>();

            List<StepInformation.StepDetail> detailsOutput = stepGroups.Single(T => T.StepGroupType == StepInformation.StepGroupType.Outputs).Details;
            List<StepInformation.StepDetail> detailsMotor = stepGroups.Single(T => T.StepGroupType == StepInformation.StepGroupType.Motor).Details;
            List<StepInformation.StepDetail> detailsOther = stepGroups.Single(T => T.StepGroupType == StepInformation.StepGroupType.Others).Details;
            List<StepInformation.StepDetail> detailsEndOfStep = stepGroups.Single(T => T.StepGroupType == StepInformation.StepGroupType.EndOfStep).Details;
            // Special functions are looked up by SortIndex: 3 is Heating, 1 Cooldown, 2 Fill to
            // Temp. Only whether a value exists for the step is written.
            StepInformation.StepDetail detailTemper1 = stepGroups.Single(T => T.StepGroupType == StepInformation.StepGroupType.SpecialFunctions).Details.Single(T => T.SortIndex == 3);
            StepInformation.StepDetail detailWater = stepGroups.Single(T => T.StepGroupType == StepInformation.StepGroupType.SpecialFunctions).Details.Single(T => T.SortIndex == 1);
            StepInformation.StepDetail detailTemper2 = stepGroups.Single(T => T.StepGroupType == StepInformation.StepGroupType.SpecialFunctions).Details.Single(T => T.SortIndex == 2);

            StepInformation.StepDetailValue m_value;

            string[] time;

            // The loop relies on detailsOutput being in SortIndex order 1 to 20, as
            // getStepInformations builds it.
            foreach (StepInformation.StepDetail item in detailsOutput)
            {
                // Tracing the front insertion: after SortIndex 1 to 3 the list reads Hot, Cool,
                // Drain. Heating is pushed in front, then SortIndex 4 to 7, giving Chem4 Chem3
                // Chem2 Chem1 Heating Hot Cool Drain. Drain is bit 0 (value 1) and Chem 4 bit 7
                // (value 128), as setOutputs1 reads them.
                if (item.SortIndex <= 7)
                {
                    // SingleOrDefault allows at most one value per step number in each detail; a
                    // duplicate throws InvalidOperationException.
                    m_value = item.Values.SingleOrDefault(T => T.StepIndex == stepIndex);
                    if (m_value != null && m_value.Value != null)
                    {
                        m_bits.Insert(0, "1");
                    }
                    else
                    {
                        m_bits.Insert(0, "0");
                    }

                    if (item.SortIndex == 3)
                    {
                        m_value = detailTemper1.Values.SingleOrDefault(T => T.StepIndex == stepIndex);
                        if (m_value != null && m_value.Value != null)
                        {
                            m_bits.Insert(0, "1");
                        }
                        else
                        {
                            m_bits.Insert(0, "0");
                        }
                    }

                    // The first byte is emitted only once SortIndex 7 has been handled, so it
                    // holds the bits gathered for SortIndex 1 to 7 plus Heating.
                    if (item.SortIndex == 7)
                    {
                        m_bytes.Add(Convert.ToByte(Convert.ToInt32(String.Join("", m_bits.ToArray()), 2)));
                        m_bits.Clear();
                    }
                }

                // Second byte: Chem 5 becomes bit 0, Aux bit 2, Chem Flush bit 3 and Balance bit
                // 4. Brake (SortIndex 12) is inserted at position 3 of the four-entry list, which
                // places it at bit 1, between Chem 5 and Aux.
                if (item.SortIndex >= 8 && item.SortIndex <= 12)
                {
                    m_value = item.Values.SingleOrDefault(T => T.StepIndex == stepIndex);
                    if (m_value != null && m_value.Value != null)
                    {
                        if (item.SortIndex == 12)
                            m_bits.Insert(3, "1");
                        else
                            m_bits.Insert(0, "1");
                    }
                    else
                    {
                        if (item.SortIndex == 12)
                            m_bits.Insert(3, "0");
                        else
                            m_bits.Insert(0, "0");
                    }

                    // After Brake, a constant 1 becomes bit 5 (value 32), then Cooldown bit 6 and
                    // Fill to Temp. bit 7; the reader ignores bit 5. With only Chem 5 and Cooldown
                    // set, the byte is 1 + 32 + 64 = 97.
                    if (item.SortIndex == 12)
                    {
                        m_bits.Insert(0, "1");

                        m_value = detailWater.Values.SingleOrDefault(T => T.StepIndex == stepIndex);
                        if (m_value != null && m_value.Value != null)
                        {
                            m_bits.Insert(0, "1");
                        }
                        else
                        {
                            m_bits.Insert(0, "0");
                        }

                        m_value = detailTemper2.Values.SingleOrDefault(T => T.StepIndex == stepIndex);
                        if (m_value != null && m_value.Value != null)
                        {
                            m_bits.Insert(0, "1");
                        }
                        else
                        {
                            m_bits.Insert(0, "0");
                        }

                        m_bytes.Add(Convert.ToByte(Convert.ToInt32(String.Join("", m_bits.ToArray()), 2)));
                        m_bits.Clear();
                    }
                }

                // Third byte: SortIndex 13 to 20 become bits 0 to 7, Chem 6 lowest and Relay 24
                // highest, as setOutputs3 reads them.
                if (item.SortIndex >= 13 && item.SortIndex <= 20)
                {
                    m_value = item.Values.SingleOrDefault(T => T.StepIndex == stepIndex);
                    if (m_value != null && m_value.Value != null)
                    {
                        m_bits.Insert(0, "1");
                    }
                    else
                    {
                        m_bits.Insert(0, "0");
                    }

                    if (item.SortIndex == 20)
                    {
                        m_bytes.Add(Convert.ToByte(Convert.ToInt32(String.Join("", m_bits.ToArray()), 2)));
                        m_bits.Clear();
                    }
                }
            }

            // Motor mode; a stored value must parse as an integer from 0 to 255, or
            // castObjectToByte throws.
            m_value = detailsMotor.Single(T => T.SortIndex == 1).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                m_bytes.Add(this.castObjectToByte(m_value.Value));
            }
            else
            {
                m_bytes.Add(0xFF);
            }

            // Temperature setpoint, then cooldown level, in the order the reader takes record
            // offsets 7 and 8.
            m_value = detailsOther.Single(T => T.SortIndex == 2).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                m_bytes.Add(this.castObjectToByte(m_value.Value));
            }
            else
            {
                m_bytes.Add(0xFF);
            }

            m_value = detailsOther.Single(T => T.SortIndex == 1).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                m_bytes.Add(this.castObjectToByte(m_value.Value));
            }
            else
            {
                m_bytes.Add(0xFF);
            }

            // Filler at record offset 9, which the reader skips.
            m_bytes.Add(0xFF);

            // Time and watchdog values must be "minutes:seconds" strings, as getTime produces;
            // each part must parse as a byte, so minutes above 255 throw.
            m_value = detailsEndOfStep.Single(T => T.SortIndex == 3).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                time = m_value.Value.ToString().Split(new char[] { ':' });
                m_bytes.Add(byte.Parse(time[0]));
                m_bytes.Add(byte.Parse(time[1]));
            }
            else
            {
                m_bytes.Add(0xFF);
                m_bytes.Add(0xFF);
            }

            m_value = detailsEndOfStep.Single(T => T.SortIndex == 4).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                time = m_value.Value.ToString().Split(new char[] { ':' });
                m_bytes.Add(byte.Parse(time[0]));
                m_bytes.Add(byte.Parse(time[1]));
            }
            else
            {
                m_bytes.Add(0xFF);
                m_bytes.Add(0xFF);
            }

            // End temperature (SortIndex 2) comes before end level (SortIndex 1), matching record
            // offsets 14 and 15.
            m_value = detailsEndOfStep.Single(T => T.SortIndex == 2).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                m_bytes.Add(this.castObjectToByte(m_value.Value));
            }
            else
            {
                m_bytes.Add(0xFF);
            }

            m_value = detailsEndOfStep.Single(T => T.SortIndex == 1).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                m_bytes.Add(this.castObjectToByte(m_value.Value));
            }
            else
            {
                m_bytes.Add(0xFF);
            }

            // Speed is big-endian, high byte then low. Values up to 255 give 0 then the value;
            // larger ones are split in binary, so 1500 (binary 10111011100) gives 5 and 220.
            m_value = detailsMotor.Single(T => T.SortIndex == 2).Values.SingleOrDefault(T => T.StepIndex == stepIndex);
            if (m_value != null && m_value.Value != null)
            {
                int tempVal = int.Parse(m_value.Value.ToString());
                if (tempVal > 255)
                {
                    string bin = Convert.ToString(tempVal, 2);
                    string binByte1 = bin.Substring(0, bin.Length - 8);
                    string binByte2 = bin.Substring(bin.Length - 8);

                    m_bytes.Add(byte.Parse(Convert.ToInt32(binByte1, 2).ToString()));
                    m_bytes.Add(byte.Parse(Convert.ToInt32(binByte2, 2).ToString()));
                }
                else
                {
                    m_bytes.Add(0x00);
                    m_bytes.Add(this.castObjectToByte(m_value.Value));   //motor speed
                }

            }
            else
            {
                m_bytes.Add(0xFF);
                m_bytes.Add(0xFF);
            }

            return m_bytes.ToArray();
        }

        /// <summary>
        /// Unpacks the first output byte into Drain, Cool water, Hot water, Chem 1 to Chem 4 and
        /// the Heating special function. Each detail gets one value for this step: 1 when its bit
        /// is set, null otherwise.
        /// </summary>
        private void setOutputs1(StepInformation.StepGroup stepGroupOutputs, StepInformation.StepGroup stepGroupSpecialFunctions, int stepIndex, byte m_output)
        {
            // Padding to 8 characters makes bins[0] the most significant bit and bins[7] the
            // least. For 0x05 (00000101), Drain and Hot water get 1 and the rest null.
            string bins = Convert.ToString(m_output, 2).PadLeft(8, '0');

            stepGroupOutputs.Details[0].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[7]) });    //bit7 --> drain
            stepGroupOutputs.Details[1].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[6]) });    //bit6 --> coolwater
            stepGroupOutputs.Details[2].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[5]) });    //bit5 --> hotwater
            stepGroupSpecialFunctions.Details[2].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[4]) });    //bit4 --> temper1
            stepGroupOutputs.Details[3].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[3]) });    //bit3 --> chem1
            stepGroupOutputs.Details[4].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[2]) });    //bit2 --> chem2
            stepGroupOutputs.Details[5].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[1]) });    //bit1 --> chem3
            stepGroupOutputs.Details[6].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[0]) });    //bit0 --> chem4
        }

        /// <summary>
        /// Unpacks the second output byte into Chem 5, Brake, Aux. Fill, Chem Flush, Balance,
        /// Cooldown and Fill to Temp. Details are indexed out of list order because the bit
        /// positions do not follow SortIndex.
        /// </summary>
        private void setOutputs2(StepInformation.StepGroup stepGroupOutputs, StepInformation.StepGroup stepGroupSpecialFunctions, int stepIndex, byte m_output)
        {
            // bins[2], the constant bit 5 the writer always sets, is not read.
            string bins = Convert.ToString(m_output, 2).PadLeft(8, '0');

            stepGroupOutputs.Details[7].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[7]) });    //bit7 --> chem5
            stepGroupOutputs.Details[11].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[6]) }); //bit6 --> brake
            stepGroupOutputs.Details[8].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[5]) });  //bit5 --> aux
            stepGroupOutputs.Details[9].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[4]) });  //bit4 --> chemflush
            stepGroupOutputs.Details[10].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[3]) }); //bit3 --> balance
            stepGroupSpecialFunctions.Details[0].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[1]) }); //bit1 --> cool down
            stepGroupSpecialFunctions.Details[1].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[0]) }); //bit0 --> fill temper
        }

        /// <summary>
        /// Unpacks the third output byte into Outputs positions 12 to 19 (Chem 6 to Relay 24), the
        /// least significant bit going to the lowest position.
        /// </summary>
        private void setOutputs3(StepInformation.StepGroup stepGroupOutputs, int stepIndex, byte m_output)
        {
            string bins = Convert.ToString(m_output, 2).PadLeft(8, '0');

            stepGroupOutputs.Details[12].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[7]) });
            stepGroupOutputs.Details[13].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[6]) });
            stepGroupOutputs.Details[14].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[5]) });
            stepGroupOutputs.Details[15].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[4]) });
            stepGroupOutputs.Details[16].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[3]) });
            stepGroupOutputs.Details[17].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[2]) });
            stepGroupOutputs.Details[18].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[1]) });
            stepGroupOutputs.Details[19].Values.Add(new StepInformation.StepDetailValue() { StepIndex = stepIndex, Value = getBitValue(bins[0]) });
        }

        /// <summary>
        /// Loads names from the .iwn file beside the data file; a missing file leaves every program
        /// untouched.
        /// </summary>
        private void setProgramName(string fullFilename, List<ProgramInformation> programInformations)
        {
            fullFilename = Path.ChangeExtension(new FileInfo(fullFilename).FullName, ".iwn");

            if (File.Exists(fullFilename))
            {
                byte[] buffer = null;

                using (BinaryReader reader = new BinaryReader(File.OpenRead(fullFilename)))
                {
                    buffer = reader.ReadBytes((int)reader.BaseStream.Length);
                    reader.Close();
                }

                // Records are 64 bytes: byte 1 is the program index and bytes 2 to 63 the name.
                // Integer division drops any trailing partial record.
                int maxRepeat = buffer.Length / 64;
                for (int i = 0; i < maxRepeat; i++)
                {
                    byte[] m_program = buffer.Skip(i * 64).Take(64).ToArray();

                    // Records whose index matches no program are ignored; SingleOrDefault throws
                    // if two programs share an index.
                    ProgramInformation dataInfo = programInformations.SingleOrDefault(T => T.ProgramIndex == m_program[1]);

                    if (dataInfo != null)
                        dataInfo.ProgramName = this.getStringFromBytes(m_program.Skip(2).ToArray());
                }
            }
        }

        /// <summary>
        /// Set program name from the program name buffer.
        /// </summary>
        /// <param name="dataBuffer"></param>
        /// <param name="programInformations"></param>
        private void setProgramName(byte[] dataBuffer, List<ProgramInformation> programInformations)
        {
            // Unlike the file overload, a buffer that is null, empty or not a whole number of
            // 64-byte records is ignored entirely.
            if (dataBuffer != null && dataBuffer.Length > 0 && dataBuffer.Length % 64 == 0)
            {
                int maxRepeat = dataBuffer.Length / 64;
                for (int i = 0; i < maxRepeat; i++)
                {
                    byte[] m_program = dataBuffer.Skip(i * 64).Take(64).ToArray();

                    ProgramInformation dataInfo = programInformations.SingleOrDefault(T => T.ProgramIndex == m_program[1]);

                    if (dataInfo != null)
                        dataInfo.ProgramName = this.getStringFromBytes(m_program.Skip(2).ToArray());
                }
            }
        }


        /// <summary>
        /// Get block bytes of configuration information.
        /// </summary>
        /// <returns></returns>
        private ConfigInformation getConfiguration()
        {
            // Fifteen motor modes numbered 1 to 15, the count the reader and writer also use.
            ConfigInformation m_data = new ConfigInformation();

            for (byte j = 1; j <= 15; j++)
            {
                var m_motorMode = new ConfigInformation.MotorMode();
                m_motorMode.MotorModeIndex = j;

                m_data.MotorModes.Add(m_motorMode);
            }

            return m_data;
        }

        /// <summary>
        /// Get block bytes of configuration information.
        /// </summary>
        /// <param name="dataConfigBlock">Block of data.</param>
        /// <returns></returns>
        private ConfigInformation getConfiguration(byte[] dataConfigBlock)
        {
            // Offsets are relative to the configuration block at absolute 7322 and mirror the
            // writer: motor modes 0 to 59, TempRegulation 65, MaintenanceRequest 80 and 81,
            // Language 84, Temperature 85, levels, output count, flags and spin safety time 87 to
            // 92, MaxSpinRPM 93 and 94, MaxSpinWaterLevel 100, CalibrateLoadCell 102, LoadCellMax
            // 103 and 104.
            ConfigInformation dataInfo = new ConfigInformation();

            short i = 0;

            for (byte j = 1; j <= 15; j++)
            {
                var motorMode = new ConfigInformation.MotorMode();
                motorMode.MotorModeIndex = j;

                dataInfo.MotorModes.Add(motorMode);

                // The index byte of each 4-byte entry is only tested for 0xFF; the mode number
                // comes from the loop counter j.
                i = Convert.ToInt16((j - 1) * 4);
                if (dataConfigBlock[i] == 0xFF)
                {
                    motorMode.Forward = null;
                    motorMode.Pause = null;
                    motorMode.Revert = null;
                }
                else
                {
                    // A zero timing byte is read as null.
                    if (dataConfigBlock[i + 1] > 0)
                        motorMode.Forward = dataConfigBlock[i + 1];
                    else
                        motorMode.Forward = null;

                    if (dataConfigBlock[i + 2] > 0)
                        motorMode.Pause = dataConfigBlock[i + 2];
                    else
                        motorMode.Pause = null;

                    if (dataConfigBlock[i + 3] > 0)
                        motorMode.Revert = dataConfigBlock[i + 3];
                    else
                        motorMode.Revert = null;
                }
            }

            // 60 is the end of the fifteen entries; the extra 5 skip the 0xFF 00 00 00 terminator
            // and the 0xFF after it.
            i = 60;
            i += 5;

            dataInfo.TempRegulation = dataConfigBlock[i++];

            //skip next 14 bytes
            i += 14;

            // Little-endian: byte i is low and byte i + 1 high, so the bytes 44, 1 give 300.
            dataInfo.MaintenanceRequest = this.getCombineByte(dataConfigBlock[i + 1], dataConfigBlock[i]);
            
            i += 2;

            //skip 2 reserved bytes
            i += 2;

            dataInfo.Language = dataConfigBlock[i++];
            dataInfo.Temperature = dataConfigBlock[i++];


            i++;  //skip FF byte


            dataInfo.MaximumLevel = dataConfigBlock[i++];
            dataInfo.MinimumLevel = dataConfigBlock[i++];
            dataInfo.NumberOfOutputs = dataConfigBlock[i++];
            dataInfo.AdvanceEnable = dataConfigBlock[i++] > 0;
            dataInfo.MachineEnable = dataConfigBlock[i++] > 0;
            dataInfo.SpinSafetyTime = dataConfigBlock[i++];

            // Big-endian, the reverse of MaintenanceRequest: the bytes 4, 176 give 1200.
            // getCombineByte returns a signed short, so a high byte of 128 or more yields a
            // negative value.
            dataInfo.MaxSpinRPM = this.getCombineByte(dataConfigBlock[i], dataConfigBlock[i + 1]);

            i += 2;

            //skip 2 FF bytes and 3 reserved bytes
            i += 5;

            dataInfo.MaxSpinWaterLevel = dataConfigBlock[i++];

            i++;  //skip FF byte

            // Offset 102 holds a signed byte, so 255 reads as -1.
            dataInfo.CalibrateLoadCell = this.castByte2SByte(dataConfigBlock[i++]);
            // LoadCellMax is unsigned, so 0xFF 0xFF reads as 65535, not -1.
            dataInfo.LoadCellMax = this.getCombineByteToUshort(dataConfigBlock[i], dataConfigBlock[i + 1]);

            return dataInfo;
        }

        /// <summary>
        /// Set value of bit.
        /// </summary>
        /// <param name="m_bit"></param>
        /// <returns></returns>
        private object getBitValue(char m_bit)
        {
            // Only '1' yields a value; a clear bit is stored as null, and the writer treats any
            // non-null value as a set bit.
            if (m_bit == '1')
                return 1;
            else
                return null;
        }
        
        /// <summary>
        /// Set value of each step.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private object getValue(short value)
        {
            // Callers pass a raw byte widened to short. 0xFF marks no value and becomes null; any
            // other value is boxed as a short.
            if (value == 0xFF)
                return null;
            else
                return value;
        }

        /// <summary>
        /// Type 2 byte
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private object getValueFor2Byte(short value)
        {
            // getCombineByte returns -1 for the bytes 0xFF 0xFF, the two-byte marker for no value.
            if (value == -1)  //0xFFFF
                return null;
            else
                return value;
        }

        /// <summary>
        /// Get time value in string pattern.
        /// </summary>
        /// <param name="m_min"></param>
        /// <param name="m_sec"></param>
        /// <returns></returns>
        private string getTime(byte m_min, byte m_sec)
        {
            // Either part being 0xFF means no time. Seconds are zero-padded to two digits and
            // minutes are not, so 5 and 7 give "5:07"; the writer splits on ':' and parses both
            // parts back.
            if (m_min == 0xFF || m_sec == 0xFF)
            {
                return null;
            }
            else
            {
                return string.Format("{0}:{1}", m_min, m_sec.ToString("00"));
            }
        }

        /// <summary>
        /// Get combined byte.
        /// </summary>
        /// <param name="m_first"></param>
        /// <param name="m_second"></param>
        /// <returns></returns>
        private short getCombineByte(byte m_first, byte m_second)
        {
            // Builds a 16-character binary string with m_first as the high byte. Convert.ToInt16
            // in base 2 reads a leading 1 as the sign bit, so 4, 176 gives 1200, 0x80 0x00 gives
            // -32768 and 0xFF 0xFF gives -1.
            var m_bin = Convert.ToString(m_first, 2).PadLeft(8, '0') + Convert.ToString(m_second, 2).PadLeft(8, '0');
            return Convert.ToInt16(m_bin, 2);
        }

        /// <summary>
        /// Get BYTE type value from all of value type.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private byte castObjectToByte(object value)
        {
            // Goes through the value's text, so any boxed integer type works; text that is not an
            // integer, or an integer outside 0 to 255, throws.
            return byte.Parse(int.Parse(value.ToString()).ToString());
        }

        /// <summary>
        /// Cast BYTE to SBYTE value.
        /// </summary>
        /// <param name="dataValue"></param>
        /// <returns></returns>
        private sbyte castByte2SByte(byte dataValue)
        {
            // Keeps the bit pattern: 200 becomes -56 and 255 becomes -1.
            return (sbyte)dataValue;
        }

        /// <summary>
        /// Cast SBYTE to BYTE value.
        /// </summary>
        /// <param name="dataValue"></param>
        /// <returns></returns>
        private byte castSByte2Byte(sbyte dataValue)
        {
            // Inverse of castByte2SByte: -56 becomes 200 and -1 becomes 255.
            return (byte)dataValue;
        }

        /// <summary>
        /// Get combine byte.
        /// </summary>
        /// <param name="m_first"></param>
        /// <param name="m_second"></param>
        /// <returns></returns>
        private ushort getCombineByteToUshort(byte m_first, byte m_second)
        {
            // Same string-based combine as getCombineByte but unsigned, giving 0 to 65535.
            var m_bin = Convert.ToString(m_first, 2).PadLeft(8, '0') + Convert.ToString(m_second, 2).PadLeft(8, '0');
            return Convert.ToUInt16(m_bin, 2);
        }

        /// <summary>
        /// Encodes with the windows-874 code page, then truncates or zero-pads to exactly length
        /// bytes, so a name longer than 62 bytes loses its tail. A blank value returns null; the
        /// save loop calls this only for non-blank names.
        /// </summary>
        private byte[] getBytesFromString(string value, int length)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                List<byte> m_data = new List<byte>();

                Encoding encoding = Encoding.GetEncoding("windows-874");
                m_data.AddRange(encoding.GetBytes(value));

                //limitation of length
                if (m_data.Count > length)
                    m_data = m_data.Take(length).ToList();
                else
                {
                    while (m_data.Count < length)
                    {
                        m_data.Add(0);
                    }
                }

                return m_data.ToArray();
            }
            else
                return null;

        }

        /// <summary>
        /// Decodes all the name bytes and trims trailing NUL characters, undoing the zero padding
        /// added by getBytesFromString.
        /// </summary>
        private string getStringFromBytes(byte[] data)
        {
            Encoding encoding = Encoding.GetEncoding("windows-874");
            return encoding.GetString(data).TrimEnd('\0');
        }

        /// <summary>
        /// Returns true or throws FENVOZOException; it never returns false. Cycle messages are
        /// collected so that every cycle problem is reported in a single exception.
        /// </summary>
        public bool validateData(DataInformation dataInfo)
        {
            List<string> m_lstError = new List<string>();
            
            // The first two checks throw on their own, before any cycle is examined.
            if (dataInfo.ProgramInformations.Count == 0)
            {
                throw new FENVOZOException("No programs configured.");
            }

            // Every program without cycles is listed by Name, one per line.
            var programNoCyclesGroup = dataInfo.ProgramInformations.Where(T => T.CycleDetails.Count == 0).ToList();
            if (programNoCyclesGroup != null && programNoCyclesGroup.Count > 0)
            {
                programNoCyclesGroup.ForEach(T => m_lstError.Add(string.Format("{0} is empty.", T.Name)));

                throw new FENVOZOException(string.Join(Environment.NewLine, m_lstError.ToArray()));
            }

            dataInfo.CycleInformation.Groups.ForEach(CYCLE_GROUP =>
            {
                if (CYCLE_GROUP.Details.Count > 0)
                {
                    // A cycle with steps passes if any End-of-step detail holds a non-null value
                    // for any step; steps are not checked one by one. The message names the first
                    // End-of-step detail, which getStepInformations calls Level.
                    var cycleHasSteps = CYCLE_GROUP.Details.Where(CYCLE_DET => CYCLE_DET.StepCount > 0).ToList();
                    if (cycleHasSteps != null && cycleHasSteps.Count > 0)
                    {
                        cycleHasSteps.ForEach(CYCLE_DET =>
                        {
                            List<StepInformation.StepDetail> step_details_group = CYCLE_DET.StepInformation.Groups.Single(T => T.StepGroupType == StepInformation.StepGroupType.EndOfStep).Details;
                            IEnumerable<StepInformation.StepDetail> cycleStepHasEndStep = step_details_group.Where(STEP_DET => STEP_DET.Values.Any(V => V.Value != null));

                            if (cycleStepHasEndStep == null || cycleStepHasEndStep.Count() == 0)
                            {
                                m_lstError.Add(string.Format("{0} => {1} does not contain any end step value.", CYCLE_DET.CycleName, step_details_group[0].Name));
                            }
                        });
                    }

                    // Cycles whose StepCount is zero are reported as empty, alongside any end-step
                    // messages from the same group.
                    var cycleEmpty = CYCLE_GROUP.Details.Where(CYCLE_DET => CYCLE_DET.StepCount == 0).ToList();
                    if (cycleEmpty != null && cycleEmpty.Count > 0)
                    {
                        cycleEmpty.ForEach(CYCLE_DET =>
                        {
                            m_lstError.Add(string.Format("{0} is empty.", CYCLE_DET.CycleName));
                        });
                    }
                }
            });

            // Messages from all groups are joined with newlines into one exception.
            if (m_lstError.Count > 0)
            {
                throw new FENVOZOException(string.Join(Environment.NewLine, m_lstError.ToArray()));
            }

            return true;
        }
    }
}
