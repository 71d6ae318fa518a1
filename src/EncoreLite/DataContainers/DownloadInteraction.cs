using System;
using Encore.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A therapy download from a device, saved as AHI unless InteractionType says ThirdParty.
    /// </summary>
    public class DownloadInteraction : Interaction<DownloadData>
    {
        public DownloadInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, InteractionTypes.AHI)
        {
        }

        protected override InteractionSummary CreateSummary()
        {
            return new DeviceDownloadSummary
            {
                SerialNumber = Data.SerialNumber,
                ModelNumber = Data.ModelNumber,
                FirmwareVersion = Data.FirmwareVersion,
                RawTherapyEndDate = Data.RawTherapyEndDate
            };
        }
    }

    /// <summary>
    /// The device a download came from and the end of the therapy it holds.
    /// </summary>
    public class DownloadData : InteractionBaseDT
    {
        public string SerialNumber { get; set; }

        public string ModelNumber { get; set; }

        public string FirmwareVersion { get; set; }

        public DateTime RawTherapyEndDate { get; set; }
    }
}
