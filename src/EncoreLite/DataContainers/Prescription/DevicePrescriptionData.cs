/*
 * Holds a device prescription as interaction data: device code, model, serial, checksum, validity,
 * issue date, type and prescriber. Its settings are a list of groups, each group a dictionary from
 * setting ID to setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DataContainers;

namespace EncoreLite.DataContainers.Prescription
{
    /// <summary>
    /// A device prescription as this edition stores it, with its settings in groups keyed by
    /// setting ID.
    /// </summary>
    public class DevicePrescriptionData : InteractionBaseDT
    {
        public DevicePrescriptionData()
        {
            // The settings list starts empty instead of null, so callers can add groups at once
            // and Copy can iterate it without a check.
            DeviceSettings = new List<Dictionary<string, DevicePrescriptionSetting>>();
        }

        public string Device { get; set; }

        public int Checksum { get; set; }

        public string ModelNumber { get; set; }

        public string SerialNumber { get; set; }

        public bool IsValid { get; set; }

        public DateTime DateIssued { get; set; }

        public PrescriptionTypes PrescriptionType { get; set; }

        public Guid PrescribedBy { get; set; }

        public List<Dictionary<string, DevicePrescriptionSetting>> DeviceSettings { get; private set; }

        internal override InteractionBaseDT Copy()
        {
            DevicePrescriptionData copy = (DevicePrescriptionData)base.Copy();
            // Copy builds a new list with a new dictionary per group, so adding, removing or
            // replacing a setting in the copy leaves the original untouched. The
            // DevicePrescriptionSetting objects are shared, and their properties are set only by
            // their constructor.
            copy.DeviceSettings = DeviceSettings.Select(settings => new Dictionary<string, DevicePrescriptionSetting>(settings)).ToList();
            return copy;
        }
    }

    /// <summary>
    /// One setting of a device prescription.
    /// </summary>
    public class DevicePrescriptionSetting
    {
        public DevicePrescriptionSetting(string id, string valueType, string currentValue)
        {
            ID = id;
            ValueType = valueType;
            CurrentValue = currentValue;
        }

        public string ID { get; private set; }

        public string ValueType { get; private set; }

        public string CurrentValue { get; private set; }
    }
}
