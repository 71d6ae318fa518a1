/*
 * Loads and saves humidifier prescriptions for the current patient held in the shared PatientList,
 * mapping between the interaction-layer HumidifierRxInteraction and the container type returned to
 * callers. Both load methods require a current patient and ignore their ID arguments.
 * LoadByInteractionID uses the interaction GUID in CurrentIdentifier, and LoadByPatientID uses the
 * patient's latest humidifier interaction. Each interaction found goes through ConvertToCoreData,
 * which copies GUIDs, times and comments, looks up the model description and marks the result old.
 * Save builds a new interaction from the container and wraps any failure in a DataAccessException.
 */
using System;
using Encore.DAL.Interface;
using Encore.DAL.Interface.Prescription;
using Encore.DataContainers.Prescription;
using Encore.Exception;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
using Exceptions=Encore.Exception;
namespace EncoreLite.DAL.CORE.Prescription
{
    public class HumidifierPrescriptionDataAccess :  IHumidifierPrescriptionDataAccess, IDataSave<HumidifierPrescriptionData>
    {


        public HumidifierPrescriptionData LoadByInteractionID(int interactionID)
        {
            // This blank container is returned as is when no humidifier interaction is found, so
            // callers get an empty object rather than null.
            var dataContainer = new HumidifierPrescriptionData();

            var patient = PatientList.Factory().CurrentPatient;

            // PALDEV-260: This code throw an exception if the Patient object is null;
            if (patient == null)
                throw new ArgumentNullException("patient", "The CurrentPatient property of the PatientList object cannot be empty");

            if (CurrentIdentifier.InteractionGuid == Guid.Empty)
                throw new ArgumentNullException("interactionGuid", "The InteractionGuid property of the CurrentIdentifier object cannot be empty");

            // The as-cast yields null for an interaction of another type, and that case falls
            // through to the blank container.
            var humRx = patient.GetInteractionManager(CurrentIdentifier.InteractionGuid) as HumidifierRxInteraction;

            if (humRx != null)
            {
                dataContainer = ConvertToCoreData(humRx.Data);

            }

            return dataContainer;
        }

        public HumidifierPrescriptionData LoadByPatientID(int patientID)
        {
            var dataContainer = new HumidifierPrescriptionData();

            var patient = PatientList.Factory().CurrentPatient;

            // PALDEV-260: This code throw an exception if the Patient object is null;
            if (patient == null)
                throw new ArgumentNullException("patient", "The CurrentPatient property of the PatientList object cannot be empty");

            // Only the most recent humidifier interaction is picked, so earlier ones cannot be
            // reached through this method.
            var humSummary = patient.GetLastInteractionByType(Encore.DataContainers.InteractionTypes.HumidifierRx) as HumidifierRxSummary;

            if (humSummary != null)
            {
                var humRx = patient.GetInteractionManager(humSummary.InteractionGuid) as HumidifierRxInteraction;
                if (humRx != null)
                {
                    dataContainer = ConvertToCoreData(humRx.Data);
                }
            }

            return dataContainer;
        }

        public HumidifierPrescriptionData LoadByPrescriptionID(int prescriptionID)
        {
             // The prescription ID is passed on, but LoadByInteractionID ignores it, so the result
             // depends only on CurrentIdentifier.
             return LoadByInteractionID(prescriptionID);
        }

        public void Save(HumidifierPrescriptionData dataContainer, string username)
        {
            if (dataContainer == null)
            {
                throw new ArgumentNullException("dataContainer");
            }

            // This check sits outside the try block, so a missing patient surfaces as
            // ArgumentNullException and is not wrapped in DataAccessException.
            Guid patientGuid = PatientList.Factory().CurrentPatientGuid;

            // PALDEV-260: This code throw an exception if the PatientGuid is empty;
            if (patientGuid == Guid.Empty) 
                throw new ArgumentNullException("patient", "The CurrentPatientGuid property of the PatientList object cannot be empty");

            try
            {
                if (dataContainer.InteractionGUID == Guid.Empty)
                {
                    // The new GUID is written back into the caller's container, so after Save the
                    // caller holds the GUID the interaction was stored under.
                    dataContainer.InteractionGUID = Guid.NewGuid();
                }
                var humRx = new HumidifierRxInteraction(patientGuid, dataContainer.InteractionGUID);
                humRx.Data.InteractionTime = dataContainer.InteractionTime; 
                humRx.Data.HumidifierModelGuid = dataContainer.Equipment.EquipmentGuid;
                humRx.Data.Comments = dataContainer.Comments;
                humRx.Data.SerialNumber = dataContainer.Equipment.SerialNumber;
                // DateIssued is set from the same InteractionTime as the interaction time above.
                humRx.Data.DateIssued = dataContainer.InteractionTime;
                humRx.Data.PrescribedBy = dataContainer.PrescribedByPersonGuid;

                humRx.Save();
            }
            catch (Exception ex)
            {
                // Any exception from building or saving the interaction is rethrown with the
                // patient GUID in the message and the original exception as the inner exception.
                throw new Exceptions.DataAccessException(string.Format("Could not insert Humidifier Prescription for patient {0}", patientGuid.ToString()), ex);
            }
        }
        /// <summary>
        /// Maps lite-layer humidifier data to the core container. Integer IDs become 0 and
        /// Equipment.ID becomes 1. GUIDs, times, comments, entity ID and prescriber GUID are
        /// copied, the description is looked up by model GUID, and the result is marked old. A null
        /// argument throws ArgumentNullException.
        /// </summary>
        public static HumidifierPrescriptionData ConvertToCoreData(EncoreLite.DataContainers.Prescription.HumidifierPrescriptionData dataToConvert)
        {
            if (dataToConvert == null)
            {
                throw new ArgumentNullException("dataToConvert");
            }

            HumidifierPrescriptionData hum = new HumidifierPrescriptionData();

            hum.PatientID = 0;
            hum.ID = 0;
            hum.InteractionID = 0;
            hum.InteractionGUID = dataToConvert.InteractionGUID;
            hum.InteractionTime = dataToConvert.InteractionTime;
            hum.CreatedByPersonID = 0;
            hum.LastUpdateTime = dataToConvert.UpdatedTime;
            hum.Comments = dataToConvert.Comments;
            hum.EntityId = dataToConvert.EntityId;
            hum.PrescribedByPersonID = 0;
            hum.PrescribedByPersonGuid = dataToConvert.PrescribedBy;

            var hr = HumidifierList.Factory().GetHumidifier(dataToConvert.HumidifierModelGuid);

            hum.Equipment.ID = 1;
            hum.Equipment.Description = hr.Description;
            hum.Equipment.SerialNumber = dataToConvert.SerialNumber;
            hum.Equipment.EquipmentGuid = dataToConvert.HumidifierModelGuid;

            // MarkOld is called after every field is set, so the returned container is flagged old
            // rather than new.
            hum.MarkOld();

            return hum;

        }
    }
}
