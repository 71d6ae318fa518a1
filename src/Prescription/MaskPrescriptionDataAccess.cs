/*
 * Loads and saves mask prescriptions for the current patient held in the shared PatientList,
 * mapping between MaskRxInteraction and the container returned to callers. The load methods ignore
 * their numeric IDs. One reads the interaction named by the GUID in CurrentIdentifier, and the
 * other reads the patient's latest mask interaction; both fall back to a blank container when
 * nothing matches. ConvertToCoreData does the field mapping, with the mask's lot number carried in
 * Equipment.SerialNumber in both directions. Save needs a current patient GUID and assigns an
 * interaction GUID if the container has none.
 */
using System;
using Encore.DAL.Interface;
using Encore.DAL.Interface.Prescription;
using Encore.DataContainers.Prescription;
using Encore.Exception;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
using Exceptions = Encore.Exception;
namespace EncoreLite.DAL.CORE.Prescription
{
    public class MaskPrescriptionDataAccess :  IMaskPrescriptionDataAccess, IDataSave<MaskPrescriptionData>
    {
        public MaskPrescriptionData LoadByInteractionID(int interactionID)
        {
            // The blank container is the result when the interaction is missing or is not a mask
            // interaction.
            var dataContainer = new MaskPrescriptionData();

            var patient = PatientList.Factory().CurrentPatient;

            // PALDEV-260: This code should NOT attempt to set the current patient since it causes problems at the Facade level.
            if (patient == null)
                throw new ArgumentNullException("patient", "The CurrentPatient property of the PatientList object cannot be empty");

            // Without a selected interaction GUID there is nothing to look up, so the method
            // throws instead of returning a blank container.
            if (CurrentIdentifier.InteractionGuid == Guid.Empty)
                throw new ArgumentNullException("interactionGuid", "The InteractionGuid property of the CurrentIdentifier object cannot be empty");

            var maskRx = patient.GetInteractionManager(CurrentIdentifier.InteractionGuid) as MaskRxInteraction;

            if (maskRx != null)
            {
                dataContainer = ConvertToCoreData(maskRx.Data);

            }

            return dataContainer;
        }

        public MaskPrescriptionData LoadByPatientID(int patientID)
        {
            var dataContainer = new MaskPrescriptionData();

            var patient = PatientList.Factory().CurrentPatient;

            // PALDEV-260: This code throw an exception if the Patient object is null;
            if (patient == null)
                throw new ArgumentNullException("patient", "The CurrentPatient property of the PatientList object cannot be empty");

            // The summary only identifies the latest mask interaction; its full data is fetched
            // through the manager below.
            var maskSummary = patient.GetLastInteractionByType(Encore.DataContainers.InteractionTypes.MaskRx) as MaskRxSummary;

            if (maskSummary != null)
            {
                var maskRx = patient.GetInteractionManager(maskSummary.InteractionGuid) as MaskRxInteraction;
                if (maskRx != null)
                {
                    dataContainer = ConvertToCoreData(maskRx.Data);
                }
            }

            return dataContainer;
        }

        public MaskPrescriptionData LoadByPrescriptionID(int prescriptionID)
        {
            // The prescription ID is not used further, because LoadByInteractionID selects the
            // interaction through CurrentIdentifier.
            return LoadByInteractionID(prescriptionID);
        }

        public void Save(MaskPrescriptionData dataContainer, string username)
        {
            if (dataContainer == null)
            {
                throw new ArgumentNullException("dataContainer");
            }

            // Example: with no current patient selected, the GUID is Guid.Empty and the
            // ArgumentNullException below is thrown before anything is written.
            Guid patientGuid = PatientList.Factory().CurrentPatientGuid;

            // PALDEV-260: This code throw an exception if the PatientGuid is empty;
            if (patientGuid == Guid.Empty)
                throw new ArgumentNullException("patient", "The CurrentPatientGuid property of the PatientList object cannot be empty");

            try
            {
                if (dataContainer.InteractionGUID == Guid.Empty)
                {
                    // The generated GUID stays in the caller's container, so a second Save of the
                    // same container reuses it.
                    dataContainer.InteractionGUID = Guid.NewGuid();
                }
                var maskRx = new MaskRxInteraction(patientGuid, dataContainer.InteractionGUID);
                maskRx.Data.InteractionTime = dataContainer.InteractionTime;
                maskRx.Data.MaskModelGuid = dataContainer.Equipment.EquipmentGuid;
                maskRx.Data.Comments = dataContainer.Comments;
                // The container's Equipment.SerialNumber holds the lot number, the reverse of the
                // mapping in ConvertToCoreData.
                maskRx.Data.LotNumber = dataContainer.Equipment.SerialNumber;
                maskRx.Data.DateIssued = dataContainer.InteractionTime;
                maskRx.Data.PrescribedBy = dataContainer.PrescribedByPersonGuid;

                maskRx.Save();
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception of the
                // DataAccessException.
                throw new Exceptions.DataAccessException(string.Format("Could not insert Mask Prescription for patient {0}", patientGuid.ToString()), ex);
            }
        }

        /// <summary>
        /// Maps lite-layer mask data to the core container. Integer IDs become 0, Equipment.ID
        /// becomes 1, the lot number becomes Equipment.SerialNumber and the description is read
        /// from the mask list. A null argument throws ArgumentNullException.
        /// </summary>
        public static MaskPrescriptionData ConvertToCoreData(EncoreLite.DataContainers.Prescription.MaskPrescriptionData dataToConvert)
        {
            if (dataToConvert == null)
            {
                throw new ArgumentNullException("dataToConvert");
            }

            MaskPrescriptionData mask = new MaskPrescriptionData();

            mask.PatientID = 0;
            mask.ID = 0;
            mask.InteractionID = 0;
            mask.InteractionGUID = dataToConvert.InteractionGUID;
            mask.InteractionTime = dataToConvert.InteractionTime;
            mask.CreatedByPersonID = 0;
            mask.LastUpdateTime = dataToConvert.UpdatedTime;
            mask.Comments = dataToConvert.Comments;
            mask.EntityId = dataToConvert.EntityId;
            mask.PrescribedByPersonID = 0;
            mask.PrescribedByPersonGuid = dataToConvert.PrescribedBy;

            var masks = MaskList.Factory();

            // The mask model GUID selects the list entry whose Description fills
            // Equipment.Description.
            var m = masks.GetMask(dataToConvert.MaskModelGuid);

            mask.Equipment.ID = 1;
            mask.Equipment.Description = m.Description;
            mask.Equipment.SerialNumber = dataToConvert.LotNumber;
            mask.Equipment.EquipmentGuid = dataToConvert.MaskModelGuid;

            // The container is marked old only after all fields are assigned.
            mask.MarkOld();

            return mask;
        }
    }
}
