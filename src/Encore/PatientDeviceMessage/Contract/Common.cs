namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// Values shared with the device's message handling.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Added to a message's recurrence count to count as the device does: the device shows
        /// the first occurrence in the first cycle, so one recurrence fewer follows it.
        /// </summary>
        public const int AdjustRecurrenceCount = -1;
    }

    public enum MessageType
    {
        Factory,
        Instructional
    }
}
