/*
 * Tests the device-related data access: the current download's device, therapy device data saved
 * onto a download, and capable flags and firmware from a patient's latest download of a device
 * type. It also covers trial status, performance check codes, definition files read from folders,
 * device support reference rows and the intended leak table. Tests share setup through
 * StoreTestBase helpers (AddCurrentPatient, SaveDownload, InteractionId). Most pass 0 as an ID and
 * let the current patient and CurrentIdentifier choose the record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Encore.DataContainers;
using Encore.Exception;
using EncoreLite.DAL.CORE;
using EncoreLite.DAL.CORE.Prescription;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;
using Xunit;
using Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck;
using Zentevik.Obtedex.TherapyDataContainers.PTD;

namespace EncoreLite.DAL.Tests
{
    public class DeviceTests : StoreTestBase
    {
        /// <summary>
        /// The five flag names, listed in sorted order so the key check can compare them with keys
        /// ordered by name.
        /// </summary>
        private static readonly string[] flagNames = { "AutoBiLevelTrial", "AutoCheck", "AutoTrial", "BiLevelTrial", "EZStart" };

        [Fact]
        public void LastDeviceModelIsTheCurrentDownloadsDevice()
        {
            Patient patient = AddCurrentPatient();
            // The current download's serial, model and firmware come back unchanged, and model
            // M300 gets the description "Model 300 BiLevel".
            CurrentIdentifier.InteractionGuid = SaveDownload(patient, "SN-1", "M300", "2.1", new DateTime(2026, 3, 1));

            DeviceData device = new DeviceDataAccess().GetLastDeviceModel(0, DateTime.MinValue, DateTime.MaxValue);
            Assert.Equal("SN-1", device.SerialNumber);
            Assert.Equal("M300", device.Model);
            Assert.Equal("2.1", device.DeviceFirmwareVersion);
            Assert.Equal("Model 300 BiLevel", device.Description);
        }

        [Fact]
        public void TherapyDeviceDataIsStoredOnTheCurrentDownload()
        {
            Patient patient = AddCurrentPatient();
            // A ThirdParty download with no device fields; PTDDataAccess.Save then fills in its
            // serial, model and firmware.
            Guid download = SaveDownload(patient, null, null, null, new DateTime(2026, 3, 1), InteractionTypes.ThirdParty);
            CurrentIdentifier.InteractionGuid = download;

            Assert.True(new PTDDataAccess().Save(0, new PatientTherapyDeviceData { SerialNumber = "SN-7", ModelNumber = "M100", FirmwareVersion = "3.0" }));

            DeviceData device = new DeviceDataAccess().GetLastDeviceModel(0, DateTime.MinValue, DateTime.MaxValue);
            Assert.Equal("SN-7", device.SerialNumber);
            Assert.Equal("M100", device.Model);
            Assert.Equal("3.0", device.DeviceFirmwareVersion);
            // The save changes the existing download instead of adding one. The patient still has
            // a single DeviceDownloadSummary, and it keeps its ThirdParty type and therapy end
            // date.
            DeviceDownloadSummary summary = Assert.IsType<DeviceDownloadSummary>(Assert.Single(patient.Data.Interactions.Values));
            Assert.Equal(InteractionTypes.ThirdParty, summary.InteractionType);
            Assert.Equal(new DateTime(2026, 3, 1), summary.RawTherapyEndDate);
        }

        [Fact]
        public void CapableFlagsAndFirmwareComeFromTheLatestDownloadOfTheType()
        {
            Patient patient = AddCurrentPatient();
            // There are three downloads: two whose models answer to CPA (M100, then M101 later)
            // and an even later M200 that does not. The CPA flags and firmware must come from
            // SN-NEW with firmware 1.5, not from the newest download overall.
            SaveDownload(patient, "SN-OLD", "M100", "1.0", new DateTime(2026, 1, 1));
            SaveDownload(patient, "SN-NEW", "M101", "1.5", new DateTime(2026, 2, 1));
            SaveDownload(patient, "SN-B", "M200", "9.9", new DateTime(2026, 3, 1));
            TherapyDeviceDataAccess access = new TherapyDeviceDataAccess();
            // Status rows are keyed by serial; SN-OLD's row must be ignored because SN-OLD is not
            // the latest CPA download.
            access.InsertDeviceStatus(new DeviceStatusDataContainer { DeviceSerialNumber = "SN-OLD", AutoTrialCapable = true });
            access.InsertDeviceStatus(new DeviceStatusDataContainer
            {
                DeviceSerialNumber = "SN-NEW", AutoBiLevelTrialCapable = true, CPAPCheckCapable = false, AutoTrialCapable = null,
                BiLevelTrialCapable = true, GPAPCapable = true
            });

            // In flagNames order the expected values line up with the SN-NEW row. AutoBiLevelTrial
            // is true, AutoCheck is false (CPAPCheckCapable false), and AutoTrial is false because
            // null counts as false. BiLevelTrial is true, and EZStart is true (GPAPCapable true).
            IDictionary<string, bool> flags = access.GetDeviceCapableFlagsForPatient("CPA", 0);
            Assert.Equal(new[] { true, false, false, true, true }, flagNames.Select(name => flags[name]));
            Assert.Equal("1.5", access.GetPatientDeviceFirmware("CPA", 0));

            // The device type match is case-sensitive. "cpa" finds no download, so all five flags
            // are present and false, and the firmware is the empty string.
            flags = access.GetDeviceCapableFlagsForPatient("cpa", 0);
            Assert.Equal(flagNames, flags.Keys.OrderBy(name => name));
            Assert.All(flags.Values, Assert.False);
            Assert.Equal(string.Empty, access.GetPatientDeviceFirmware("cpa", 0));

            // A new M100 download with the same time as SN-NEW, and no status row, now wins: the
            // firmware becomes 1.6 and every flag is false. So with equal times the download saved
            // last is used, and a serial without status gives false flags.
            SaveDownload(patient, "SN-SAME", "M100", "1.6", new DateTime(2026, 2, 1));
            Assert.All(access.GetDeviceCapableFlagsForPatient("CPA", 0).Values, Assert.False);
            Assert.Equal("1.6", access.GetPatientDeviceFirmware("CPA", 0));
        }

        [Fact]
        public void TrialStatusIsInsertedThenUpdated()
        {
            TherapyDeviceDataAccess access = new TherapyDeviceDataAccess();
            string serial = "TRIAL-" + Guid.NewGuid();
            // A never-seen serial has no trial status; the Guid suffix keeps the serial distinct
            // from anything other tests stored.
            Assert.Null(access.GetAutoIQDeviceTrialStatusDataBySerialNumber(serial));

            Assert.True(access.InsertDeviceStatus(new DeviceStatusDataContainer { DeviceSerialNumber = serial, AutoTrialCapable = true }));
            // Status lookup by serial ignores case.
            Assert.True(access.GetDeviceStatusBySerialNumber(serial.ToLower()).AutoTrialCapable);

            // InsertAutoIQTrialStatus on a serial that already has a row replaces its trial state,
            // so AutoTrialCapable goes from true to false.
            Assert.True(access.InsertAutoIQTrialStatus(new DeviceStatusDataContainer { DeviceSerialNumber = serial, AutoTrialCapable = false }));
            Assert.False(access.GetAutoIQDeviceTrialStatusDataBySerialNumber(serial).AutoTrialCapable);
        }

        [Fact]
        public void PerformanceCodesComeBackSortedByCodeNumber()
        {
            Patient patient = AddCurrentPatient();
            TherapyDeviceDataAccess access = new TherapyDeviceDataAccess();
            DevicePerformanceCheckInteractionData check = new DevicePerformanceCheckInteractionData { InteractionTime = new DateTime(2026, 4, 2, 10, 30, 0) };
            // Codes are added out of order (3, 0, 4, 1, 2), each with sequence 10 plus its code
            // number. So code 3 has sequence 13, and the load must sort by code number.
            foreach (int code in new[] { 3, 0, 4, 1, 2 })
            {
                check.PerformanceCodes.Add(new PerformanceCheckCodeRaw(code, 10 + code, "raw" + code, "obf" + code));
            }
            Assert.True(access.InsertDevicePerformanceCheckData(check, "user"));
            // Gets the integer interaction ID for the check's Guid, which the lookups below take.
            int id = InteractionId(check.InteractionGUID);

            DevicePerformanceCheckInteractionData loaded = access.GetDevicePerformanceCheckByInteractionID(id);
            Assert.Equal(check.InteractionGUID, loaded.InteractionGUID);
            Assert.Equal(check.InteractionTime, loaded.InteractionTime);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, loaded.PerformanceCodes.Select(code => code.CodeNumber));
            Assert.Equal(new[] { "raw0", "obf0" }, new[] { loaded.PerformanceCodes[0].RawCode, loaded.PerformanceCodes[0].ObfuscatedCode });
            Assert.Equal(13, loaded.PerformanceCodes[3].Sequence);

            // The report data access reads the same check and returns its codes in the same sorted
            // order.
            Zentevik.Obtedex.ActiveReports.DataContainers.PerformanceCheckData report = new ReportsManagementDA().GetDevicePerformanceCheckByInteractionID(id);
            Assert.Equal(check.InteractionTime, report.InteractionTime);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, report.RawPerformanceCodes.Select(code => code.CodeNumber));

            // An ID with no check gives an empty code list rather than null or an exception.
            Assert.Empty(access.GetDevicePerformanceCheckByInteractionID(id + 1).PerformanceCodes);
            // A check with one code instead of five is rejected, and the failed insert leaves the
            // patient with only the first check.
            DevicePerformanceCheckInteractionData tooFew = new DevicePerformanceCheckInteractionData();
            tooFew.PerformanceCodes.Add(new PerformanceCheckCodeRaw(1, 1, "r", "o"));
            Assert.Throws<DataAccessException>(() => access.InsertDevicePerformanceCheckData(tooFew, "user"));
            Assert.Single(patient.Data.Interactions);

            // With the current patient cleared to Guid.Empty, both reading and inserting throw
            // ArgumentNullException.
            PatientList.Factory().SetCurrentPatient(Guid.Empty);
            Assert.Throws<ArgumentNullException>(() => access.GetDevicePerformanceCheckByInteractionID(id));
            Assert.Throws<ArgumentNullException>(() => access.InsertDevicePerformanceCheckData(check, "user"));
        }

        [Fact]
        public void DeviceDefinitionsAreReadFromTheirFolders()
        {
            // Points all four definition paths at one new temp folder. Each file there is the
            // requested name plus .bin and holds known text.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // The Utilities paths are static, so these values stay for the rest of the process and
            // affect any later test that reads definitions.
            Utilities.DeviceDefinitionPath = Utilities.EncodingDefinition = folder;
            Utilities.DeviceTranslationPath = Utilities.SerialNumberValidationDefinitionPath = folder;
            foreach (string name in new[] { "CPA", "T12", "Translations", "Serial", "TherapyDeviceXsd", "TranslationXsd", "EncodingDefinitionsXsd", "SerialNumberValidationXsd" })
            {
                File.WriteAllText(Path.Combine(folder, name + ".bin"), "text of " + name);
            }
            DeviceDefinitionDataAccess access = new DeviceDefinitionDataAccess();

            Assert.Equal("text of CPA", access.GetDeviceDefinition("CPA"));
            // The encoding definition file name joins the three parts in order, so T, 1 and 2 give
            // T12.
            Assert.Equal("text of T12", access.GetEncodingDefinition("T", "1", "2"));
            Assert.Equal("text of Translations", access.GetTranslation());
            Assert.Equal("text of Serial", access.GetSerialNumberValidationDefinition("Serial"));
            // Schema names map to fixed files: Prescription to TherapyDeviceXsd, Translation to
            // TranslationXsd, Encoding to EncodingDefinitionsXsd, and SerialNumberValidator to
            // SerialNumberValidationXsd.
            Assert.Equal("text of TherapyDeviceXsd", access.GetSchema("Prescription"));
            Assert.Equal("text of TranslationXsd", access.GetSchema("Translation"));
            Assert.Equal("text of EncodingDefinitionsXsd", access.GetSchema("Encoding"));
            Assert.Equal("text of SerialNumberValidationXsd", access.GetSchema("SerialNumberValidator"));
            Assert.True(new DeviceRxDataAccess().DoesDeviceExist("CPA"));

            // Missing data is handled differently per method. Device and encoding definitions
            // throw DataAccessException, and a missing serial validation definition gives the
            // empty string. DoesDeviceExist returns false. A schema name in the wrong case throws
            // DataAccessException wrapping EncoreNetException.
            Assert.Throws<DataAccessException>(() => access.GetDeviceDefinition("CPB"));
            Assert.Throws<DataAccessException>(() => access.GetEncodingDefinition("T", "9", "9"));
            Assert.Equal(string.Empty, access.GetSerialNumberValidationDefinition("Other"));
            Assert.False(new DeviceRxDataAccess().DoesDeviceExist("CPB"));
            Assert.IsType<EncoreNetException>(Assert.Throws<DataAccessException>(() => access.GetSchema("prescription")).InnerException);

            // Translations are read on each call, so deleting the file makes the next call throw.
            File.Delete(Path.Combine(folder, "Translations.bin"));
            Assert.Throws<DataAccessException>(() => access.GetTranslation());
        }

        [Fact]
        public void DeviceSupportAnswersFromTheReferenceRows()
        {
            DeviceSupportDataAccess access = new DeviceSupportDataAccess();

            // Reference rows give CPAP the modes CPAP then APAP; an unknown mode gives an empty
            // result.
            Assert.Equal(new[] { "CPAP", "APAP" }, access.GetTherapyModes("CPAP"));
            Assert.Empty(access.GetTherapyModes("Unknown"));
            // Supported devices come back in stored order, and the second argument matches without
            // regard to case ("cpap" acts like CPAP).
            Assert.Equal(new[] { "CPB", "CPA", "CPC" }, access.GetSupportedDevice("CPAP", "cpap", false, false));
            Assert.Equal(new[] { "CPA" }, access.GetSupportedDevice("APAP", "CPAP", false, false));
            Assert.Empty(access.GetSupportedDevice("S", "BiLevel", false, false));

            string mode, modeAttribute;
            // Reference ID 4 gives mode ST with attribute Timed.
            access.GetModeAndModeAttributeFromDBID(4, out mode, out modeAttribute);
            Assert.Equal(new[] { "ST", "Timed" }, new[] { mode, modeAttribute });

            Assert.Equal("BLA", access.GetDeviceCodeFromUnitModelNumber("M300"));
            // An unknown model number throws KeyNotFoundException instead of returning null.
            Assert.Throws<KeyNotFoundException>(() => access.GetDeviceCodeFromUnitModelNumber("M999"));
        }

        [Fact]
        public void IntendedLeakSnapsToHalfUnits()
        {
            TherapyDataAccess access = new TherapyDataAccess();

            // Pressures snap to the nearest half unit before lookup. 7.3 becomes 7.5 and gives 29,
            // 7.2 becomes 7.0 and gives 28, and a pressure past the table gives 0. The table is
            // keyed by pressure times ten (75 for 7.5) and holds nine entries.
            Assert.Equal(29f, access.GetIntendedLeakAtPressure(7.3f));
            Assert.Equal(28f, access.GetIntendedLeakAtPressure(7.2f));
            Assert.Equal(0f, access.GetIntendedLeakAtPressure(25f));
            IDictionary<int, int> table = access.GetIntendedLeakTable();
            Assert.Equal(29, table[75]);
            Assert.Equal(9, table.Count);
        }
    }
}
