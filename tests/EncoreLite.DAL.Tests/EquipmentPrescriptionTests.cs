/*
 * Tests for the mask, humidifier and accessory prescription data access classes and for the
 * generic and report views built from those prescriptions. The constructor registers one model of
 * each kind, so a prescription that names a model GUID reads back with that model's description.
 * Each test first creates a current patient through AddCurrentPatient, then saves prescriptions
 * built by NewPrescription. It then sets CurrentIdentifier.InteractionGuid to pick the interaction
 * that the interaction-based loaders read. The tests pass 0 for every numeric ID argument and
 * choose the record through the current patient and CurrentIdentifier instead.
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
using EncoreLite.DataContainers.ListManagement;
using Xunit;
using ARDCs = Zentevik.Obtedex.ActiveReports.DataContainers;

namespace EncoreLite.DAL.Tests
{
    public class EquipmentPrescriptionTests : StoreTestBase
    {
        /// <summary>
        /// Static, so the constructor, the helpers and every test refer to the same three model
        /// GUIDs.
        /// </summary>
        private static readonly Guid maskModel = Guid.NewGuid();
        private static readonly Guid humidifierModel = Guid.NewGuid();
        private static readonly Guid accessoryModel = Guid.NewGuid();

        /// <summary>
        /// xUnit builds a new instance for each test, so these three models are registered again
        /// before every test runs.
        /// </summary>
        public EquipmentPrescriptionTests()
        {
            MaskList.Factory().Add(new MaskData { ModelGuid = maskModel, Description = "Nasal mask" });
            HumidifierList.Factory().Add(new HumidifierData { ModelGuid = humidifierModel, Description = "Heated humidifier" });
            // The second argument is null here and in the tests below, so adding an accessory is
            // expected to work without it.
            new DeviceDataAccess().AddAccessory(new AccessoryData { ModelGuid = accessoryModel, Description = "Filter pack" }, null);
        }

        /// <summary>
        /// Works for any PrescriptionDataBase subtype, but it assumes new T() has already created
        /// Equipment, since Equipment is dereferenced at once. The description is never set here;
        /// it has to come from the model registered under the given GUID.
        /// </summary>
        private static T NewPrescription<T>(Guid model, string serial, string comments, DateTime time) where T : PrescriptionDataBase, new()
        {
            T rx = new T { Comments = comments, InteractionTime = time };
            rx.Equipment.EquipmentGuid = model;
            rx.Equipment.SerialNumber = serial;
            return rx;
        }

        /// <summary>
        /// Saves one mask, one humidifier and one accessory prescription for the current patient.
        /// </summary>
        private static void SaveOneOfEach(out MaskPrescriptionData mask, out HumidifierPrescriptionData humidifier, out AccessoryPrescriptionData accessory)
        {
            // Each prescription gets its own date and a comment naming its kind, so the loop
            // assertions in the view tests can tell the three apart.
            mask = NewPrescription<MaskPrescriptionData>(maskModel, "LOT-1", "mask", new DateTime(2026, 2, 3));
            humidifier = NewPrescription<HumidifierPrescriptionData>(humidifierModel, "H-1", "humidifier", new DateTime(2026, 2, 4));
            accessory = NewPrescription<AccessoryPrescriptionData>(accessoryModel, "A-1", "accessory", new DateTime(2026, 2, 5));
            new MaskPrescriptionDataAccess().Save(mask, "user");
            new HumidifierPrescriptionDataAccess().Save(humidifier, "user");
            new AccessoryPrescriptionDataAccess().Save(accessory, "user");
        }

        /// <summary>
        /// Because NewPrescription never sets Description, checking it proves that the loader
        /// looked up the model by EquipmentGuid.
        /// </summary>
        private static void AssertEquipment(PrescriptionDataBase rx, string description, string serial, string comments)
        {
            Assert.Equal(description, rx.Equipment.Description);
            Assert.Equal(serial, rx.Equipment.SerialNumber);
            Assert.Equal(comments, rx.Comments);
        }

        [Fact]
        public void MaskPrescriptionCarriesItsLotNumberAndLatestWins()
        {
            Patient patient = AddCurrentPatient();
            MaskPrescriptionDataAccess access = new MaskPrescriptionDataAccess();
            MaskPrescriptionData first = NewPrescription<MaskPrescriptionData>(maskModel, "LOT-1", "first", new DateTime(2026, 1, 1));
            // The second save is dated a month later. LoadByPatientID is therefore expected to
            // return LOT-2, while loading by the first interaction still returns LOT-1.
            access.Save(first, "user");
            access.Save(NewPrescription<MaskPrescriptionData>(maskModel, "LOT-2", "second", new DateTime(2026, 2, 1)), "user");

            // The serial number given to a mask prescription is expected to be stored on the
            // interaction as its lot number.
            MaskRxInteraction stored = (MaskRxInteraction)patient.GetInteractionManager(first.InteractionGUID);
            Assert.Equal("LOT-1", stored.Data.LotNumber);
            CurrentIdentifier.InteractionGuid = first.InteractionGUID;
            AssertEquipment(access.LoadByInteractionID(0), "Nasal mask", "LOT-1", "first");
            AssertEquipment(access.LoadByPatientID(0), "Nasal mask", "LOT-2", "second");
        }

        [Fact]
        public void HumidifierPrescriptionLoadsByInteractionAndLatest()
        {
            AddCurrentPatient();
            HumidifierPrescriptionDataAccess access = new HumidifierPrescriptionDataAccess();
            HumidifierPrescriptionData first = NewPrescription<HumidifierPrescriptionData>(humidifierModel, "H-1", "first", new DateTime(2026, 3, 1));
            access.Save(first, "user");
            // This one is saved second but dated two months earlier. The latest prescription is
            // chosen by InteractionTime, not by save order, so H-1 is still expected from
            // LoadByPatientID.
            access.Save(NewPrescription<HumidifierPrescriptionData>(humidifierModel, "H-2", "second", new DateTime(2026, 1, 1)), "user");

            CurrentIdentifier.InteractionGuid = first.InteractionGUID;
            AssertEquipment(access.LoadByInteractionID(0), "Heated humidifier", "H-1", "first");
            AssertEquipment(access.LoadByPatientID(0), "Heated humidifier", "H-1", "first");
        }

        [Fact]
        public void AccessoryPrescriptionsLoadTheLatestPerModel()
        {
            AddCurrentPatient();
            Guid otherModel = Guid.NewGuid();
            new DeviceDataAccess().AddAccessory(new AccessoryData { ModelGuid = otherModel, Description = "Tubing" }, null);
            AccessoryPrescriptionDataAccess access = new AccessoryPrescriptionDataAccess();
            AccessoryPrescriptionData first = NewPrescription<AccessoryPrescriptionData>(accessoryModel, "A-1", "first", new DateTime(2026, 1, 1));
            access.Save(first, "user");
            access.Save(NewPrescription<AccessoryPrescriptionData>(accessoryModel, "A-2", "second", new DateTime(2026, 2, 1)), "user");
            // A third prescription for a second model. Per model, A-2 (1 Feb) beats A-1 (1 Jan),
            // and T-1 is the only Tubing entry, so exactly A-2 and T-1 are expected.
            access.Save(NewPrescription<AccessoryPrescriptionData>(otherModel, "T-1", "tube", new DateTime(2026, 1, 15)), "user");

            CurrentIdentifier.InteractionGuid = first.InteractionGUID;
            AssertEquipment(access.LoadByInteractionID(0), "Filter pack", "A-1", "first");
            IList<AccessoryPrescriptionData> latest = access.LoadByPatientID(0);
            // Sorting the serials makes the check independent of the order in which
            // LoadByPatientID returns the list.
            Assert.Equal(new[] { "A-2", "T-1" }, latest.Select(rx => rx.Equipment.SerialNumber).OrderBy(s => s));
            Assert.Equal("Tubing", latest.Single(rx => rx.Equipment.SerialNumber == "T-1").Equipment.Description);
        }

        [Fact]
        public void EquipmentPrescriptionsRejectMissingPatientAndEquipment()
        {
            MaskPrescriptionDataAccess masks = new MaskPrescriptionDataAccess();
            // With no current patient yet, both saving and loading are expected to throw
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => masks.Save(new MaskPrescriptionData(), "user"));
            Assert.Throws<ArgumentNullException>(() => new AccessoryPrescriptionDataAccess().LoadByPatientID(0));

            Patient patient = AddCurrentPatient();
            // A patient exists but no humidifier prescription has been saved, so loading by
            // interaction is still expected to throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new HumidifierPrescriptionDataAccess().LoadByInteractionID(0));
            // A prescription whose Equipment was explicitly set to null is rejected with
            // DataAccessException rather than ArgumentNullException.
            Assert.Throws<DataAccessException>(() => masks.Save(new MaskPrescriptionData { Equipment = null }, "user"));
            Assert.Throws<DataAccessException>(() => new AccessoryPrescriptionDataAccess().Save(new AccessoryPrescriptionData { Equipment = null }, "user"));
            // Neither rejected save may leave a partly written interaction on the patient.
            Assert.Empty(patient.Data.Interactions);
            Assert.Throws<ArgumentNullException>(() => new DeviceDataAccess().AddAccessory(null, null));
        }

        [Fact]
        public void GenericViewShowsTheCurrentEquipmentInteraction()
        {
            AddCurrentPatient();
            MaskPrescriptionData mask;
            HumidifierPrescriptionData humidifier;
            AccessoryPrescriptionData accessory;
            SaveOneOfEach(out mask, out humidifier, out accessory);
            EBPrescriptionDataAccess access = new EBPrescriptionDataAccess();

            // Each tuple holds the interaction GUID, the expected interaction type, and then the
            // description, serial and comments that AssertEquipment checks.
            var expected = new[]
            {
                Tuple.Create(mask.InteractionGUID, InteractionTypes.MaskRx, "Nasal mask", "LOT-1", "mask"),
                Tuple.Create(humidifier.InteractionGUID, InteractionTypes.HumidifierRx, "Heated humidifier", "H-1", "humidifier"),
                Tuple.Create(accessory.InteractionGUID, InteractionTypes.AccessoryRx, "Filter pack", "A-1", "accessory")
            };
            foreach (var item in expected)
            {
                CurrentIdentifier.InteractionGuid = item.Item1;
                // For the selected interaction, GetGenericPrescriptions is expected to return
                // exactly one entry, tagged with the matching InteractionType.
                GenericPrescription rx = Assert.Single(access.GetGenericPrescriptions(0, 0));
                Assert.Equal(item.Item2, rx.InteractionType);
                Assert.Equal(item.Item1, rx.InteractionGUID);
                AssertEquipment(rx, item.Item3, item.Item4, item.Item5);
            }

            // A GUID that matches no interaction gives an empty result, not an exception.
            CurrentIdentifier.InteractionGuid = Guid.NewGuid();
            Assert.Empty(access.GetGenericPrescriptions(0, 0));
        }

        [Fact]
        public void ReportEquipmentCarriesThePrescriptionAndTheUsersName()
        {
            AddCurrentPatient();
            MaskPrescriptionData mask;
            HumidifierPrescriptionData humidifier;
            AccessoryPrescriptionData accessory;
            SaveOneOfEach(out mask, out humidifier, out accessory);
            ReportsManagementDA reports = new ReportsManagementDA();

            // Each tuple holds the GUID, the EquipmentType to request, the report-side type it
            // should map to, then the description, serial, comments and the interaction time as
            // saved.
            var expected = new[]
            {
                Tuple.Create(mask.InteractionGUID, EquipmentType.Mask, ARDCs.EquipmentType.Mask, "Nasal mask", "LOT-1", "mask", mask.InteractionTime),
                Tuple.Create(humidifier.InteractionGUID, EquipmentType.Humidifier, ARDCs.EquipmentType.Humidifier, "Heated humidifier", "H-1", "humidifier", humidifier.InteractionTime),
                Tuple.Create(accessory.InteractionGUID, EquipmentType.Accessory, ARDCs.EquipmentType.Accessory, "Filter pack", "A-1", "accessory", accessory.InteractionTime)
            };
            foreach (var item in expected)
            {
                CurrentIdentifier.InteractionGuid = item.Item1;
                ARDCs.EquipmentInteraction equipment = reports.GetEquipmentByInteraction(0, 0, item.Item2);
                Assert.Equal(item.Item3, equipment.EquipmentType);
                Assert.Equal(item.Item4, equipment.Description);
                Assert.Equal(item.Item5, equipment.SerialNumber);
                Assert.Equal(item.Item6, equipment.Comments);
                Assert.Equal(item.Item7, equipment.InteractionTime);
                // No expiration date is set anywhere in these tests, so the report field is
                // expected to stay at default(DateTime).
                Assert.Equal(default(DateTime), equipment.ExpirationDate);
                // The creator name is expected to be the fixed Encore User, the same person that
                // the user and report tests in PatientAndUserTests expect.
                Assert.Equal("Encore", equipment.CreatedByFirstName);
                Assert.Equal("User", equipment.CreatedByLastName);
            }

            // Pap is not one of the three handled kinds, and requesting it is expected to throw
            // NotImplementedException.
            Assert.Throws<NotImplementedException>(() => reports.GetEquipmentByInteraction(0, 0, EquipmentType.Pap));
        }
    }
}
