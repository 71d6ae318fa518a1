using System;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;
using Encore.Exception;
using Encore.Logger;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.Prescription;
using EncoreLite.Infrastructure;
using System.Reflection;
using EncoreLite.DAL;
using System.Linq;

namespace EncoreLite.DAL.CORE.Prescription
{
    /// <summary>
    /// This is the core data intialization class that inherits from the Encore.DAL.Interface and provides access to 
    /// the DataContainers used for Prescriptions on the Instance.
    /// </summary>
    public class DeviceRxDataAccess : Encore.DAL.Interface.Prescription.IDeviceRxDataAccess,
        Encore.DAL.Interface.IDataSave<Encore.DataContainers.Prescription.DeviceRxData>
    {
        /// <summary>
        /// Initialize a new instance of the DeviceRxDataAccess class
        /// </summary>
        public DeviceRxDataAccess()
        {
        }

        #region IPrescriptionDataAccess Members

        /// <summary>
        /// Not supported in this product.
        /// </summary>
        /// <param name="patientID">The patient ID.</param>
        /// <param name="patientCompanyID">The patient company ID.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="modeAttribute">The mode attribute.</param>
        public void GetPreviousPrescriptionInfo(int patientID, int patientCompanyID, out string serialNumber, out string mode, out string modeAttribute)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported in this product.
        /// </summary>
        /// <param name="interactionGuid">The interaction GUID.</param>
        public Encore.DataContainers.Prescription.DeviceRxData LoadByInteractionGuid(System.Guid interactionGuid)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Loads Prescription data for the interaction held by the CurrentIdentifier object
        /// </summary>
        /// <param name="interactionID">The Interaction ID to use when 
        /// searching for Prescription data</param>
        /// <exception cref="System.ArgumentNullException">
        /// Is thrown when the .InteractionGuid property of the CurrentIdentifield object is null
        /// Is thrown when the .CurrentPatient property of the PatientList object is null
        /// </exception>
        /// <returns>Returns the Encore.DataContainer.Prescription.DeviceRxData found, or an 
        /// empty one if no records are found</returns>
        public Encore.DataContainers.Prescription.DeviceRxData LoadByInteractionID(
            int interactionID)
        {
            // Starts as an empty container, so the caller gets an empty prescription, not null,
            // when no matching interaction is found.
            Encore.DataContainers.Prescription.DeviceRxData prescriptionData = 
                new Encore.DataContainers.Prescription.DeviceRxData();

            // Works on the current patient only; the interactionID argument is not used for the
            // lookup.
            Patient patient = PatientList.Factory().CurrentPatient;
            if (null == patient)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatient property of the PatientList object cannot be empty");
            }

            // The interaction comes from CurrentIdentifier.InteractionGuid, so the caller must set
            // it before calling; an empty GUID throws.
            if (CurrentIdentifier.InteractionGuid == Guid.Empty)
            {
                throw new ArgumentNullException("interactionGuid",
                    "The InteractionGuid property of the CurrentIdentifier object cannot be empty");
            }

            // The "as" cast gives null when the interaction is missing or is not a device
            // prescription, and the empty container is returned in that case.
            DeviceRxInteraction deviceRxInteraction = 
                patient.GetInteractionManager(CurrentIdentifier.InteractionGuid) as DeviceRxInteraction;
            if (deviceRxInteraction != null)
            {
                prescriptionData = ConvertToCoreData(deviceRxInteraction.Data);
            }

            return prescriptionData;
        }

        /// <summary>
        /// Loads the latest Prescription data of the current patient
        /// </summary>
        /// <param name="patientID">The patient ID of the patient to use when 
        /// searching for Prescription data</param>
        /// <exception cref="System.ArgumentNullException">
        /// Is thrown when the .CurrentPatient property of the PatientList object is null
        /// </exception>
        /// <returns>Returns the Encore.DataContainer.Prescription.DeviceRxData found, or an 
        /// empty one if no records are found</returns>
        public Encore.DataContainers.Prescription.DeviceRxData LoadByPatientID(
            int patientID)
        {
            // Returns an empty container, not null, when the patient has no device prescription;
            // patientID is ignored in favour of the current patient.
            Encore.DataContainers.Prescription.DeviceRxData prescriptionData =
                new Encore.DataContainers.Prescription.DeviceRxData();

            Patient patient = PatientList.Factory().CurrentPatient;
            if (null == patient)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatient property of the PatientList object cannot be empty");
            }
            
