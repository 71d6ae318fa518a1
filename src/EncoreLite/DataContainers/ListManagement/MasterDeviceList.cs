using System.Collections.Generic;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// Every device the product knows, with its category and the therapy modes it supports. The
    /// rows ship with the library.
    /// </summary>
    public class MasterDeviceList : List<MasterDeviceData>
    {
        private static readonly MasterDeviceList instance = new MasterDeviceList();

        private MasterDeviceList()
        {
            Add(new MasterDeviceData("CPA", "CPAP", "CPAP", "APAP"));
            Add(new MasterDeviceData("CPB", "CPAP", "CPAP"));
            Add(new MasterDeviceData("OLD", "CPAP", "CPAP"));
            Add(new MasterDeviceData("NRX", "CPAP", "CPAP"));
            Add(new MasterDeviceData("CPX", "CPAP", "CPAP"));
            Add(new MasterDeviceData("BLA", "BiLevel", "S", "ST"));
            Add(new MasterDeviceData("CPC", "CPAP", "CPAP"));
        }

        public static MasterDeviceList Factory()
        {
            return instance;
        }
    }

    /// <summary>
    /// A device code, its category and its therapy modes.
    /// </summary>
    public class MasterDeviceData
    {
        public MasterDeviceData(string deviceCode, string deviceType, params string[] supportedModes)
        {
            DeviceCode = deviceCode;
            DeviceType = deviceType;
            SupportedModes = new List<string>(supportedModes);
        }

        public string DeviceCode { get; private set; }

        public string DeviceType { get; private set; }

        public IList<string> SupportedModes { get; private set; }
    }
}
