/*
 * Defines the accessory, humidifier and mask prescription interactions. Each one passes its saved
 * type to Interaction<TData> and its data class as TData. Each supplies the summary class that
 * Save puts in the patient's Interactions, and only the accessory summary carries a field of its
 * own.
 */
using System;
using Encore.DataContainers;
using EncoreLite.DataContainers.Prescription;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// An accessory prescription.
    /// </summary>
    public class AccessoryRxInteraction : Interaction<AccessoryPrescriptionData>
    {
        public AccessoryRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, InteractionTypes.AccessoryRx)
        {
        }

        protected override InteractionSummary CreateSummary()
        {
            // The model Guid is the key that AccessoryList.GetAccessory looks up, and it gives
            // null for a model not in that list.
            return new AccessoryRxSummary { ModelGuid = Data.AccessoryModelGuid };
        }
    }

    /// <summary>
    /// A humidifier prescription.
    /// </summary>
    public class HumidifierRxInteraction : Interaction<HumidifierPrescriptionData>
    {
        public HumidifierRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, InteractionTypes.HumidifierRx)
        {
        }

        protected override InteractionSummary CreateSummary()
        {
            // Has no fields of its own, and Summarize fills its Guid, date and type.
            return new HumidifierRxSummary();
        }
    }

    /// <summary>
    /// A mask prescription.
    /// </summary>
    public class MaskRxInteraction : Interaction<MaskPrescriptionData>
    {
        public MaskRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, InteractionTypes.MaskRx)
        {
        }

        protected override InteractionSummary CreateSummary()
        {
            return new MaskRxSummary();
        }
    }
}