            // Takes only the most recent DeviceRx interaction; a null summary or a failed cast
            // leaves the result empty.
            DeviceRxSummary interactionSummary = 
                patient.GetLastInteractionByType(Encore.DataContainers.InteractionTypes.DeviceRx) as DeviceRxSummary;
            
            if (interactionSummary != null)
            {
                DeviceRxInteraction deviceRxInteraction =
                    patient.GetInteractionManager(interactionSummary.InteractionGuid) as DeviceRxInteraction;

                if (deviceRxInteraction != null)
                {
                    prescriptionData = ConvertToCoreData(deviceRxInteraction.Data);
                }
            }

            return prescriptionData;
        }

        /// <summary>
        /// Loads Prescription data for the specified Prescription ID
        /// </summary>
        /// <param name="prescriptionID">The prescription ID to use when 
        /// searching for Prescription data</param>
        /// <exception cref="System.ArgumentNullException">
        /// Is thrown when the .InteractionGuid property of the CurrentIdentifield object is null
        /// Is thrown when the .CurrentPatient property of the PatientList object is null
        /// </exception>
        /// <returns>Returns the Encore.DataContainer.Prescription.DeviceRxData found, or an 
        /// empty one if no records are found</returns>
        public Encore.DataContainers.Prescription.DeviceRxData LoadByPrescriptionID(
            int prescriptionID)
        {
            
            // Prescription IDs are not looked up on their own; this defers to LoadByInteractionID,
            // which reads CurrentIdentifier and ignores the ID.
            return LoadByInteractionID(prescriptionID);
        }

        /// <summary>
        /// Inserts the Prescription History based off of latest Prescription.
        /// </summary>
        /// <param name="prescriptionID">The prescription ID.</param>
        /// <param name="prescriptionType">Type of the prescription.</param>
        public void InsertPrescriptionHistory(int prescriptionID, Encore.DataContainers.PrescriptionTypes prescriptionType, string userName)
        {
            // The prescription is loaded through the current interaction, its type and update time
            // are changed, and it is saved as a new interaction with forceTypeToReference false so
            // the given type is kept.
            Encore.DataContainers.Prescription.DeviceRxData presc
            = LoadByInteractionID(prescriptionID);
            presc.PrescriptionType = prescriptionType;
            presc.LastUpdateTime = DateTime.Now;
            // The GUID is cleared so the private Save gives the history entry a new interaction
            // and the loaded prescription stays as it is.
            presc.InteractionGUID = Guid.Empty;
            Save(presc, userName, false);
        }

        /// <summary>
        /// Not supported in this product.
        /// </summary>
        /// <param name="dataContainer">The data to save</param>
        /// <param name="username">The username to associate with the data save</param>
        /// <param name="prescriptionHistories">The prescription history to save</param>
        public void Save(Encore.DataContainers.Prescription.DeviceRxData dataContainer, 
            string username, 
            System.Collections.Generic.IList<Encore.EDI.DataContainers.Types.Interaction.PrescriptionHistoryDT> prescriptionHistories)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported in this product.
        /// </summary>
        /// <param name="modemEnalbedValue">indicates if the modem was enabled</param>
        /// <param name="encoreID">the Encore Id transmitted from the device</param>
        /// <param name="updatedCheckSum">the checksum of the Rx sent from the device</param>
        /// <param name="interactionID">the interaction id associated with the Rx</param>
        public void UpdatedModemInfo(int modemEnalbedValue, string encoreID, int updatedCheckSum, int interactionID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method will call GetDeviceDefinition to determine if the passed in deviceCode
        /// has an associated device definition stored for it, indicating
        /// that it is a valid device type, otherwise it is not.
        /// </summary>
        /// <param name="deviceCode">The device code</param>
        /// <returns>True, if a device definition is found for the device code, otherwise false.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Is thrown when the device code is null, or has no length.
        /// </exception>
        public bool DoesDeviceExist(string deviceCode)
        {
            if (string.IsNullOrEmpty(deviceCode))
            {
                throw new ArgumentNullException("deviceCode", "Argument 'deviceCode' cannot be an empty string.");
            }

            bool retVal = false;
            try
            {
                // Existence means a device definition file with non-empty text exists for the
                // code.
                DeviceDefinitionDataAccess dataAccess =
                    new DeviceDefinitionDataAccess();
                string deviceDefinition = dataAccess.GetDeviceDefinition(deviceCode);

                retVal = !string.IsNullOrEmpty(deviceDefinition);
            }
            catch
            {
                // swallow the exception
                // to keep from tanking the caller
            }

            return retVal;
        }

        /// <summary>
        /// Database IDs do not exist in this file-based store, so this always returns 0.
        /// </summary>
        public int GetDeviceDBID(string deviceCode)
        {
            return 0;
        }

        public int GetTherapyModeDBID(string mode, string modeAttribute)
        {
            return 0;
        }

        /// <summary>
        /// Gets the last assigned patient for a device.
        /// </summary>
        /// <param name="deviceSerial">The device serial.</param>
        /// <returns>A hash of the last assigned patient's GUID, or 0 if none is found.</returns>
        public int GetLastAssignedPatientByDeviceSerial(string deviceSerial)
        {
            // The result is a patient identifier derived from a hash, not a real ID; 0 means no
            // patient was found.
            int intPatientGuidHash = 0;
            // Serials are matched upper-cased, so lookups are case-insensitive as long as the
            // tracking keys are stored upper-case; a null serial throws NullReferenceException
            // here.
            deviceSerial = deviceSerial.ToUpper();

            DeviceSerialNumberUsageTracking deviceSnUsageInstance = DeviceSerialNumberUsageTracking.Factory();

            if (deviceSnUsageInstance.Data.ContainsKey(deviceSerial))
            {
                System.Collections.Generic.List<DeviceSerialNumberUsageTrackingData> listSerialNumberData = deviceSnUsageInstance.Data[deviceSerial];
                if (listSerialNumberData != null && listSerialNumberData.Count > 0)
                {
                    // The entry with the latest IssuedDate wins; ties keep their list order
                    // because OrderByDescending is stable.
                    var orderedSerialNumberList = listSerialNumberData.OrderByDescending(key => key.IssuedDate);
                    DeviceSerialNumberUsageTrackingData data = orderedSerialNumberList.FirstOrDefault();
                    if (data != null)
                    {
                        // Math.Abs makes the hash non-negative for any value but int.MinValue,
                        // where it throws OverflowException. Different GUIDs can also give the
                        // same hash.
                        intPatientGuidHash = Math.Abs(data.PatientGUID.GetHashCode());
                    }

                }

            }

            return intPatientGuidHash;
        }

        /// <summary>
        /// Intentionally a no-op, since this store keeps no summary values.
        /// </summary>
        public void UpdatePrescriptionSummaryValues(int patientID, decimal min, decimal max, bool autoRx,
            int unitModeID, int lastRxID, int? secondaryUnitModeID)
        {
        }

        public int GetLatestPrescriptionID(int patientID, int patientCompanyID)
        {
            return 0;
        }

        /// <summary>
        /// Saves the specified data container.
        /// </summary>
        /// <param name="dataContainer">The data container.</param>
        /// <param name="username">The username.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Is thrown when the data container is null or there is no current patient
        /// </exception>
        public void Save(Encore.DataContainers.Prescription.DeviceRxData dataContainer, string username)
        {
            // Writes the container as a device prescription interaction of the current patient;
            // the username is not stored.
            if (dataContainer == null)
            {
                throw new ArgumentNullException("dataContainer");
            }

            // Checks the current patient GUID rather than the Patient object, because only the
            // GUID is needed to build the interaction.
            Guid currentPatientGuid = PatientList.Factory().CurrentPatientGuid;
            if (currentPatientGuid == Guid.Empty)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatientGuid property of the PatientList object cannot be empty");
            }

            try
            {
                // An empty InteractionGUID means a new record. A fresh GUID is assigned to the
                // caller's container, so a second Save of the same object overwrites the first
                // instead of adding another.
                if (dataContainer.InteractionGUID == Guid.Empty)
                {
                    dataContainer.InteractionGUID = Guid.NewGuid();
                }

                DeviceRxInteraction deviceRxInteraction = new DeviceRxInteraction(currentPatientGuid, dataContainer.InteractionGUID);

                deviceRxInteraction.Data.InteractionTime = dataContainer.InteractionTime;
                deviceRxInteraction.Data.Device = dataContainer.Device;
                deviceRxInteraction.Data.Checksum = dataContainer.CheckSum;
                deviceRxInteraction.Data.ModelNumber = dataContainer.ModelNumber;
                // Equipment must be non-null, otherwise the resulting NullReferenceException is
                // wrapped as DataAccessException.
                deviceRxInteraction.Data.SerialNumber = dataContainer.Equipment.SerialNumber;
                deviceRxInteraction.Data.IsValid = dataContainer.IsValid;
                // DateIssued is taken from InteractionTime, so the two always match for records
                // saved here.
                deviceRxInteraction.Data.DateIssued = dataContainer.InteractionTime;
                deviceRxInteraction.Data.PrescriptionType = dataContainer.PrescriptionType;
                deviceRxInteraction.Data.PrescribedBy = dataContainer.PrescribedByPersonGuid;

                // The settings list is cleared and rebuilt so it mirrors the container exactly;
                // one dictionary is created for each source dictionary, keeping the order.
                deviceRxInteraction.Data.DeviceSettings.Clear();

                foreach (System.Collections.Generic.IDictionary<string, Encore.DataContainers.Prescription.DeviceRxSetting> item in dataContainer.DeviceRxSettings)
                {
                    System.Collections.Generic.Dictionary<string, EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting> newDictionary =
                        new System.Collections.Generic.Dictionary<string, EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting>();

                    foreach (System.Collections.Generic.KeyValuePair<string, Encore.DataContainers.Prescription.DeviceRxSetting> currentKvp in item)
                    {
                        EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting newEntry = 
                            new EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting(
                            currentKvp.Value.ID,
                            currentKvp.Value.ValueType,
                            currentKvp.Value.CurrentValue);

                        // Entries are keyed by the setting's own ID rather than the source key, so
                        // two settings with the same ID throw ArgumentException and the whole save
                        // fails.
                        newDictionary.Add(newEntry.ID, newEntry);
                    }

                    deviceRxInteraction.Data.DeviceSettings.Add(newDictionary);
                }

                deviceRxInteraction.Save();
            }
            catch (Exception ex)
            {
                throw new Encore.Exception.DataAccessException(
                    string.Format("Could not insert Device Prescription for patient {0}", 
                    currentPatientGuid.ToString()),
                    ex);
            }
        }

        /// <summary>
        /// Loads the device prescription settings by date.
        /// </summary>
        /// <param name="prescriptionDate">The prescription date.</param>
        /// <param name="patintID">The patint identifier.</param>
        /// <returns>The latest device prescription issued on or before the date, or null if none is found.</returns>
        public Encore.DataContainers.Prescription.DeviceRxData LoadDevicePrescriptionSettingsByDate(System.DateTime prescriptionDate, int patintID)
        {
            // Returns null, not an empty container, when no prescription is dated on or before the
            // given date; patintID is ignored.
            Encore.DataContainers.Prescription.DeviceRxData retValue = null;

            Patient patient = PatientList.Factory().CurrentPatient;
            if (null == patient)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatient property of the PatientList object cannot be empty");
            }
            System.Collections.Generic.IDictionary<Guid, IInteractionSummary> Interactions =
                                 patient.GetInteractionsByType(Encore.DataContainers.InteractionTypes.DeviceRx);

            Log.LogInfo("Exporting " + Interactions.Keys.Count.ToString() + " device prescription(s).",
                      MethodBase.GetCurrentMethod().DeclaringType);

            // Each interaction manager is fetched up to three times per entry; a manager that is
            // not a DeviceRxInteraction throws NullReferenceException in the filter.
            var deviceRxInteractions =
                             from rxInteraction in Interactions
                             where (patient.GetInteractionManager(rxInteraction.Key) as DeviceRxInteraction).InteractionSummary.InteractionDate <= prescriptionDate
                             orderby (patient.GetInteractionManager(rxInteraction.Key) as DeviceRxInteraction).InteractionSummary.InteractionDate descending
                             select (patient.GetInteractionManager(rxInteraction.Key) as DeviceRxInteraction);

            // Sorted newest first, so FirstOrDefault picks the latest qualifying prescription.
            DeviceRxInteraction matchingInteraction = deviceRxInteractions
                           .FirstOrDefault();

            if (matchingInteraction != null)
            {
                retValue = ConvertToCoreData(matchingInteraction.Data);
            }

            return retValue;
        }

        /// <summary>
        /// Converts to core data.
        /// </summary>
        /// <param name="dataToConvert">The data to convert.</param>
        /// <returns>The converted prescription data.</returns>
        /// <exception cref="System.ArgumentNullException">Is thrown when no data to convert is passed.</exception>
        public static Encore.DataContainers.Prescription.DeviceRxData ConvertToCoreData(EncoreLite.DataContainers.Prescription.DevicePrescriptionData dataToConvert)
        {
            // Maps the local prescription record onto the shared DeviceRxData; fields the local
            // model lacks get fixed placeholder values.
            if (dataToConvert == null)
            {
                throw new ArgumentNullException("dataToConvert");
            }

            Encore.DataContainers.Prescription.DeviceRxData retValue = new Encore.DataContainers.Prescription.DeviceRxData();
            retValue.PatientID = 0;
            // ID and InteractionID both come from the absolute GUID hash, so they are equal and
            // are only a surrogate for the GUID; int.MinValue would throw OverflowException.
            retValue.ID = Math.Abs(dataToConvert.InteractionGUID.GetHashCode());
            retValue.InteractionID = Math.Abs(dataToConvert.InteractionGUID.GetHashCode());
            retValue.InteractionGUID = dataToConvert.InteractionGUID;
            retValue.InteractionTime = dataToConvert.InteractionTime;
            retValue.CreatedByPersonID = 0;
            retValue.LastUpdateTime = dataToConvert.UpdatedTime;
            retValue.Device = dataToConvert.Device;
            retValue.CheckSum = dataToConvert.Checksum;
            retValue.ModelNumber = dataToConvert.ModelNumber;
            retValue.Equipment.SerialNumber = dataToConvert.SerialNumber;
            retValue.IsValid = dataToConvert.IsValid;
            retValue.PrescriptionType = dataToConvert.PrescriptionType;
            // The local model has no circuit type, so the fixed text "NA" is used.
            retValue.CircuitType = "NA";

            retValue.DeviceRxSettings.Clear();

            foreach (System.Collections.Generic.Dictionary<string, EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting> item in dataToConvert.DeviceSettings)
            {
                System.Collections.Generic.Dictionary<string, Encore.DataContainers.Prescription.DeviceRxSetting> newDictionary =
                    new System.Collections.Generic.Dictionary<string, Encore.DataContainers.Prescription.DeviceRxSetting>();

                foreach (System.Collections.Generic.KeyValuePair<string, EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting> currentKvp in item)
                {
                    Encore.DataContainers.Prescription.DeviceRxSetting newEntry =
                        new Encore.DataContainers.Prescription.DeviceRxSetting(
                        currentKvp.Value.ID,
                        currentKvp.Value.ValueType,
                        currentKvp.Value.CurrentValue);

                    // Keyed by setting ID, as in Save, so a duplicate ID throws ArgumentException.
                    newDictionary.Add(newEntry.ID, newEntry);
                }

                retValue.DeviceRxSettings.Add(newDictionary);
            }

            // MarkOld flags the result as already stored, so callers treat it as existing data and
            // not as a new record.
            retValue.MarkOld();
            return retValue;
        }

        /// <summary>
        /// Saves the specified data container.
        /// </summary>
        /// <param name="dataContainer">The data container.</param>
        /// <param name="username">The username.</param>
        /// <param name="forceTypeToReference">if set to <c>true</c> [force type to reference].</param>
        /// <exception cref="System.ArgumentNullException">Is thrown when the data container is null or there is no current patient.</exception>
        private void Save(Encore.DataContainers.Prescription.DeviceRxData dataContainer, string username, bool forceTypeToReference)
        {
            if (dataContainer == null)
            {
                throw new ArgumentNullException("dataContainer");
            }

            if (forceTypeToReference)
            {
                dataContainer.PrescriptionType = Encore.DataContainers.PrescriptionTypes.Reference;
            }

            Guid currentPatientGuid = PatientList.Factory().CurrentPatientGuid;
            if (currentPatientGuid == Guid.Empty)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatientGuid property of the PatientList object cannot be empty");
            }

            try
            {
                if (dataContainer.InteractionGUID == Guid.Empty)
                {
                    dataContainer.InteractionGUID = Guid.NewGuid();
                }

                // Building the interaction with an existing GUID targets the stored record of that
                // GUID, so saving it again updates that record in place.
                DeviceRxInteraction deviceRxInteraction = new DeviceRxInteraction(currentPatientGuid, dataContainer.InteractionGUID);

                deviceRxInteraction.Data.InteractionTime = dataContainer.InteractionTime;
                deviceRxInteraction.Data.Device = dataContainer.Device;
                deviceRxInteraction.Data.Checksum = dataContainer.CheckSum;
                deviceRxInteraction.Data.ModelNumber = dataContainer.ModelNumber;
                deviceRxInteraction.Data.SerialNumber = dataContainer.Equipment.SerialNumber;
                deviceRxInteraction.Data.IsValid = dataContainer.IsValid;
                deviceRxInteraction.Data.DateIssued = dataContainer.InteractionTime;
                deviceRxInteraction.Data.PrescriptionType = dataContainer.PrescriptionType;
                deviceRxInteraction.Data.PrescribedBy = dataContainer.PrescribedByPersonGuid;

                deviceRxInteraction.Data.DeviceSettings.Clear();

                foreach (System.Collections.Generic.IDictionary<string, Encore.DataContainers.Prescription.DeviceRxSetting> item in dataContainer.DeviceRxSettings)
                {
                    System.Collections.Generic.Dictionary<string, EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting> newDictionary =
                        new System.Collections.Generic.Dictionary<string, EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting>();

                    foreach (System.Collections.Generic.KeyValuePair<string, Encore.DataContainers.Prescription.DeviceRxSetting> currentKvp in item)
                    {
                        EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting newEntry =
                            new EncoreLite.DataContainers.Prescription.DevicePrescriptionSetting(
                            currentKvp.Value.ID,
                            currentKvp.Value.ValueType,
                            currentKvp.Value.CurrentValue);

                        newDictionary.Add(newEntry.ID, newEntry);
                    }

                    deviceRxInteraction.Data.DeviceSettings.Add(newDictionary);
                }

                deviceRxInteraction.Save();
            }
            catch (Exception ex)
            {
                throw new Encore.Exception.DataAccessException(
                    string.Format("Could not insert Device Prescription for patient {0}",
                    currentPatientGuid.ToString()),
                    ex);
            }
        }
        #endregion
    }
}
