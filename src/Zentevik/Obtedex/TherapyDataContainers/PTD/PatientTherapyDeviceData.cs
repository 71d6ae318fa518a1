namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// The device that a therapy download was read from.
    /// </summary>
    public class PatientTherapyDeviceData
    {
        public string SerialNumber { get; set; }

        public string ModelNumber { get; set; }

        public string FirmwareVersion { get; set; }
    }
}
