/*
 * Answers device capability questions: which device codes support a therapy mode, which modes a
 * device category offers, and how mode IDs and model numbers map to names. Most answers come from
 * shared lookup tables and the master and active device lists. GetSupportedDevice joins the master
 * list, filtered by mode and type, with the device list, filtered by active and in-country flags,
 * and then drops the non-prescription device codes. Several members return fixed values without
 * any lookup: an empty media list, an empty device string, zero IDs, false flags and SmartCard as
 * media class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DAL.Interface;
using Encore.DAL.Interface.Prescription;
using Encore.DataContainers;
using Encore.MediaController.Common;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
namespace EncoreLite.DAL.CORE.Prescription
{
    public class DeviceSupportDataAccess : IDeviceSupportDataAccess
    {
		#region PUBLIC METHODS

		/// <summary>
        /// Gets the valid media for a device.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        public IList<MCTransportTypes> GetValidMediaForDevice(string deviceID)
        {
            // A new empty list is returned on every call, whatever deviceID is passed.
            IList<MCTransportTypes> mcTransportTypes = new List<MCTransportTypes>();
            
            return mcTransportTypes;
        }
        /// <summary>
        /// Gets the therapy modes.
        /// </summary>
        /// <param name="deviceCategory"></param>
        /// <returns></returns>
        public IList<string> GetTherapyModes(string deviceCategory)
        {
            return LookupTables.GetUnitModesByCategory(deviceCategory);
        }

        public IList<string> GetSupportedDevice(string mode, string deviceType, bool supportsDualMode, bool userDefinedSortOrder)
        {
            // Ordered by SortOrder on return; devices sharing a SortOrder keep the master list's
            // order.
            List<DeviceData> qualifyingDevices = new List<DeviceData>();

            //Obtain list of devices that support this mode
            MasterDeviceList mdList = MasterDeviceList.Factory();
            // The mode match uses Contains on SupportedModes, while the device type match ignores
            // case. The query is deferred and only runs when the foreach below enumerates it.
            var supportedDevices = mdList.Where(mdd => mdd.SupportedModes.Contains(mode) && String.Compare(mdd.DeviceType,deviceType, true) == 0);
            //Only return devices that are active and supported in the country
            DeviceList devList = DeviceList.Factory();
            // Sorting does not affect the result order, which comes from the SortOrder values.
            devList.Sort();
			// Device codes in this list are excluded even when they are active and supported in
			// the country.
			var excludedDevice = LookupTables.GetNonRxDeviceList();
            foreach (var item in supportedDevices)
            {
                // SingleOrDefault throws if two device-list entries share this code when case is
                // ignored. It yields null when none match, and the null check below skips that
                // entry.
                DeviceData device = devList.SingleOrDefault(d => String.Compare(d.DeviceCode,item.DeviceCode, true) == 0);

				// Example: a master entry whose code is found in the device list, is Active and
				// SupportedInCountry, but also appears in the non-Rx list, is left out of the
				// result.
				if (device != null && device.Active && device.SupportedInCountry && !excludedDevice.Contains(device.DeviceCode))
				{
					qualifyingDevices.Add(device);
				}
                    
            }

            return qualifyingDevices.OrderBy(d => d.SortOrder).Select(d => d.DeviceCode).ToList();
        }

        public string GetDeviceFromDBID(int DBID)
        {
            return String.Empty;
        }
        public void GetModeAndModeAttributeFromDBID(int DBID, out string mode, out string modeAttribute)
        {
            // Both out values are filled by the lookup tables from the given DBID.
            LookupTables.GetModeAndModeAttributeFromDBID(DBID, out mode, out modeAttribute);
        }

        public DeviceMediaClass GetDeviceMediaClassByDeviceID(int deviceID)
        {
            // SmartCard is returned for every deviceID.
            return DeviceMediaClass.SmartCard;
        }

        public int GetDeviceDBIDFromDeviceCode(string deviceCode)
        {
            return 0;
        }

        public void GetDeviceEnabledInformation(string deviceCode, out int deviceID, out bool deleted, out bool enabled)
        {
            // The out values are always 0, false and false, whatever deviceCode is.
            deviceID = 0;
            deleted = false;
            enabled = false;
        }

        public string GetDeviceCodeFromUnitModelNumber(string modelNumber)
        {
            // The entry for this model number is turned into text with ToString. The device lists
            // are not consulted here.
            var devType = LookupTables.GetUnitModels()[modelNumber];
            return devType.ToString();
        }

        public bool GetDeviceSupportedInCompanyCountry(string deviceCode, int companyID)
        {
            throw new NotImplementedException("Method GetDeviceSupportedInCompanyCountry not currently implemented.   If you see this method, please implement.");
        }
		#endregion
	}
}
