using System;
using Encore.DataContainers;
using EncoreLite.DataContainers.Prescription;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// An accessory prescription.
    /// </summary>
    public class AccessoryRxInteraction : Interaction
    {
        public AccessoryRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, new AccessoryPrescriptionData(), InteractionTypes.AccessoryRx)
        {
        }

        public AccessoryPrescriptionData Data
        {
            get { return (AccessoryPrescriptionData)InteractionData; }
        }

        protected override InteractionSummary CreateSummary()
        {
            return new AccessoryRxSummary { ModelGuid = Data.AccessoryModelGuid };
        }
    }

    /// <summary>
    /// A humidifier prescription.
    /// </summary>
    public class HumidifierRxInteraction : Interaction
    {
        public HumidifierRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, new HumidifierPrescriptionData(), InteractionTypes.HumidifierRx)
        {
        }

        public HumidifierPrescriptionData Data
        {
            get { return (HumidifierPrescriptionData)InteractionData; }
        }

        protected override InteractionSummary CreateSummary()
        {
            return new HumidifierRxSummary();
        }
    }

    /// <summary>
    /// A mask prescription.
    /// </summary>
    public class MaskRxInteraction : Interaction
    {
        public MaskRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, new MaskPrescriptionData(), InteractionTypes.MaskRx)
        {
        }

        public MaskPrescriptionData Data
        {
            get { return (MaskPrescriptionData)InteractionData; }
        }

        protected override InteractionSummary CreateSummary()
        {
            return new MaskRxSummary();
        }
    }
}
