/*
 * Wraps a device prescription as an interaction whose summary carries the prescribed device's
 * serial number and device, and exposes that summary without saving it.
 */
using System;
using Encore.DataContainers;
using EncoreLite.DataContainers.Prescription;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A device prescription, saved as DeviceRx unless InteractionType says Therapy.
    /// </summary>
    public class DeviceRxInteraction : Interaction<DevicePrescriptionData>
    {
        public DeviceRxInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, InteractionTypes.DeviceRx)
        {
        }

        public IInteractionSummary InteractionSummary
        {
            // Builds a new summary on every read, so a summary read earlier does not follow later
            // edits to Data.
            get { return Summarize(); }
        }

        protected override InteractionSummary CreateSummary()
        {
            // Summarize fills the Guid, date and type after this returns.
            return new DeviceRxSummary { SerialNumber = Data.SerialNumber, Device = Data.Device };
        }
    }
}
