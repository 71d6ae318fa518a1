using System.Collections.Generic;

namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// A device prescription: the device, its model and checksum, and its settings, one
    /// dictionary per group of settings keyed by setting ID.
    /// </summary>
    public class DeviceRxData : PrescriptionDataBase
    {
        public DeviceRxData()
        {
            DeviceRxSettings = new List<IDictionary<string, DeviceRxSetting>>();
        }

        public string Device { get; set; }

        public int CheckSum { get; set; }

        public string ModelNumber { get; set; }

        public bool IsValid { get; set; }

        public PrescriptionTypes PrescriptionType { get; set; }

        public string CircuitType { get; set; }

        public List<IDictionary<string, DeviceRxSetting>> DeviceRxSettings { get; private set; }
    }

    /// <summary>
    /// One setting of a device prescription.
    /// </summary>
    public class DeviceRxSetting
    {
        public DeviceRxSetting(string id, string valueType, string currentValue)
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
