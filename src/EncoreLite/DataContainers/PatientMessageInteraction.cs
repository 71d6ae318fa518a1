/*
 * Holds one messaging interaction of a patient. The interaction is keyed by patient and
 * interaction Guid and typed as messaging, and its data carries the messages sent together with
 * their delivery state.
 */
using System;
using System.Collections.Generic;
using Encore.DataContainers;
using Encore.PatientDeviceMessage.Contract;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// Messages sent to a patient's device.
    /// </summary>
    public class PatientMessageInteraction : Interaction<PatientMessageInteractionData>
    {
        public PatientMessageInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, InteractionTypes.Messaging)
        {
        }
    }

    /// <summary>
    /// The messages of one sending and how far its delivery got.
    /// </summary>
    public class PatientMessageInteractionData : InteractionBaseDT
    {
        public List<Message> Messages { get; set; }

        public bool ClearFactoryMessages { get; set; }

        public int DeliveryStatus { get; set; }

        public DateTime DeliveryStateTime { get; set; }

        public bool IsMessagesClearedOnDevice { get; set; }

        internal override InteractionBaseDT Copy()
        {
            PatientMessageInteractionData copy = (PatientMessageInteractionData)base.Copy();
            // Copy gives the copy its own list, so adding or removing messages on either one
            // leaves the other alone. The Message objects are shared between the two lists, and a
            // null list stays null.
            copy.Messages = Messages == null ? null : new List<Message>(Messages);
            return copy;
        }
    }
}
