using System;
using System.Collections.Generic;

namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// One sending of messages to a patient's device and how far its delivery got.
    /// </summary>
    public class MessageInteraction
    {
        public int InteractionID { get; set; }

        public int InteractionCompanyID { get; set; }

        public int CreatedByPersonID { get; set; }

        public DateTime InteractionTime { get; set; }

        public bool ClearFactoryMessages { get; set; }

        public int DeliveryStatus { get; set; }

        public DateTime DeliveryStateTime { get; set; }
    }

    /// <summary>
    /// The messages of a patient together with the interaction that delivers them.
    /// </summary>
    public class PatientMessageSet
    {
        public MessageInteraction MessageInteraction { get; set; }

        public List<Message> Messages { get; set; }
    }
}
