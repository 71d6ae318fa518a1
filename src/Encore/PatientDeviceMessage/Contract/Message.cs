using System;

namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// A message shown to the patient on the device, from its effective date, repeated every
    /// RecurrenceInterval nights RecurrenceCount times.
    /// </summary>
    public class Message
    {
        public int MessageID { get; set; }

        public MessageType MessageType { get; set; }

        public DateTime EffectiveDate { get; set; }

        public DateTime ExpectedEndDate { get; set; }

        public int RecurrenceInterval { get; set; }

        public int RecurrenceCount { get; set; }
    }
}
