using System;

namespace Encore.DataContainers
{
    /// <summary>
    /// A time zone by its system id and its offset from UTC.
    /// </summary>
    public class EncoreTimeZone
    {
        public string Id { get; set; }

        public TimeSpan UtcOffset { get; set; }
    }
}
