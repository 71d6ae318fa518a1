using System;
using System.Collections.Generic;
using Encore.DeviceManagement.Contract;

namespace Encore.DataContainers
{
    /// <summary>
    /// The reference tables that ship with the library: unit models, device features, therapy
    /// modes, intended leak and the countries that show no custom messages.
    /// </summary>
    public static class LookupTables
    {
        private static readonly Dictionary<string, DeviceType> unitModels = new Dictionary<string, DeviceType>
        {
            { "M100", DeviceType.CPA },
            { "M101", DeviceType.CPA },
            { "M200", DeviceType.CPB },
            { "M300", DeviceType.BLA },
            { "M900", DeviceType.NRX }
        };

        private static readonly Dictionary<string, string> unitModelDescriptions = new Dictionary<string, string>
        {
            { "M100", "Model 100 CPAP" },
            { "M101", "Model 101 CPAP with humidifier" },
            { "M200", "Model 200 CPAP" },
            { "M300", "Model 300 BiLevel" },
            { "M900", "Model 900 monitor" }
        };

        private static readonly Dictionary<string, DeviceFeatureInfo> deviceFeatureSupport = new Dictionary<string, DeviceFeatureInfo>
        {
            { "CPA", new DeviceFeatureInfo() },
            { "BLA", new DeviceFeatureInfo() }
        };

        private static readonly Dictionary<string, List<string>> unitModesByCategory = new Dictionary<string, List<string>>
        {
            { "CPAP", new List<string> { "CPAP", "APAP" } },
            { "BiLevel", new List<string> { "S", "ST" } }
        };

        private static readonly Dictionary<int, string[]> modesByDBID = new Dictionary<int, string[]>
        {
            { 1, new[] { "CPAP", "Fixed" } },
            { 2, new[] { "APAP", "Auto" } },
            { 3, new[] { "S", "Spontaneous" } },
            { 4, new[] { "ST", "Timed" } }
        };

        // Intended leak in litres per minute, keyed by pressure in tenths of cmH2O.
        private static readonly Dictionary<int, int> intendedLeak = new Dictionary<int, int>
        {
            { 40, 22 }, { 45, 23 }, { 50, 24 }, { 55, 25 }, { 60, 26 },
            { 65, 27 }, { 70, 28 }, { 75, 29 }, { 80, 30 }
        };

        private static readonly List<string> nonRxDevices = new List<string> { "NRX" };

        private static readonly List<string> customMessagesNotSupportedCountries = new List<string> { "CHN", "JPN" };

        /// <summary>
        /// The description of a unit model, or an empty string for a model not in the table.
        /// </summary>
        public static string GetDeviceDescriptionByUnitModel(string unitModel)
        {
            string description;
            return unitModel != null && unitModelDescriptions.TryGetValue(unitModel.ToUpper(), out description) ? description : string.Empty;
        }

        /// <summary>
        /// Unit model numbers, in upper case, mapped to their device type.
        /// </summary>
        public static IDictionary<string, DeviceType> GetUnitModels()
        {
            return new Dictionary<string, DeviceType>(unitModels);
        }

        /// <summary>
        /// The feature info of each device, keyed by device name.
        /// </summary>
        public static Dictionary<string, DeviceFeatureInfo> GetDeviceFeatureSupport()
        {
            return new Dictionary<string, DeviceFeatureInfo>(deviceFeatureSupport);
        }

        /// <summary>
        /// Country codes where instructional (custom) messages must not be shown.
        /// </summary>
        public static List<string> CustomMessagesNotSupportedCountries()
        {
            return new List<string>(customMessagesNotSupportedCountries);
        }

        /// <summary>
        /// The intended leak at a pressure given with .5 resolution; a pressure outside the table
        /// throws KeyNotFoundException.
        /// </summary>
        public static float GetIntendedLeakAtPressure(float pressure)
        {
            return intendedLeak[(int)Math.Round(pressure * 10f)];
        }

        public static IDictionary<int, int> GetIntendedLeakTable()
        {
            return new Dictionary<int, int>(intendedLeak);
        }

        /// <summary>
        /// The therapy modes of a device category; an unknown category has none.
        /// </summary>
        public static IList<string> GetUnitModesByCategory(string deviceCategory)
        {
            List<string> modes;
            return unitModesByCategory.TryGetValue(deviceCategory, out modes) ? new List<string>(modes) : new List<string>();
        }

        /// <summary>
        /// Device codes of devices that take no prescription.
        /// </summary>
        public static IList<string> GetNonRxDeviceList()
        {
            return new List<string>(nonRxDevices);
        }

        /// <summary>
        /// The mode and mode attribute stored under a database id; an unknown id gives empty strings.
        /// </summary>
        public static void GetModeAndModeAttributeFromDBID(int dbid, out string mode, out string modeAttribute)
        {
            string[] entry;
            if (!modesByDBID.TryGetValue(dbid, out entry))
            {
                entry = new[] { string.Empty, string.Empty };
            }

            mode = entry[0];
            modeAttribute = entry[1];
        }
    }
}
