/*
 * Gives data-access tests a known starting state and shortcuts for building one. xUnit constructs
 * a new instance of the test class for each test, so this constructor clears the patient,
 * accessory, humidifier, mask and physician lists, serial-number tracking and settings before
 * every test. The helpers then add a current patient and save device downloads for it. Parallel
 * runs are turned off for the assembly because every test resets and fills the same stores.
 */
using System;
using System.Linq;
using Encore.DataContainers;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EncoreLite.DAL.Tests
{
    /// <summary>
    /// Empties the in-process store before each test, as a fresh start of the application finds it.
    /// </summary>
    public abstract class StoreTestBase
    {
        protected StoreTestBase()
        {
            PatientList.Factory().Clear();
            // The current patient and interaction Guids are reset along with the list, so no
            // selection from an earlier test remains.
            PatientList.Factory().SetCurrentPatient(Guid.Empty);
            CurrentIdentifier.InteractionGuid = Guid.Empty;
            AccessoryList.Factory().Clear();
            HumidifierList.Factory().Clear();
            MaskList.Factory().Clear();
            PhysicianList.Factory().Clear();
            DeviceSerialNumberUsageTracking.Factory().Data.Clear();

            // The existing settings object is kept, and each field is set back to null, false or
            // zero one by one.
            SettingsData settings = Settings.Factory().Data;
            settings.Name = null;
            settings.UnitOfPressure = null;
            settings.LeakDisplayed = false;
            settings.LSValue = 0;
            settings.IncludeHistogram = 0;
            settings.Address.Street1 = settings.Address.Street2 = settings.Address.City = null;
            settings.Address.State = settings.Address.PostalCode = settings.Address.Country = null;
        }

        /// <summary>
        /// Adds a patient to the PatientList and makes it current, as the application does.
        /// </summary>
        protected static Patient AddCurrentPatient(string firstName = "Ann", string lastName = "Example")
        {
            Patient patient = new Patient();
            patient.Data.Demographics.FirstName = firstName;
            patient.Data.Demographics.LastName = lastName;
            PatientList.Factory().Add(patient);
            // Selection is by the patient's Guid, set after Add, so the new patient becomes the
            // current one.
            PatientList.Factory().SetCurrentPatient(patient.Data.Guid);
            return patient;
        }

        /// <summary>
        /// Saves a download of the device on the patient and returns its Guid.
        /// </summary>
        protected static Guid SaveDownload(Patient patient, string serial, string model, string firmware, DateTime therapyEnd, InteractionTypes type = InteractionTypes.AHI)
        {
            // A fresh Guid on each call keeps repeated downloads for one patient distinct.
            DownloadInteraction download = new DownloadInteraction(patient.Data.Guid, Guid.NewGuid());
            download.InteractionType = type;
            download.Data.SerialNumber = serial;
            download.Data.ModelNumber = model;
            download.Data.FirmwareVersion = firmware;
            download.Data.RawTherapyEndDate = therapyEnd;
            // The interaction time is taken from the therapy end, so both fields hold the same
            // moment.
            download.Data.InteractionTime = therapyEnd;
            download.Save();
            return download.Data.InteractionGUID;
        }

        protected static int InteractionId(Guid interactionGuid)
        {
            // Turns the Guid's hash into a non-negative int, and equal Guids always give the same
            // id.
            return Math.Abs(interactionGuid.GetHashCode());
        }
    }
}
