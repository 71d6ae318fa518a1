/*
 * Tests that device prescriptions round-trip through DeviceRxDataAccess for the current patient.
 * They also check that lookups by patient, by date and by device serial pick the expected record.
 * Each test registers a patient with AddCurrentPatient and saves prescriptions built by
 * NewPrescription. It then sets CurrentIdentifier.InteractionGuid, because the loads pass 0 as
 * their ID and rely on the current patient and interaction to choose the record. Failures surface
 * as ArgumentNullException or DataAccessException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;
using Encore.Exception;
using EncoreLite.DAL.CORE;
using EncoreLite.DAL.CORE.Prescription;
using EncoreLite.DataContainers;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class DeviceRxTests : StoreTestBase
    {
        private static DeviceRxData NewPrescription(string device, DateTime time)
        {
            // Builds a prescription with two setting groups, one holding a single setting and one
            // holding two, so tests can check that group count and in-group order survive a save.
            // The code writes to Equipment directly, so a new DeviceRxData must already have one.
            DeviceRxData rx = new DeviceRxData { Device = device, ModelNumber = "M100", CheckSum = 4711, IsValid = true, InteractionTime = time };
            rx.Equipment.SerialNumber = "SN-" + device;
            // The dictionary keys "p", "r" and "h" differ from the setting IDs, yet the loaded
            // groups are read by "Pressure" and "Ramp". So a save keeps only the IDs, and the
            // groups come back keyed by setting ID.
            rx.DeviceRxSettings.Add(new Dictionary<string, DeviceRxSetting> { { "p", new DeviceRxSetting("Pressure", "float", "8.5") } });
            rx.DeviceRxSettings.Add(new Dictionary<string, DeviceRxSetting>
            {
                { "r", new DeviceRxSetting("Ramp", "int", "15") },
                { "h", new DeviceRxSetting("Humidity", "int", "3") }
            });
            return rx;
        }

        [Fact]
        public void SavedPrescriptionLoadsBackByInteractionAndPrescriptionId()
        {
            AddCurrentPatient();
            DeviceRxDataAccess access = new DeviceRxDataAccess();
            DeviceRxData saved = NewPrescription("CPA", new DateTime(2026, 3, 1, 9, 0, 0));
            saved.PrescriptionType = PrescriptionTypes.Reference;
            access.Save(saved, "user");
            // Points the current interaction at the saved one; both loads below pass 0 and find
            // the prescription through this identifier.
            CurrentIdentifier.InteractionGuid = saved.InteractionGUID;

            // The two load paths must return the same record, so the same checks run against each.
            foreach (DeviceRxData loaded in new[] { access.LoadByInteractionID(0), access.LoadByPrescriptionID(0) })
            {
                Assert.Equal(saved.InteractionGUID, loaded.InteractionGUID);
                // InteractionID is expected to equal the absolute value of the Guid's hash code,
                // so it follows from the Guid alone.
                Assert.Equal(Math.Abs(saved.InteractionGUID.GetHashCode()), loaded.InteractionID);
                Assert.Equal("CPA", loaded.Device);
                Assert.Equal("M100", loaded.ModelNumber);
                Assert.Equal(4711, loaded.CheckSum);
                Assert.Equal("SN-CPA", loaded.Equipment.SerialNumber);
                Assert.Equal(saved.InteractionTime, loaded.InteractionTime);
                Assert.True(loaded.IsValid);
                Assert.Equal(PrescriptionTypes.Reference, loaded.PrescriptionType);
                Assert.False(loaded.IsNew);
                Assert.Equal(2, loaded.DeviceRxSettings.Count);
                Assert.Equal("8.5", loaded.DeviceRxSettings[0]["Pressure"].CurrentValue);
                Assert.Equal("float", loaded.DeviceRxSettings[0]["Pressure"].ValueType);
                // Key order inside a group is kept as inserted: Ramp before Humidity.
                Assert.Equal(new[] { "Ramp", "Humidity" }, loaded.DeviceRxSettings[1].Keys);
            }
        }

        [Fact]
        public void LoadByPatientIdGivesTheLatestPrescription()
        {
            AddCurrentPatient();
            DeviceRxDataAccess access = new DeviceRxDataAccess();
            access.Save(NewPrescription("CPB", new DateTime(2026, 5, 1)), "user");
            access.Save(NewPrescription("CPA", new DateTime(2026, 2, 1)), "user");

            // The prescriptions are saved in reverse of their issue order, so a pass means the
            // latest is chosen by InteractionTime and not by save order.
            Assert.Equal("CPB", access.LoadByPatientID(0).Device);
        }

        [Fact]
        public void LoadByDateGivesTheLatestIssuedOnOrBeforeTheDate()
        {
            AddCurrentPatient();
            DeviceRxDataAccess access = new DeviceRxDataAccess();
            access.Save(NewPrescription("CPA", new DateTime(2026, 2, 1)), "user");
            access.Save(NewPrescription("CPB", new DateTime(2026, 4, 1)), "user");

            // The date bound is inclusive. A date between the two issue dates returns CPA, a date
            // equal to CPB's issue date returns CPB, and a date before both returns null.
            Assert.Equal("CPA", access.LoadDevicePrescriptionSettingsByDate(new DateTime(2026, 3, 31), 0).Device);
            Assert.Equal("CPB", access.LoadDevicePrescriptionSettingsByDate(new DateTime(2026, 4, 1), 0).Device);
            Assert.Null(access.LoadDevicePrescriptionSettingsByDate(new DateTime(2026, 1, 31), 0));
        }

        [Fact]
        public void PrescriptionHistoryIsAddedBesideTheCurrentPrescription()
        {
            Patient patient = AddCurrentPatient();
            DeviceRxDataAccess access = new DeviceRxDataAccess();
            DeviceRxData saved = NewPrescription("CPA", new DateTime(2026, 2, 1));
            access.Save(saved, "user");
            CurrentIdentifier.InteractionGuid = saved.InteractionGUID;

            // Adds a copy of the current prescription as a new interaction with the given type.
            // The original keeps PrescriptionType Unknown, as the next assert checks.
            access.InsertPrescriptionHistory(0, PrescriptionTypes.Reference, "user");

            Assert.Equal(PrescriptionTypes.Unknown, access.LoadByInteractionID(0).PrescriptionType);
            // The history is the only DeviceRx interaction besides the saved one; Single fails if
            // the insert added none or more than one.
            Guid history = patient.GetInteractionsByType(InteractionTypes.DeviceRx).Keys.Single(guid => guid != saved.InteractionGUID);
            CurrentIdentifier.InteractionGuid = history;
            DeviceRxData loaded = access.LoadByInteractionID(0);
            Assert.Equal(PrescriptionTypes.Reference, loaded.PrescriptionType);
            Assert.Equal("8.5", loaded.DeviceRxSettings[0]["Pressure"].CurrentValue);
        }

        [Fact]
        public void SaveAndLoadRejectMissingPatientInteractionAndEquipment()
        {
            DeviceRxDataAccess access = new DeviceRxDataAccess();
            // With no current patient, saving and both loads throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => access.Save(NewPrescription("CPA", DateTime.Now), "user"));
            Assert.Throws<ArgumentNullException>(() => access.LoadByInteractionID(0));
            Assert.Throws<ArgumentNullException>(() => access.LoadByPatientID(0));

            Patient patient = AddCurrentPatient();
            // Once a patient exists, loading by interaction still throws ArgumentNullException
            // here, because this test has chosen no interaction.
            Assert.Throws<ArgumentNullException>(() => access.LoadByInteractionID(0));

            DeviceRxData noEquipment = NewPrescription("CPA", DateTime.Now);
            noEquipment.Equipment = null;
            // A prescription without Equipment is rejected with DataAccessException.
            Assert.Throws<DataAccessException>(() => access.Save(noEquipment, "user"));

            DeviceRxData duplicate = NewPrescription("CPA", DateTime.Now);
            // Replacing the "h" entry with a second Ramp setting puts two settings with the same
            // ID in one group. Rebuilding that group keyed by ID fails with ArgumentException, and
            // the save wraps it in DataAccessException. The final assert shows that neither failed
            // save left an interaction on the patient.
            duplicate.DeviceRxSettings[1]["h"] = new DeviceRxSetting("Ramp", "int", "5");
            DataAccessException failure = Assert.Throws<DataAccessException>(() => access.Save(duplicate, "user"));
            Assert.IsType<ArgumentException>(failure.InnerException);
            Assert.Empty(patient.Data.Interactions);
        }

        [Fact]
        public void DeviceSerialNamesItsLatestPatient()
        {
            Guid earlier = Guid.NewGuid();
            Guid later = Guid.NewGuid();
            // Seeds the serial usage table directly: SN-1 with two patients in issue order, SN-2
            // with an empty list.
            DeviceSerialNumberUsageTracking.Factory().Data["SN-1"] = new List<DeviceSerialNumberUsageTrackingData>
            {
                new DeviceSerialNumberUsageTrackingData { PatientGUID = earlier, IssuedDate = new DateTime(2026, 1, 1) },
                new DeviceSerialNumberUsageTrackingData { PatientGUID = later, IssuedDate = new DateTime(2026, 6, 1) }
            };
            DeviceSerialNumberUsageTracking.Factory().Data["SN-2"] = new List<DeviceSerialNumberUsageTrackingData>();
            DeviceRxDataAccess access = new DeviceRxDataAccess();

            // The serial lookup ignores case, so "sn-1" finds SN-1. It returns the hash-derived ID
            // of the patient with the latest IssuedDate, which is the later Guid here. An unknown
            // serial gives 0.
            Assert.Equal(Math.Abs(later.GetHashCode()), access.GetLastAssignedPatientByDeviceSerial("sn-1"));
            Assert.Equal(0, access.GetLastAssignedPatientByDeviceSerial("SN-9"));

            List<Encore.DataContainers.People.PatientInfo> patients;
            PatientDataAccess patientAccess = new PatientDataAccess();
            // Returns the serial's patients in stored order. It gives false with a null list both
            // for an unknown serial and for a serial whose list is empty.
            Assert.True(patientAccess.GetPatientByDeviceSerialNumber("sn-1", "user", out patients));
            Assert.Equal(new[] { earlier, later }, patients.ConvertAll(p => p.PatientGuid));
            Assert.False(patientAccess.GetPatientByDeviceSerialNumber("SN-9", "user", out patients));
            Assert.Null(patients);
            Assert.False(patientAccess.GetPatientByDeviceSerialNumber("SN-2", "user", out patients));
            Assert.Null(patients);
        }
    }
}
