using System;
using System.Collections.Generic;
using Encore.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The trial status of each device, by serial number in any case.
    /// </summary>
    public class DeviceStatusDataAccess
    {
        private static readonly DeviceStatusDataAccess instance = new DeviceStatusDataAccess();

        private readonly Dictionary<string, AutoIQTrialStatusData> statuses =
            new Dictionary<string, AutoIQTrialStatusData>(StringComparer.OrdinalIgnoreCase);

        private DeviceStatusDataAccess()
        {
        }

        public static DeviceStatusDataAccess Factory()
        {
            return instance;
        }

        /// <summary>
        /// The stored status of the serial, or a status with no serial when none is stored.
        /// </summary>
        public AutoIQTrialStatusData GetAutoIQTrialStatus(string serialNumber)
        {
            AutoIQTrialStatusData status;
            return statuses.TryGetValue(serialNumber, out status) ? status : new AutoIQTrialStatusData(new DeviceStatusDataContainer());
        }

        public void AddorUpateAutoIQTrialStatus(AutoIQTrialStatusData status)
        {
            statuses[status.DeviceSerialNumber] = status;
        }
    }

    /// <summary>
    /// The trial status of one device.
    /// </summary>
    public class AutoIQTrialStatusData
    {
        public AutoIQTrialStatusData(DeviceStatusDataContainer deviceStatus)
        {
            AsDeviceStatus = deviceStatus;
        }

        public DeviceStatusDataContainer AsDeviceStatus { get; private set; }

        public string DeviceSerialNumber
        {
            get { return AsDeviceStatus.DeviceSerialNumber; }
        }
    }
}
