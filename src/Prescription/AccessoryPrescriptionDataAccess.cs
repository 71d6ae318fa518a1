/*
 * Moves accessory prescriptions between the current patient's stored interactions and the core
 * AccessoryPrescriptionData container. Loads find AccessoryRx interactions, either the one named
 * by CurrentIdentifier.InteractionGuid or the newest per accessory model, and pass their data
 * through ConvertToCoreData. Save goes the other way: it builds an AccessoryRxInteraction from the
 * container and saves it. Every call depends on shared state set beforehand
 * (PatientList.Factory().CurrentPatient or CurrentPatientGuid, and for single loads the current
 * interaction GUID), while the integer IDs passed in do not select any data.
 */
using System;
using Encore.DAL.Interface.Prescription;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.Infrastructure.Logger;
using Encore.Exception;
using Encore.DAL.Interface;
namespace EncoreLite.DAL.CORE.Prescription
{
    public class AccessoryPrescriptionDataAccess : IAccessoryPrescriptionDataAccess, IDataSave<AccessoryPrescriptionData>
    {
        #region Implementation of IAccessoryPrescriptionDataAccess

        /// <summary>
        /// Loads a accessory prescription by interaction
        /// </summary>
        /// <param name="interactionID">Patient Interaction ID</param>
        /// <returns>AccessoryPrescriptionData Container</returns>
        public AccessoryPrescriptionData LoadByInteractionID(int interactionID)
        {
            // Returned as a fresh, empty container when the lookup below yields no
            // AccessoryRxInteraction.
            AccessoryPrescriptionData apData = new AccessoryPrescriptionData();

            EncoreLite.DataContainers.Patient patient = PatientList.Factory().CurrentPatient;
            if (patient == null)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatient property of the PatientList object cannot be empty");
            }
            // An empty interaction GUID is reported as ArgumentNullException, the same type as the
            // null patient check above.
            if (CurrentIdentifier.InteractionGuid == Guid.Empty)
            {
                throw new ArgumentNullException("interactionGuid",
                    "The InteractionGuid property of the CurrentIdentifier object cannot be empty");
            }

            // The as cast gives null when the manager for this GUID is a different interaction
            // type, so the caller gets the empty container rather than an exception.
            AccessoryRxInteraction interaction = patient.GetInteractionManager(CurrentIdentifier.InteractionGuid) as AccessoryRxInteraction;
            if (interaction != null)
            {
                apData = ConvertToCoreData(interaction.Data);
            }

            return apData;
        }

        /// <summary>
        /// Gets the accessory prescriptions for a patient
        /// </summary>
        /// <param name="patientID">Unique identifier of the patient</param>
        /// <returns>List of AccessoryPrescriptionData Containers</returns>
        public System.Collections.Generic.IList<AccessoryPrescriptionData> LoadByPatientID(int patientID)
        {
            System.Collections.Generic.IList<AccessoryPrescriptionData> dataList = new System.Collections.Generic.List<AccessoryPrescriptionData>();
            EncoreLite.DataContainers.Patient patient = PatientList.Factory().CurrentPatient;
            if (patient == null)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatient property of the PatientList object cannot be empty");
            }

            // Keyed by accessory model GUID, so the result holds at most one prescription per
            // model.
            System.Collections.Generic.IDictionary<Guid, AccessoryRxSummary> apDict = new System.Collections.Generic.Dictionary<Guid, AccessoryRxSummary>();

            // Need to get the accesory with the latest interactiondate for each interaction type
            foreach (IInteractionSummary summary in patient.GetInteractionsByType(InteractionTypes.AccessoryRx).Values)
            {
                AccessoryRxSummary apSum = summary as AccessoryRxSummary;

                if (apSum != null)
                {
                    // For example, summaries for one model dated day 1 and day 3 leave the day 3
                    // summary, whatever order they arrive in; with equal dates the first one seen
                    // stays.
                    if (apDict.ContainsKey(apSum.ModelGuid))
                    {
                        // there should not be more than 2 summaries for a given accesory type betweent the two lists
                        // but just in case, check again.
                        if (apSum.InteractionDate > apDict[apSum.ModelGuid].InteractionDate)
                        {
                            apDict[apSum.ModelGuid] = apSum;
                        }
                    }
                    else
                    {
                        apDict.Add(apSum.ModelGuid, apSum);
                    }
                }
            }

            // now add the data to the list.
            foreach (AccessoryRxSummary apSummary in apDict.Values)
            {
                // Loads the full interaction only for the surviving summaries; any that do not
                // resolve to an AccessoryRxInteraction are skipped, so the list can be shorter
                // than the number of models.
                AccessoryRxInteraction interaction = patient.GetInteractionManager(apSummary.InteractionGuid) as AccessoryRxInteraction;

                if (interaction != null)
                {
                    dataList.Add(ConvertToCoreData(interaction.Data));
                }
            }

