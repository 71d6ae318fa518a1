/*
 * Builds the generic prescription list for the interaction selected in the shared
 * CurrentIdentifier state of the current patient; the patientID and interactionID arguments are
 * not used. GetGenericPrescriptions fetches that interaction's manager and passes its data to
 * ConvertToGenericRx. That method checks the exact runtime type and copies humidifier, accessory
 * or mask prescription fields into a GenericPrescription, reading the equipment description from
 * the matching model list. The returned list holds at most one item.
 */
using System;
using System.Collections.Generic;
using Encore.DataContainers;
using Encore.DAL.Interface;
using EncoreLite.DataContainers;
using EncoreLite.DataContainers.ListManagement;
using EncoreLite.DataContainers.Prescription;
using GenericPrescription = Encore.DataContainers.Prescription.GenericPrescription;
namespace EncoreLite.DAL.CORE.Prescription
{
    public class EBPrescriptionDataAccess : IPrescriptionDataAccess
    {

        public IList<GenericPrescription> GetGenericPrescriptions(int patientID, int interactionID)
        {
            IList<GenericPrescription> rxList = new List<GenericPrescription>();
            Patient patient = PatientList.Factory().CurrentPatient;
            IInteractionManager manager = patient.GetInteractionManager(CurrentIdentifier.InteractionGuid);

            // With no manager for the current interaction GUID, the list comes back empty rather
            // than null.
            if (manager != null)
            {
                // ConvertToGenericRx returns null for data of any other type, and in that case the
                // list holds one null item.
                rxList.Add(ConvertToGenericRx(manager.InteractionData));
            }

            return rxList;
        }

        public DateTime GetRxDeliveryDate(int patientID)
        {
            throw new NotImplementedException();
        }

        public bool QueueModemSendConfigRequest(string deviceID, int configRefID, int configTypeID, int patientId) 
        {
            throw new NotImplementedException();
        }

        private GenericPrescription ConvertToGenericRx(InteractionBaseDT dataToConvert)
        {
            // The runtime type is compared exactly, so a subclass of one of the three prescription
            // types matches no branch and yields null.
            Type converted = dataToConvert.GetType();
            // PALDEV-260: Add a "null" initialization to this method.
            GenericPrescription gPrescription = null;
            if (converted == typeof(HumidifierPrescriptionData))
            {
                HumidifierPrescriptionData hum = dataToConvert as HumidifierPrescriptionData;

                gPrescription = new GenericPrescription(InteractionTypes.HumidifierRx);
                gPrescription.Comments = hum.Comments;
                // In every branch the numeric person, interaction and patient IDs are set to 0 and
                // Equipment.ID to 1; the record is identified by the GUIDs copied below.
                gPrescription.PrescribedByPersonID = 0;
                gPrescription.Equipment.ID = 1;
                // The description comes from the humidifier model list, keyed by the
                // prescription's model GUID.
                HumidifierData humidifier = HumidifierList.Factory().GetHumidifier(hum.HumidifierModelGuid);
                gPrescription.Equipment.Description = humidifier.Description;
                gPrescription.Equipment.SerialNumber = hum.SerialNumber;
                gPrescription.Equipment.EquipmentGuid = hum.HumidifierModelGuid;
                gPrescription.InteractionID = 0;
                gPrescription.InteractionGUID = dataToConvert.InteractionGUID;
                gPrescription.PatientID = 0;
                gPrescription.InteractionTime = dataToConvert.InteractionTime;
                // LastUpdateTime takes the source's UpdatedTime, not its InteractionTime.
                gPrescription.LastUpdateTime = dataToConvert.UpdatedTime;
                gPrescription.CreatedByPersonID = 0;
            }
            else if (converted == typeof(AccessoryPrescriptionData))
            {
                AccessoryPrescriptionData acc = dataToConvert as AccessoryPrescriptionData;
                
                gPrescription = new GenericPrescription(InteractionTypes.AccessoryRx);
                gPrescription.Comments = acc.Comments;
                gPrescription.PrescribedByPersonID = 0;
                gPrescription.Equipment.ID = 1;
                 // The accessory model GUID selects the entry in the accessory list that supplies
                 // the description.
                 AccessoryData accessory = AccessoryList.Factory().GetAccessory(acc.AccessoryModelGuid);
                gPrescription.Equipment.Description = accessory.Description;
                gPrescription.Equipment.SerialNumber = acc.SerialNumber;
                gPrescription.InteractionID = 0;
                gPrescription.Equipment.EquipmentGuid = acc.AccessoryModelGuid;
                gPrescription.InteractionGUID = dataToConvert.InteractionGUID;
                gPrescription.PatientID = 0;
                gPrescription.InteractionTime = dataToConvert.InteractionTime;
                gPrescription.LastUpdateTime = dataToConvert.UpdatedTime;
                gPrescription.CreatedByPersonID = 0;
            }
            else if (converted == typeof(MaskPrescriptionData))
            {
                var mask = dataToConvert as MaskPrescriptionData;

                gPrescription = new GenericPrescription(InteractionTypes.MaskRx);
                
                gPrescription.Comments = mask.Comments;
                gPrescription.PrescribedByPersonID = 0;
                gPrescription.Equipment.ID = 1;
                var maskData = MaskList.Factory().GetMask(mask.MaskModelGuid);
                gPrescription.Equipment.Description = maskData.Description;
                // A mask carries a lot number, which is stored in the generic
                // Equipment.SerialNumber field.
                gPrescription.Equipment.SerialNumber = mask.LotNumber;
                gPrescription.Equipment.EquipmentGuid = mask.MaskModelGuid;
                gPrescription.InteractionID = 0;
                gPrescription.InteractionGUID = dataToConvert.InteractionGUID;
                gPrescription.PatientID = 0;
                gPrescription.InteractionTime = dataToConvert.InteractionTime;
                gPrescription.LastUpdateTime = dataToConvert.UpdatedTime;
                gPrescription.CreatedByPersonID = 0;
            }
            return gPrescription;
        }
    }     
}
