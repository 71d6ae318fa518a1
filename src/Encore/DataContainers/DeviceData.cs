using System;

namespace Encore.DataContainers
{
    /// <summary>
    /// A therapy device: the device a download came from (serial, model, firmware) or an entry of
    /// the device list (code, state, sort order). Devices sort by SortOrder.
    /// </summary>
    public class DeviceData : IComparable<DeviceData>
    {
        public string SerialNumber { get; set; }

        public string Model { get; set; }

        public string Description { get; set; }

        public string DeviceFirmwareVersion { get; set; }

        public string DeviceCode { get; set; }

        public bool Active { get; set; }

        public bool SupportedInCountry { get; set; }

        public int SortOrder { get; set; }

        public int CompareTo(DeviceData other)
        {
            return other == null ? 1 : SortOrder.CompareTo(other.SortOrder);
        }
    }
}
