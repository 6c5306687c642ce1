/*
 * Builds the documents the tests share, and turns a document into text so that two documents can
 * be compared with one string assertion. Sample starts from DataManagement's new document, adds
 * cycles through AddCycle, fills step values through Set, then adds programs and changes the
 * configuration. Dump walks the cycles, programs, configuration properties and motor modes in
 * their collection order, so two documents dump equal only when these come in the same order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FENVOZO.Business;
using FENVOZO.DataModel;
using CycleDetail = FENVOZO.DataModel.CycleInformation.CycleDetail;
using CycleType = FENVOZO.DataModel.CycleInformation.CycleType;
using StepGroupType = FENVOZO.DataModel.StepInformation.StepGroupType;

namespace FENVOZO.Desktop.Tests
{
    /// <summary>
    /// Documents made for the tests, and a text dump of a document to compare two of them.
    /// </summary>
    public static class Documents
    {
        /// <summary>
        /// Each call creates a new folder named with a GUID in "N" form, so the main file, its .iwn
        /// names file and any settings written there never meet another test's files. Only the
        /// folder is created, not the file.
        /// </summary>
        public static string TempFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fenvozo-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, "document.fenvozo");
        }

        /// <summary>
        /// Single throws unless the document has exactly one group of this type. Each cycle gets
        /// its own step information from getStepInformations, so cycles do not share step values.
        /// The index is not checked against the group's other cycles.
        /// </summary>
        public static CycleDetail AddCycle(DataManagement dataManagement, DataInformation data, CycleType type, int index, int steps)
        {
            CycleInformation.CycleGroup group = data.CycleInformation.Groups.Single(T => T.CycleType == type);
            CycleDetail cycle = new CycleDetail(group) { CycleIndex = index, StepCount = steps, StepInformation = dataManagement.getStepInformations() };
            group.Details.Add(cycle);
            return cycle;
        }

        /// <summary>
        /// detail is a zero-based position in the step group's Details, while step is the step
        /// number, 1 for the first step. A value is added even when the step already has one.
        /// </summary>
        public static void Set(CycleDetail cycle, StepGroupType groupType, int detail, int step, object value)
        {
            cycle.StepInformation.Groups.Single(T => T.StepGroupType == groupType).Details[detail].Values.Add(
                new StepInformation.StepDetailValue() { StepIndex = step, Value = value });
        }

        /// <summary>
        /// A document with values in every step group, programs and a configuration past one byte.
        /// </summary>
        public static DataInformation Sample(DataManagement dataManagement)
        {
            DataInformation data = dataManagement.getDataInformation();
            // Prewash 1 has three steps with values in every step group. End of step times are
            // given as m:ss strings, such as "10:00" and "3:05".
            CycleDetail prewash = AddCycle(dataManagement, data, CycleType.Prewash, 1, 3);
            Set(prewash, StepGroupType.Outputs, 0, 1, 1);
            Set(prewash, StepGroupType.Outputs, 2, 1, 1);
            Set(prewash, StepGroupType.Outputs, 7, 1, 1);
            Set(prewash, StepGroupType.Outputs, 11, 1, 1);
            Set(prewash, StepGroupType.Outputs, 19, 2, 1);
            Set(prewash, StepGroupType.SpecialFunctions, 0, 1, 1);
            Set(prewash, StepGroupType.Others, 0, 1, 30);
            Set(prewash, StepGroupType.EndOfStep, 0, 1, 50);
            Set(prewash, StepGroupType.EndOfStep, 1, 1, 60);
            Set(prewash, StepGroupType.EndOfStep, 3, 1, "10:00");
            Set(prewash, StepGroupType.Motor, 0, 1, 3);
            Set(prewash, StepGroupType.Motor, 1, 1, 1200);
            Set(prewash, StepGroupType.SpecialFunctions, 1, 2, 1);
            Set(prewash, StepGroupType.Others, 1, 2, 70);
            Set(prewash, StepGroupType.EndOfStep, 2, 2, "3:05");
            Set(prewash, StepGroupType.SpecialFunctions, 2, 3, 1);
            Set(prewash, StepGroupType.EndOfStep, 0, 3, 40);
            Set(prewash, StepGroupType.Motor, 1, 3, 90);

            // The other four cycles have one step each, and each ends on the time "0:30".
            CycleDetail[] others = new[] {
                AddCycle(dataManagement, data, CycleType.Wash, 1, 1),
                AddCycle(dataManagement, data, CycleType.Wash, 2, 1),
                AddCycle(dataManagement, data, CycleType.Spin, 1, 1),
                AddCycle(dataManagement, data, CycleType.Unroll, 1, 1) };
            foreach (CycleDetail cycle in others)
                Set(cycle, StepGroupType.EndOfStep, 2, 1, "0:30");

            ProgramInformation program1 = new ProgramInformation() { ProgramIndex = 1, ProgramName = "โปรแกรมซัก" };
            // Program 1 gets 16 cycles. Even i takes prewash. Odd i takes others[i % 4], which is
            // others[1] (Wash 2) for i = 1, 5, 9, 13 and others[3] (Unroll 1) for i = 3, 7, 11,
            // 15. The same CycleDetail objects are added each time, not copies.
            for (int i = 0; i < 16; i++)
                program1.CycleDetails.Add(i % 2 == 0 ? prewash : others[i % 4]);
            // Program 2 holds all four other cycles and the quick run index 3.
            ProgramInformation program2 = new ProgramInformation() { ProgramIndex = 2, ProgramName = "Quick", QuickRunIndex = 3 };
            program2.CycleDetails.AddRange(others);
            data.ProgramInformations.Add(program1);
            data.ProgramInformations.Add(program2);

            ConfigInformation config = data.ConfigurationInformation;
            // Several values are above 255 (1000, 900, 700) and one is negative (-5), so values
            // wider than one byte and signed values go through the file.
            config.MaintenanceRequest = 1000;
            config.MaxSpinRPM = 900;
            config.CalibrateLoadCell = -5;
            config.LoadCellMax = 700;
            config.Language = 1;
            config.Temperature = 102;
            config.TempRegulation = 5;
            config.MachineEnable = false;
            // MotorModes[1] is the second mode, which is numbered 2.
            config.MotorModes[1].Forward = 10;
            config.MotorModes[1].Pause = 3;
            config.MotorModes[1].Revert = 10;
            config.MotorModes[4].Forward = 7;
            return data;
        }

        /// <summary>
        /// Every value of a document that the file holds, as text.
        /// </summary>
        public static string Dump(DataInformation data)
        {
            StringBuilder text = new StringBuilder();
            foreach (CycleInformation.CycleGroup group in data.CycleInformation.Groups)
                foreach (CycleDetail cycle in group.Details)
                {
                    text.AppendLine(cycle.CycleName);
                    foreach (StepInformation.StepGroup stepGroup in cycle.StepInformation.Groups)
                        foreach (StepInformation.StepDetail detail in stepGroup.Details)
                            foreach (StepInformation.StepDetailValue value in detail.Values.Where(T => T.Value != null).OrderBy(T => T.StepIndex))
                                text.AppendFormat("  {0}/{1} step {2} = {3}\n", stepGroup.Name, detail.Name, value.StepIndex, value.Value);
                }
            foreach (ProgramInformation program in data.ProgramInformations)
                text.AppendLine(program.Name + ": " + string.Join(", ", program.CycleDetails.Select(T => T.Name)));
            ConfigInformation config = data.ConfigurationInformation;
            // Every public property of ConfigInformation except MotorModes is printed through
            // reflection, so a new property is compared without changing this code. Motor modes
            // follow with their forward, pause and revert times.
            foreach (var property in typeof(ConfigInformation).GetProperties().Where(T => T.Name != "MotorModes"))
                text.AppendLine(property.Name + " = " + property.GetValue(config));
            foreach (ConfigInformation.MotorMode mode in config.MotorModes)
                text.AppendFormat("{0}: {1} {2} {3}\n", mode.Name, mode.Forward, mode.Pause, mode.Revert);
            return text.ToString();
        }
    }
}
