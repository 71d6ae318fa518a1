/*
 * A patient is added and made current, a DeviceRxData with one group of two settings is saved, the
 * interaction Guid it holds after Save is copied to CurrentIdentifier, and only then is the
 * prescription loaded and its device, serial number and settings printed.
 */
using System;
using System.Collections.Generic;
using Encore.DataContainers.Prescription;
using EncoreLite.DAL.CORE.Prescription;
using EncoreLite.DataContainers;

namespace Example
{
    /// <summary>
    /// Saves a device prescription for a patient and loads it back, as the application layer does.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Patient patient = new Patient();
            patient.Data.Demographics.FirstName = "Ann";
            patient.Data.Demographics.LastName = "Example";
            PatientList.Factory().Add(patient);
            PatientList.Factory().SetCurrentPatient(patient.Data.Guid);

            DeviceRxData prescription = new DeviceRxData { Device = "CPA", ModelNumber = "M100", InteractionTime = DateTime.Now };
            // Equipment is created by the PrescriptionDataBase constructor, so it can be written
            // here without a null check.
            prescription.Equipment.SerialNumber = "SN-0001";
            // The constructor takes ID, value type, then current value, so the first entry prints
            // as "  Pressure = 8.5 cmH2O".
            prescription.DeviceRxSettings.Add(new Dictionary<string, DeviceRxSetting>
            {
                { "Pressure", new DeviceRxSetting("Pressure", "cmH2O", "8.5") },
                { "Ramp", new DeviceRxSetting("Ramp", "minutes", "15") }
            });

            DeviceRxDataAccess access = new DeviceRxDataAccess();
            access.Save(prescription, "example");
            CurrentIdentifier.InteractionGuid = prescription.InteractionGUID;

            DeviceRxData loaded = access.LoadByInteractionID(0);
            Console.WriteLine("Device: {0}, serial: {1}", loaded.Device, loaded.Equipment.SerialNumber);
            foreach (IDictionary<string, DeviceRxSetting> settings in loaded.DeviceRxSettings)
            {
                foreach (DeviceRxSetting setting in settings.Values)
                {
                    Console.WriteLine("  {0} = {1} {2}", setting.ID, setting.CurrentValue, setting.ValueType);
                }
            }
        }
    }
}