            return dataList;
        }

        /// <summary>
        /// Loads a Accessory Prescription by ID
        /// </summary>
        /// <param name="prescriptionID">Prescription unique identifier</param>
        /// <returns>AccessoryPrescriptionData container</returns>
        public AccessoryPrescriptionData LoadByPrescriptionID(int prescriptionID)
        {
            // The ID is forwarded, but the interaction still comes from
            // CurrentIdentifier.InteractionGuid.
            return LoadByInteractionID(prescriptionID);
        }

        /// <summary>
        /// Save accessory prescription data. 
        /// </summary>
        /// <param name="dataContainer">Accessory prescription data container</param>
        /// <param name="username">Username</param>
        public void Save(AccessoryPrescriptionData dataContainer, string username)
        {
            if (dataContainer == null)
            {
                throw new ArgumentNullException("dataContainer");
            }

            // Needs only the current patient's GUID, not a loaded patient object as the load
            // methods do.
            Guid patientGuid = PatientList.Factory().CurrentPatientGuid;

            if (patientGuid == Guid.Empty)
            {
                throw new ArgumentNullException("patient",
                    "The CurrentPatientGuid property of the PatientList object cannot be empty");
            }

            try
            {
                // A new GUID is written back onto the caller's container, so the caller holds the
                // interaction's key after saving; an existing GUID saves to that same interaction.
                if (dataContainer.InteractionGUID == Guid.Empty)
                {
                    dataContainer.InteractionGUID = Guid.NewGuid();
                }

                AccessoryRxInteraction interaction = new AccessoryRxInteraction(patientGuid, dataContainer.InteractionGUID);
                interaction.Data.InteractionTime = dataContainer.InteractionTime;
                // Equipment is dereferenced here; if it is null the resulting exception is caught
                // below and wrapped.
                interaction.Data.AccessoryModelGuid = dataContainer.Equipment.EquipmentGuid;
                interaction.Data.Comments = dataContainer.Comments;
                interaction.Data.SerialNumber = dataContainer.Equipment.SerialNumber;
                // The issue date is taken from the interaction time; the container has no separate
                // issue date.
                interaction.Data.DateIssued = dataContainer.InteractionTime;
                interaction.Data.PrescribedBy = dataContainer.PrescribedByPersonGuid;
                interaction.Save();
            }
            catch (Exception ex)
            {
                // Any failure, including the null Equipment case, becomes a DataAccessException
                // naming the patient GUID, with the original kept as the inner exception.
                throw new DataAccessException(string.Format("Could not insert Accessory Prescription for patient {0}", patientGuid.ToString()), ex);
            }
        }

        /// <summary>
        /// Convert the EncoreLite.DataContainers object to the Encore.DataContainers object
        /// </summary>
        /// <param name="dataToConvert"></param>
        /// <returns></returns>
        public static AccessoryPrescriptionData ConvertToCoreData(EncoreLite.DataContainers.Prescription.AccessoryPrescriptionData dataToConvert)
        {
            if (dataToConvert == null)
            {
                throw new ArgumentNullException("dataToConvert");
            }

            AccessoryPrescriptionData accessoryPrescriptionData = new AccessoryPrescriptionData();
                        
            // The integer keys are left at zero, so GUIDs (interaction, prescriber, accessory
            // model) are the only identity this container carries.
            accessoryPrescriptionData.PatientID = 0; // Don't set
            accessoryPrescriptionData.ID = 0; // Don't set
            accessoryPrescriptionData.InteractionID = 0; // Don't set
            accessoryPrescriptionData.InteractionGUID = dataToConvert.InteractionGUID;
            accessoryPrescriptionData.InteractionTime = dataToConvert.InteractionTime;
            accessoryPrescriptionData.CreatedByPersonID = 0; // Don't Set
            accessoryPrescriptionData.LastUpdateTime = dataToConvert.UpdatedTime;
            accessoryPrescriptionData.Comments = dataToConvert.Comments;
            accessoryPrescriptionData.EntityId = dataToConvert.EntityId;
            accessoryPrescriptionData.PrescribedByPersonID = 0; // Don't Set
            accessoryPrescriptionData.PrescribedByPersonGuid = dataToConvert.PrescribedBy;
            // Looks up the accessory by model GUID; only its Description is copied, while the
            // serial number comes from the prescription data.
            AccessoryData accessory = AccessoryList.Factory().GetAccessory(dataToConvert.AccessoryModelGuid);
            // Equipment.ID is fixed at 1 for every converted prescription and does not come from
            // the accessory.
            accessoryPrescriptionData.Equipment.ID = 1;
            accessoryPrescriptionData.Equipment.Description = accessory.Description;
            accessoryPrescriptionData.Equipment.SerialNumber = dataToConvert.SerialNumber;
            accessoryPrescriptionData.Equipment.EquipmentGuid = dataToConvert.AccessoryModelGuid;

            accessoryPrescriptionData.MarkOld();
            return accessoryPrescriptionData;
        }
        #endregion
    }
}
