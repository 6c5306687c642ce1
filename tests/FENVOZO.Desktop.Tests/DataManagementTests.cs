/*
 * Tests DataManagement directly, with no window: a new document's fixed cycle groups and motor
 * modes, the save and load round trip through a file and through byte buffers, and the messages
 * validateData throws. Documents are compared through the text of Documents.Dump, so only the
 * values that dump prints are checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using FENVOZO.Business;
using FENVOZO.DataModel;
using FENVOZO.Framework;
using Xunit;
using CycleType = FENVOZO.DataModel.CycleInformation.CycleType;
using StepGroupType = FENVOZO.DataModel.StepInformation.StepGroupType;

namespace FENVOZO.Desktop.Tests
{
    public class DataManagementTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets its own
        /// DataManagement.
        /// </summary>
        private readonly DataManagement dataManagement = new DataManagement();

        [Fact]
        public void NewDocumentHasFiveCycleGroupsAndFifteenMotorModes()
        {
            DataInformation data = dataManagement.getDataInformation();

            // A new document has exactly these five cycle groups, in this order, each with no
            // cycles yet.
            Assert.Equal(new[] { CycleType.Prewash, CycleType.Wash, CycleType.Spin, CycleType.Rinse, CycleType.Unroll },
                         data.CycleInformation.Groups.Select(T => T.CycleType).ToArray());
            // Motor modes are numbered from 1 to 15, not from 0.
            Assert.Equal(Enumerable.Range(1, 15), data.ConfigurationInformation.MotorModes.Select(T => (int)T.MotorModeIndex));
            Assert.Empty(data.ProgramInformations);
        }

        [Fact]
        public void SavedDocumentLoadsBackEqualFromFileAndFromBuffers()
        {
            DataInformation data = Documents.Sample(dataManagement);
            string file = Documents.TempFile();

            // Saving writes two files: the main one and a names file with the .iwn extension
            // beside it.
            dataManagement.saveDataInformation(file, data);
            DataInformation loaded = dataManagement.getDataInformation(file);

            Assert.Equal(Documents.Dump(data), Documents.Dump(loaded));
            // The sample's main file is 8192 bytes. The names file holds 64 bytes per program, so
            // two programs give 128.
            Assert.Equal(8192, new FileInfo(file).Length);
            byte[] names = File.ReadAllBytes(Path.ChangeExtension(file, ".iwn"));
            Assert.Equal(2 * 64, names.Length);
            // Program names are read back through the windows-874 code page, which is where the
            // Thai name of program 1 is expected.
            Assert.Contains("โปรแกรมซัก", Encoding.GetEncoding("windows-874").GetString(names));

            // Loading the same two files' bytes as buffers must give the same document as loading
            // from the file.
            DataInformation fromBuffers = dataManagement.getDataInformation(File.ReadAllBytes(file), names);
            Assert.Equal(Documents.Dump(data), Documents.Dump(fromBuffers));

            // A main buffer of the wrong length gives a document with no cycle information and no
            // programs rather than an exception.
            DataInformation wrongLength = dataManagement.getDataInformation(new byte[100], names);
            Assert.Null(wrongLength.CycleInformation);
            Assert.Empty(wrongLength.ProgramInformations);
        }

        [Fact]
        public void ValidateDataPassesAValidDocumentAndReportsEachError()
        {
            DataInformation data = Documents.Sample(dataManagement);
            Assert.True(dataManagement.validateData(data));

            DataInformation noPrograms = dataManagement.getDataInformation();
            // validateData returns true for a valid document and throws FENVOZOException
            // otherwise. A new document fails first for having no programs.
            Assert.Equal("No programs configured.", Assert.Throws<FENVOZOException>(() => dataManagement.validateData(noPrograms)).Message);

            data.ProgramInformations.Add(new ProgramInformation() { ProgramIndex = 9 });
            Assert.Equal("Program 9 is empty.", Assert.Throws<FENVOZOException>(() => dataManagement.validateData(data)).Message);
            // The sample holds two programs at positions 0 and 1, so RemoveAt(2) drops the empty
            // program 9 that was just added.
            data.ProgramInformations.RemoveAt(2);

            // Rinse 7 gets two steps but only an output value at step 1 and no end of step value.
            // Rinse 8 has zero steps. Both errors come back in one message, joined by
            // Environment.NewLine.
            CycleInformation.CycleDetail noEnd = Documents.AddCycle(dataManagement, data, CycleType.Rinse, 7, 2);
            Documents.AddCycle(dataManagement, data, CycleType.Rinse, 8, 0);
            noEnd.StepInformation.Groups.Single(T => T.StepGroupType == StepGroupType.Outputs).Details[0].Values.Add(
                new StepInformation.StepDetailValue() { StepIndex = 1, Value = 1 });

            string message = Assert.Throws<FENVOZOException>(() => dataManagement.validateData(data)).Message;
            Assert.Equal("Rinse 7 (2 steps) => Level does not contain any end step value." + Environment.NewLine +
                         "Rinse 8 (0 steps) is empty.", message);
        }
    }
}
