using System;
using System.Collections.Generic;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;
using Encore.DataContainers.Reporting;
using Encore.DAL.Interface;
using Encore.EDI.DataContainers;
using System.Data.Common;
using System.Data.SqlClient;
using Encore.SqlServer.Contract;
using Encore.SqlServer.Contract.DataContainer;
using Encore.Exception;
using Encore.DI;
using Zentevik.Obtedex.TherapyDataContainers;
using Encore.DataContainers.Contract.EncoreData;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.DataContainers.RCS.Prescription;
using EncoreLite.DataContainers;


namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// Device and equipment data access. Apart from GetLastDeviceModel and AddAccessory, every
    /// method returns an empty or default value, or does nothing.
    /// </summary>
    public class DeviceDataAccess : IDeviceDataAccess
    {
        #region IDeviceDataAccess Members

        /// <summary>
        /// Checks if the serial number is unique for the company
        /// </summary>
        /// <param name="serialNumber">SerialNumber</param>
        /// <param name="patientCompanyID">Company ID of the currently logged in user</param>
        /// <returns>Result</returns>
        public int DoesDeviceSerialExist(string serialNumber, int patientCompanyId)
        {
            // Always 0, whatever the serial number or company.
            return 0;
        }


        /// <summary>
        /// Returns the list of persons who are currently supplied with the given equipment based on 
        /// equipment status
        /// </summary>
        /// <param name="deviceID">Equipment ID</param>
        /// <returns>List of GenericListItems</returns>
        public IList<GenericListItem> GetPatientsAssignedToEquipment(int deviceID)
        {
            IList<GenericListItem> patients = new List<GenericListItem>();
            return patients;
        }

        /// <summary>
        /// Gets the masks associated with the patient
        /// </summary>
        /// <param name="patientId">Patient ID</param>
        /// <returns>List of GenericListItems</returns>
        public IList<GenericListItem> GetMasks(int patientId)
        {
            IList<GenericListItem> masks = new List<GenericListItem>();
            return masks;
        }

        /// <summary>
        /// Gets humidifiers associated with a patient
        /// </summary>
        /// <param name="patientID">Patient ID</param>
        /// <returns>List of GenericListItems</returns>
        public IList<GenericListItem> GetHumidifiers(int patientID)
        {
            IList<GenericListItem> humidifiers = new List<GenericListItem>();
            return humidifiers;
        }


        /// <summary>
        /// Gets the device model that the patient had during a time span.
        /// If the model type is mutable the patient had two different device models
        /// in the same time span.  The most recent is returned.
        /// </summary>
        /// <param name="patientId">The patient to look up</param>
        /// <param name="startTime">The start time of the time span</param>
        /// <param name="endTime">The end time of the time span</param>
        /// <returns>A device model if found, null otherwise</returns>
        public DeviceData GetLastDeviceModel(int patientId, DateTime startTime, DateTime endTime)
        {
            // patientId, startTime and endTime are ignored. Details always come from the current
            // patient's download interaction identified by CurrentIdentifier.
            DeviceData device = new DeviceData();
            // CurrentPatient must be non-null here. Unlike the prescription loader, this method
            // has no guard, so a missing patient throws NullReferenceException.
            EncoreLite.DataContainers.DownloadInteraction downloadInteraction = new EncoreLite.DataContainers.DownloadInteraction(PatientList.Factory().CurrentPatient.Data.Guid, CurrentIdentifier.InteractionGuid);
            // Load must run before Data is read, or the serial, model and firmware fields would
            // not come from the stored interaction.
            downloadInteraction.Load();
            device.SerialNumber = downloadInteraction.Data.SerialNumber;
            device.Model = downloadInteraction.Data.ModelNumber;
            // The description is resolved from the model number, so Model must be assigned first.
            device.Description = LookupTables.GetDeviceDescriptionByUnitModel(device.Model);

            device.DeviceFirmwareVersion = downloadInteraction.Data.FirmwareVersion;

            return device;
        }

        public IList<GenericListItem> GetUnitModes()
        {
            IList<GenericListItem> modes = new List<GenericListItem>();

            return modes;
        }

        public IList<GenericListItem> GetTherapyModesByDevice(DeviceType deviceType)
        {
            IList<GenericListItem> modes = new List<GenericListItem>();

            return modes;
        }
        /// <summary>
        /// Returns a list of GenericListItem containing devices mapped to the provided unit mode ID
        /// </summary>
        /// <param name="unitModeID">Unit Mode ID</param>
        /// <returns>List of GenericListItems</returns>
        public IList<GenericListItem> GetDevices(int unitModeID)
        {
            IList<GenericListItem> devices = new List<GenericListItem>();

            return devices;

        }

        /// <summary>
        /// Retrieves the patient's other accessories
        /// </summary>
        /// <param name="patientId">Unique identifier of the Patient</param>
        /// <returns>List of GenericListItems</returns>
        public IList<GenericListItem> GetOtherAccessories(int patientId)
        {
            IList<GenericListItem> accessories = new List<GenericListItem>();
            return accessories;
        }

        #region EncoreLite.DataContainers.ListManager

        /// <summary>
        /// Gets the humidifier details
        /// </summary>
        /// <param name="humidifierID">Unique identifier of the humidifier</param>
        /// <returns>HumidifierData container</returns>
        public Humidifier GetHumidifier(int humidifierID)
        {
            Humidifier humidifier = new Humidifier();

            return humidifier;
        }

        /// <summary>
        /// Removes the humifidifier from the list
        /// </summary>
        /// <param name="humidifierID">Humidifier unique identifier</param>
        public void RemoveHumidifier(int humidifierID)
        {
        }

        /// <summary>
        /// Sets the value of the humidifier in the list
        /// </summary>
        /// <param name="humidifier">HumidifierData container</param>
        public void SetHumidifier(Humidifier humidifier)
        {
            // This is the only validation; a non-null humidifier is accepted and nothing is
            // stored.
            if (humidifier == null)
            {
                throw new ArgumentNullException("humidifier");
            }
        }

        /// <summary>
        /// Gets the mask specified from the database
        /// </summary>
        /// <param name="maskID">Unique mask ID</param>
        /// <returns>MaskData Container</returns>
        public Mask GetMask(int maskID)
        {
            Mask mask = new Mask();

            return mask;
        }

        /// <summary>
        /// Removes a Mask from the list (Only if its not referenced by any other tables)
        /// </summary>
        /// <param name="maskID">Mask unique identifier</param>
        public void RemoveMask(int maskID)
        {
        }

        /// <summary>
        /// Sets value of the mask in the list.
        /// </summary>
        /// <param name="mask">MaskData container</param>
        public void SetMask(Mask mask)
        {


        }

        /// <summary>
        /// Gets the accessory with the specified ID
        /// </summary>
        /// <param name="accessoryID">Accessory unique identifier</param>
        /// <returns>AccessoryData Container</returns>
        public Accessory GetAccessory(int accessoryID)
        {
            Accessory accessory = new Accessory();

            return accessory;
        }

        /// <summary>
        /// Adds a accessory to the list
        /// </summary>
        /// <param name="accessory">AccessoryData container</param>
        /// <returns>Accessory ID</returns>
        public int AddAccessory(EncoreLite.DataContainers.ListManagement.AccessoryData accessory, string folderPath)
        {
            if (accessory == null)
            {
                throw new ArgumentNullException("accessory");
            }

            // The returned ID is always 0, even after the accessory is added. folderPath is not
            // used.
            int retAccID = 0;

            AccessoryList listMgr = AccessoryList.Factory();

            // The accessory is added to the shared AccessoryList, so ConvertToCoreData can later
            // look it up by GUID.
            listMgr.AddAccessory(accessory);
            return retAccID;
        }

        /// <summary>
        /// Removes a Accessory from the list (Only if its not referenced by any other tables)
        /// </summary>
        /// <param name="accessoryID">Accessory unique identifier</param>
        public void RemoveAccessory(int accessoryID)
        {
        }

        /// <summary>
        /// Sets value of the accessory in the list.
        /// </summary>
        /// <param name="accessory">AccessoryData container</param>
        public void SetAccessory(Accessory accessory)
        {


        }


        #endregion

        #region Prescription

        /// <summary>
        /// Gets the settings for a prescription
        /// </summary>
        /// <param name="prescriptionID"></param>
        /// <returns></returns>
        public IList<Zentevik.Obtedex.TherapyDataContainers.DeviceSetting> GetDeviceSettingsByPrescriptionID(int prescriptionID)
        {
            IList<Zentevik.Obtedex.TherapyDataContainers.DeviceSetting> settings
                = new List<Zentevik.Obtedex.TherapyDataContainers.DeviceSetting>();
            return settings;
        }

        public IList<GenericListItem> GetDeviceSupportTypesByDeviceID(int deviceID)
        {
            IList<GenericListItem> deviceSupportTypes = new List<GenericListItem>();

            return deviceSupportTypes;
        }

        public IList<GenericListItem> GetDeviceSupportTypesByDeviceCode(string deviceCode)
        {
            IList<GenericListItem> deviceSupportTypes = new List<GenericListItem>();

            return deviceSupportTypes;
        }

        /// <summary>
        /// Returns a list of equipment associated with an EquipmentType
        /// </summary>
        /// <param name="username">The name of the user</param>
        /// <param name="eqType">The type of equipment type we want a list for</param>
        /// <returns>List of GenericListItems</returns>
        public List<GenericListItem> GetEquipmentList(string username, EquipmentType eqType)
        {
            List<GenericListItem> lst = new List<GenericListItem>();
            return lst;
        }

        public List<GenericListItem> GetEquipmentList(string username)
        {
            List<GenericListItem> lst = new List<GenericListItem>();
            return lst;
        }

        public Encore.DataContainers.Prescription.EquipmentData GetEquipmentByDescription(EquipmentType equipmentType, string equipmentDescription)
        {
            // Always null, so callers must treat every description as unknown.
            return null;
        }

        /// <summary>
        /// Adds a new equipment with the given data container properties
        /// </summary>
        /// <param name="equipment">The spacific type of data you are setting up</param>
        public void AddEquipment(Encore.DataContainers.Prescription.EquipmentData equipment)
        {

        }

        /// <summary>
        /// updates equipment with the give datacontaier properties and listTypeID
        /// </summary>
        /// <param name="equipment">acccessory,humidifier,device or mask data</param>
        /// <param name="listTypeID">list Type</param>
        public void UpdateEquipment(Encore.DataContainers.Prescription.EquipmentData equipment, int listTypeID)
        {

        }

        /// <summary>
        /// Gets the device description (supports dual, device name, etc) from the unit model
        /// </summary>
        /// <param name="unitModel">the unit model to lookup</param>
        /// <returns>The description of the unit</returns>
        public string GetDeviceDescriptionByUnitModel(string unitModel)
        {
            // An empty description is returned for every unit model.
            return string.Empty;
        }

        /// <summary>
        /// checks if the external ID exists in the list
        /// </summary>
        /// <param name="externalID">a unique identifier that can be used to add an external link to the device (i.e. local library #)</param>
        /// <param name="listTypeID">list Type</param>
        /// <param name="userName">user Name</param>
        /// <returns></returns>
        public bool ExternalIDExists(string externalID, int listTypeID, string userName)
        {
            // Always false, so any external ID looks unused.
            return false;
        }

        #endregion
        #endregion
    }
}
