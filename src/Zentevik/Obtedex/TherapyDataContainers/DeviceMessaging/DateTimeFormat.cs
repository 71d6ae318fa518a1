namespace Zentevik.Obtedex.TherapyDataContainers.DeviceMessaging
{
    /// <summary>
    /// The order of month, day and year in a date.
    /// </summary>
    public enum DateTimeFormat
    {
        Mdy,
        Dmy,
        Ymd
    }
}
