using System;
using System.Collections.Generic;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// Which patients were given each device, keyed by the device serial in upper case.
    /// </summary>
    public class DeviceSerialNumberUsageTracking
    {
        private static readonly DeviceSerialNumberUsageTracking instance = new DeviceSerialNumberUsageTracking();

        private DeviceSerialNumberUsageTracking()
        {
            Data = new Dictionary<string, List<DeviceSerialNumberUsageTrackingData>>();
        }

        public static DeviceSerialNumberUsageTracking Factory()
        {
            return instance;
        }

        public IDictionary<string, List<DeviceSerialNumberUsageTrackingData>> Data { get; private set; }
    }

    /// <summary>
    /// A patient that was given a device, and when.
    /// </summary>
    public class DeviceSerialNumberUsageTrackingData
    {
        public Guid PatientGUID { get; set; }

        public DateTime IssuedDate { get; set; }
    }
}
