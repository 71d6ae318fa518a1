using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DAL.Interface;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;
using Encore.Exception;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.Exception;
using Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck;
using StoredSleepData=Zentevik.Obtedex.TherapyDataContainers.PSTD;
using PTD = Zentevik.Obtedex.TherapyDataContainers.PTD;
using Encore.Utilities;
using System.Globalization;
using Encore.SqlServer.Contract;
using EncoreLite.DataContainers;
using EncoreLite.Infrastructure;

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// Encore Plus implementation of functionality related to current therapy device data. 
    /// </summary>
    public class TherapyDeviceDataAccess : ITherapyDeviceDataAccess
    {
        #region Implemented Functionality for Encore Plus

        /// <summary>
        /// Retrieves the capable flags for a patient for a given device type.
        /// </summary>
        /// <remarks>
        /// Will return the device capable flags of the latest download of the passed in device type for the specified patient.
        /// 
        /// The look up will can be done either on the DeviceCode(eg. DMX($DMX), TAP($TAP)).
        /// The look up is not done on the file type becasue we dont really know the file type other than the device type. but device type can tell us 
        /// what file type was used
        /// 
        /// In case of QXX, the firmware version of the latest file type found for that device will be used
        /// 
        /// Note - Defaults will be returned if no match is found
        /// </remarks>
        /// <param name="deviceCode">The device code (eg.DMX)</param>
        /// <param name="patientID">The patient ID</param>
        /// <returns>Device capable flags with key/value pair</returns>
        public IDictionary<string, bool> GetDeviceCapableFlagsForPatient(string deviceCode, int patientID)
        {
            // Every flag starts as false, so callers always get all five keys, even when no
            // matching download exists.
            IDictionary<string, bool> cpapCapableFlags = new Dictionary<string, bool>();            
            cpapCapableFlags.Add("AutoBiLevelTrial", false);
            cpapCapableFlags.Add("AutoCheck", false);
            cpapCapableFlags.Add("AutoTrial", false);
            cpapCapableFlags.Add("BiLevelTrial", false);
            cpapCapableFlags.Add("EZStart",false);


            // patientID is not used. The lookup always runs against the patient currently selected
            // in PatientList.
            Patient currentPatient = PatientList.Factory().CurrentPatient;            
            // Get a list of model numbers mapped to device type.            
            IDictionary<string, DeviceType> unitModels = LookupTables.GetUnitModels();
            // This takes every download across the full date range. The model-number filter below
            // narrows it to the requested device type.
            IList<DeviceDownloadSummary> deviceDownloadSummary = currentPatient.GetDownloads(DateTime.MinValue, DateTime.MaxValue);            

            // Enum.IsDefined is case-sensitive and checks names only. A code that is not a
            // DeviceType name skips the lookup and leaves every flag at its default of false.
            if (System.Enum.IsDefined(typeof(DeviceType), deviceCode))
            {
                DeviceType convertedDevice = (DeviceType)Enum.Parse(typeof(DeviceType), deviceCode);

                List<string> deviceList = new List<string>();

                //Get a list of devicecodes which match the device type passed in
                foreach (var device in unitModels)
                {
                    // This collects every model number that the lookup table maps to the requested
                    // device type, because a download records only its model number.
                    if (device.Value == convertedDevice)
                    {
                        deviceList.Add(device.Key);
                    }                    
                }

                SortedList<DateTime, DeviceDownloadSummary> sortedDevices = new SortedList<DateTime,DeviceDownloadSummary>();

                //Now with list of device code, compare with device code from the download summary to get latest summary.                
                foreach (var deviceSummary in deviceDownloadSummary)
                {
                    if (deviceList.Contains(deviceSummary.ModelNumber))
                    {
                        // Of two matching downloads with the same RawTherapyEndDate, the later
                        // one in the patient's downloads is kept.
                        sortedDevices[deviceSummary.RawTherapyEndDate] = deviceSummary;
                    }
                }

                //What if there were no matches
                if (sortedDevices.Count > 0)
                {
                    // The SortedList keeps keys in ascending date order, so Last() is the download
                    // with the most recent therapy end date, and only its serial number is
                    // queried.
                    DeviceStatusDataContainer result = GetDeviceStatusBySerialNumber(sortedDevices.Last().Value.SerialNumber);                    

                    cpapCapableFlags["AutoBiLevelTrial"] = Utility.GetSafeBoolean(result.AutoBiLevelTrialCapable);
                    cpapCapableFlags["AutoCheck"] = Utility.GetSafeBoolean(result.CPAPCheckCapable);
                    cpapCapableFlags["AutoTrial"] = Utility.GetSafeBoolean(result.AutoTrialCapable);
                    cpapCapableFlags["BiLevelTrial"] = Utility.GetSafeBoolean(result.BiLevelTrialCapable);
                    // The EZStart flag comes from the GPAPCapable field.
                    cpapCapableFlags["EZStart"] = Utility.GetSafeBoolean(result.GPAPCapable);
                }  
            }

            return cpapCapableFlags;
        }

        /// <summary>
        /// Gets the device status of the given serial number
        /// </summary>
        /// <param name="serialNumber">The device serial number</param>
        /// <returns>Device Status container with device status details</returns>
        public DeviceStatusDataContainer GetDeviceStatusBySerialNumber(string serialNumber)
        {
            DeviceStatusDataAccess dsda = DeviceStatusDataAccess.Factory();
            AutoIQTrialStatusData autoIQStatus = dsda.GetAutoIQTrialStatus(serialNumber);           

            return autoIQStatus.AsDeviceStatus;
        }

        /// <summary>
        /// Inserts Device Configuration (Trial/Auto-Trial status) data for a patient/device based on data
        /// passed from download history mapper.
        /// </summary>
        /// <param name="trialStatus">Device Status Data Container</param>
        /// <returns>True on success. False otherwise</returns>
        public bool InsertDeviceStatus(DeviceStatusDataContainer trialStatus)
        {
            DeviceStatusDataAccess dsda = DeviceStatusDataAccess.Factory();

            AutoIQTrialStatusData autoIQStatus = new AutoIQTrialStatusData(trialStatus);
            dsda.AddorUpateAutoIQTrialStatus(autoIQStatus);

            //Check to see if the insert was successfull, if it was return ture, otherwise false.
            AutoIQTrialStatusData result = dsda.GetAutoIQTrialStatus(trialStatus.DeviceSerialNumber);

            if (string.Compare(result.DeviceSerialNumber, trialStatus.DeviceSerialNumber, true, CultureInfo.CurrentCulture) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Retrieves the firmware version of the passed in device for the given patient.
        /// </summary>
        /// <remarks>        
        /// In case of QXX, the firmware version of the latest file type found for that device will be used
        /// </remarks>
        /// <param name="deviceCode">The Device Code which matches the device type</param>
        /// <param name="patientID">The patient ID</param>
        /// <returns>Returns the firmware version if found.Returns an empty string if no match was found</returns>
        public string GetPatientDeviceFirmware(string deviceCode, int patientID)
        {
            string firmeware = string.Empty;

            // patientID is not used. The lookup always runs against the patient currently selected
            // in PatientList.
            Patient currentPatient = PatientList.Factory().CurrentPatient;
            IDictionary<string, DeviceType> unitModels = LookupTables.GetUnitModels();
            IList<DeviceDownloadSummary> deviceDownloadSummary = currentPatient.GetDownloads(DateTime.MinValue, DateTime.MaxValue);

            // Enum.IsDefined is case-sensitive and checks names only. A code that is not a
            // DeviceType name skips the lookup and returns the empty string.
            if (System.Enum.IsDefined(typeof(DeviceType), deviceCode))
            {
                DeviceType convertedDevice = (DeviceType)Enum.Parse(typeof(DeviceType), deviceCode);

                List<string> deviceList = new List<string>();

                //Get a list of devicecodes which match the device type passed in
                foreach (var device in unitModels)
                {
                    if (device.Value == convertedDevice)
                    {
                        deviceList.Add(device.Key);
                    }
                }

                SortedList<DateTime, DeviceDownloadSummary> sortedDevices = new SortedList<DateTime, DeviceDownloadSummary>();

                //Now with list of device code, compare with device code from the download summary to get latest summary.                
                foreach (var deviceSummary in deviceDownloadSummary)
                {
                    if (deviceList.Contains(deviceSummary.ModelNumber))
                    {
                        // Of two matching downloads with the same RawTherapyEndDate, the later
                        // one in the patient's downloads is kept.
                        sortedDevices[deviceSummary.RawTherapyEndDate] = deviceSummary;
                    }
                }

                //What if there were no matches
                if (sortedDevices.Count > 0)
                {
                    // The SortedList keeps keys in ascending date order, so Last() is the download
                    // with the most recent therapy end date, and its firmware is returned.
                    firmeware = sortedDevices.Last().Value.FirmwareVersion;
                }
            }

            return firmeware;
        }
        #endregion

        /// <summary>
        /// Get AutoIQ trial status information.
        /// </summary>
        /// <param name="serialNumber">the serial number of the device.</param>
        /// <returns>An initialized DeviceStatusDataContainer container with data.  If it can't find matching data, will return
        /// null.</returns>
        public DeviceStatusDataContainer GetAutoIQDeviceTrialStatusDataBySerialNumber(string serialNumber)
        {
            DeviceStatusDataAccess dsda = DeviceStatusDataAccess.Factory();
            AutoIQTrialStatusData autoIQStatus = dsda.GetAutoIQTrialStatus(serialNumber);
            
            // An empty or null serial number on the record read back is treated as "no stored
            // status", and the method returns null.
            return string.IsNullOrEmpty(autoIQStatus.DeviceSerialNumber) ? null : autoIQStatus.AsDeviceStatus;
        }

        /// <summary>
        /// Insert an AutoIQ trial status. If existing trial for the serial number it updates other wise its inserted.
        /// </summary>
        /// <param name="deviceStatus">Device status container with AutoIQ status fields populated</param>
        /// <returns>True on success. False otherwise.</returns>
        public bool InsertAutoIQTrialStatus(DeviceStatusDataContainer deviceStatus)
        {
            DeviceStatusDataAccess dsda = DeviceStatusDataAccess.Factory();
            AutoIQTrialStatusData autoIQStatus = new AutoIQTrialStatusData(deviceStatus);
            dsda.AddorUpateAutoIQTrialStatus(autoIQStatus);

            // This always returns true. Any failure can show only as an exception from the
            // add-or-update call.
            return true;
        }

        #region NEW PERFORMANCE CHECK RELATED

        /// <summary>
        /// Gives a list of device performance codes for a given interactionID
        /// </summary>
        /// <param name="interactionID">The interaction ID to infer the list of performance code rom</param>
        /// <returns>DevicePerformanceCheckInteractionData containing the DevicePerformanceCheck interaction data specified, throws exception if not found</returns>
        public DevicePerformanceCheckInteractionData GetDevicePerformanceCheckByInteractionID(int interactionID)
        {
            DevicePerformanceCheckInteractionData newPerformanceCheckInteraction = new DevicePerformanceCheckInteractionData();

            Patient currentPatient = PatientList.Factory().CurrentPatient;

            // Without a selected patient there is nothing to look the interaction up against, so
            // this throws instead of returning an empty container.
            if (currentPatient == null)
            {
                throw new ArgumentNullException("patient", "The CurrentPatient property of the PatientList object cannot be empty");
            }
            PerformanceCheckCodeSummary performanceCheckSummary = currentPatient.GetInteractionByID(InteractionTypes.DeviceCode, interactionID) as PerformanceCheckCodeSummary;

            // If no interaction matches the ID, or it is not a performance check, the method
            // returns the new container with no codes.
            if (performanceCheckSummary != null)
            {
                PerformanceCheckCodeInteraction performanceCheckInteraction = currentPatient.GetInteractionManager(performanceCheckSummary.InteractionGuid) as PerformanceCheckCodeInteraction;

                if (performanceCheckInteraction != null)
                {
                    newPerformanceCheckInteraction.InteractionGUID = performanceCheckInteraction.Data.InteractionGUID;
                    newPerformanceCheckInteraction.InteractionTime = performanceCheckInteraction.Data.InteractionTime;

                    Dictionary<int, PerformanceCheckCodeRaw> performanceCodeList = new Dictionary<int, PerformanceCheckCodeRaw>(5);

                    // Each code is keyed by its own code number, so Dictionary.Add throws
                    // ArgumentException if two of the five slots carry the same code number.
                    performanceCodeList.Add(performanceCheckInteraction.Data.CodeNumber0, new PerformanceCheckCodeRaw(performanceCheckInteraction.Data.CodeNumber0, performanceCheckInteraction.Data.Sequence0, performanceCheckInteraction.Data.RawCode0, performanceCheckInteraction.Data.Obfuscated0));
                    performanceCodeList.Add(performanceCheckInteraction.Data.CodeNumber1, new PerformanceCheckCodeRaw(performanceCheckInteraction.Data.CodeNumber1, performanceCheckInteraction.Data.Sequence1, performanceCheckInteraction.Data.RawCode1, performanceCheckInteraction.Data.Obfuscated1));
                    performanceCodeList.Add(performanceCheckInteraction.Data.CodeNumber2, new PerformanceCheckCodeRaw(performanceCheckInteraction.Data.CodeNumber2, performanceCheckInteraction.Data.Sequence2, performanceCheckInteraction.Data.RawCode2, performanceCheckInteraction.Data.Obfuscated2));
                    performanceCodeList.Add(performanceCheckInteraction.Data.CodeNumber3, new PerformanceCheckCodeRaw(performanceCheckInteraction.Data.CodeNumber3, performanceCheckInteraction.Data.Sequence3, performanceCheckInteraction.Data.RawCode3, performanceCheckInteraction.Data.Obfuscated3));
                    performanceCodeList.Add(performanceCheckInteraction.Data.CodeNumber4, new PerformanceCheckCodeRaw(performanceCheckInteraction.Data.CodeNumber4, performanceCheckInteraction.Data.Sequence4, performanceCheckInteraction.Data.RawCode4, performanceCheckInteraction.Data.Obfuscated4));

                    // The codes are returned in ascending code number order rather than slot
                    // order. For example, slots holding code numbers 3, 0, 4, 1, 2 come back as 0,
                    // 1, 2, 3, 4.
                    var performanceCodeRawKeysSorted = performanceCodeList.Keys.ToList();
                    performanceCodeRawKeysSorted.Sort();

                    foreach (int codeNumber in performanceCodeRawKeysSorted)
                    {
                        newPerformanceCheckInteraction.PerformanceCodes.Add(performanceCodeList[codeNumber]);
                    }
                }
            }

            return newPerformanceCheckInteraction;
        }

        /// <summary>
        /// Inserts a set of device performance codes against a device download
        /// </summary>
        /// <param name="performanceCheckData">Object containing the list of performance codes, interactionid and the interaction time</param>
        /// <param name="userName">the user name used to in the data insertion in case there is a need to keep track of the EncoreLite use</param>
        /// <returns>Returns true if there is a successful insertion of the performance code</returns>
        public bool InsertDevicePerformanceCheckData(DevicePerformanceCheckInteractionData performanceCheckData, string userName)
        {
            if (performanceCheckData == null)
            {
                throw new ArgumentNullException("dataContainer");
            }

            // The codes are saved against the patient currently selected in PatientList, not
            // against any patient named in the data container.
            Guid selectedPatient = PatientList.Factory().CurrentPatientGuid;

            if (selectedPatient == Guid.Empty)
            {
                throw new ArgumentNullException("patient", "The CurrentPatientGuid property of the PatientList object cannot be empty");
            }
            try
            {
                // An empty interaction GUID is replaced in place on the caller's container, so the
                // caller can read back the GUID that was saved.
                if (performanceCheckData.InteractionGUID == Guid.Empty)
                {
                    performanceCheckData.InteractionGUID = Guid.NewGuid();
                }
                PerformanceCheckCodeInteraction performanceCheck = new PerformanceCheckCodeInteraction(selectedPatient, performanceCheckData.InteractionGUID);
                performanceCheck.Data.InteractionTime = performanceCheckData.InteractionTime;
                // CreatedDate keeps only the date part of the interaction time, so it holds
                // midnight of that day.
                performanceCheck.Data.CreatedDate = performanceCheckData.InteractionTime.Date;
                // The list must hold at least five codes, or indexing throws. That exception is
                // wrapped in the DataAccessException below. Codes past index 4 are ignored. Slot n
                // takes the code at position n exactly as given, with no reordering by code
                // number.
                performanceCheck.Data.Obfuscated0 = performanceCheckData.PerformanceCodes[0].ObfuscatedCode;
                performanceCheck.Data.RawCode0 = performanceCheckData.PerformanceCodes[0].RawCode;
                performanceCheck.Data.CodeNumber0 = performanceCheckData.PerformanceCodes[0].CodeNumber;
                performanceCheck.Data.Sequence0 = performanceCheckData.PerformanceCodes[0].Sequence;
                performanceCheck.Data.Obfuscated1 = performanceCheckData.PerformanceCodes[1].ObfuscatedCode;
                performanceCheck.Data.RawCode1 = performanceCheckData.PerformanceCodes[1].RawCode;
                performanceCheck.Data.CodeNumber1 = performanceCheckData.PerformanceCodes[1].CodeNumber;
                performanceCheck.Data.Sequence1 = performanceCheckData.PerformanceCodes[1].Sequence;
                performanceCheck.Data.Obfuscated2 = performanceCheckData.PerformanceCodes[2].ObfuscatedCode;
                performanceCheck.Data.RawCode2 = performanceCheckData.PerformanceCodes[2].RawCode;
                performanceCheck.Data.CodeNumber2 = performanceCheckData.PerformanceCodes[2].CodeNumber;
                performanceCheck.Data.Sequence2 = performanceCheckData.PerformanceCodes[2].Sequence;
                performanceCheck.Data.Obfuscated3 = performanceCheckData.PerformanceCodes[3].ObfuscatedCode;
                performanceCheck.Data.RawCode3 = performanceCheckData.PerformanceCodes[3].RawCode;
                performanceCheck.Data.CodeNumber3 = performanceCheckData.PerformanceCodes[3].CodeNumber;
                performanceCheck.Data.Sequence3 = performanceCheckData.PerformanceCodes[3].Sequence;
                performanceCheck.Data.Obfuscated4 = performanceCheckData.PerformanceCodes[4].ObfuscatedCode;
                performanceCheck.Data.RawCode4 = performanceCheckData.PerformanceCodes[4].RawCode;
                performanceCheck.Data.CodeNumber4 = performanceCheckData.PerformanceCodes[4].CodeNumber;
                performanceCheck.Data.Sequence4 = performanceCheckData.PerformanceCodes[4].Sequence;
                performanceCheck.Save();
            }
            catch (System.Exception e)
            {
                throw new DataAccessException(string.Format("Could not insert Device Prescription for patient {0}", selectedPatient.ToString()), e);
            }
            return true;
        }

        /// <summary>
        /// Inserts a set of device performance codes against a device download
        /// </summary>
        /// <param name="performanceCheckData">Object containing the list of performance codes, interactionid and the interaction time</param>
        /// <returns>Returns true if there is a successful insertion of the performance code</returns>
        public bool InsertDevicePerformanceCheckData(DevicePerformanceCheckInteractionData performanceCheckData)
        {
            // This saves under the name of the current application user.
            return InsertDevicePerformanceCheckData(performanceCheckData, EncoreLite.Infrastructure.Utilities.CurrentUserName);
        }
        #endregion
    }
}
