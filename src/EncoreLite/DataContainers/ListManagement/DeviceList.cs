/*
 * Holds the shared list of devices this edition offers, filled once with fixed rows and reached
 * through Factory.
 */
using System.Collections.Generic;
using Encore.DataContainers;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// The devices of this edition with their state in the clinic's country. The rows ship with
    /// the library.
    /// </summary>
    public class DeviceList : List<DeviceData>
    {
        /// <summary>
        /// Every Factory call returns this one instance, so a change made through it is seen by
        /// every caller.
        /// </summary>
        private static readonly DeviceList instance = new DeviceList();

        private DeviceList()
        {
            // Rows stay in insertion order. CPA and CPC both have SortOrder 2, so their relative
            // order depends on the sort used. Each code also appears in MasterDeviceList, which
            // adds CPX.
            Add(new DeviceData { DeviceCode = "CPA", Description = "CPAP A", Active = true, SupportedInCountry = true, SortOrder = 2 });
            Add(new DeviceData { DeviceCode = "CPB", Description = "CPAP B", Active = true, SupportedInCountry = true, SortOrder = 1 });
            Add(new DeviceData { DeviceCode = "OLD", Description = "Retired CPAP", Active = false, SupportedInCountry = true, SortOrder = 3 });
            Add(new DeviceData { DeviceCode = "NRX", Description = "Monitor", Active = true, SupportedInCountry = true, SortOrder = 4 });
            Add(new DeviceData { DeviceCode = "BLA", Description = "BiLevel A", Active = true, SupportedInCountry = false, SortOrder = 5 });
            Add(new DeviceData { DeviceCode = "CPC", Description = "CPAP C", Active = true, SupportedInCountry = true, SortOrder = 2 });
        }

        public static DeviceList Factory()
        {
            return instance;
        }
    }
}
