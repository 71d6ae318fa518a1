using System;
using Encore.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The summary of a saved interaction: its Guid, its time and its type.
    /// </summary>
    public class InteractionSummary : IInteractionSummary
    {
        public Guid InteractionGuid { get; set; }

        public DateTime InteractionDate { get; set; }

        public InteractionTypes InteractionType { get; set; }
    }

    /// <summary>
    /// The summary of a download, with the device it came from.
    /// </summary>
    public class DeviceDownloadSummary : InteractionSummary
    {
        public string SerialNumber { get; set; }

        public string ModelNumber { get; set; }

        public string FirmwareVersion { get; set; }

        public DateTime RawTherapyEndDate { get; set; }
    }

    /// <summary>
    /// The summary of a device prescription, with the device it is for.
    /// </summary>
    public class DeviceRxSummary : InteractionSummary
    {
        public string SerialNumber { get; set; }

        public string Device { get; set; }
    }

    /// <summary>
    /// The summary of an accessory prescription, with the accessory model.
    /// </summary>
    public class AccessoryRxSummary : InteractionSummary
    {
        public Guid ModelGuid { get; set; }
    }

    public class HumidifierRxSummary : InteractionSummary
    {
    }

    public class MaskRxSummary : InteractionSummary
    {
    }

    public class PerformanceCheckCodeSummary : InteractionSummary
    {
    }
}
