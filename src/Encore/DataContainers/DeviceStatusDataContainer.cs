namespace Encore.DataContainers
{
    /// <summary>
    /// The trial and capability state of one device; a flag that was never reported is null.
    /// </summary>
    public class DeviceStatusDataContainer
    {
        public string DeviceSerialNumber { get; set; }

        public bool? AutoBiLevelTrialCapable { get; set; }

        public bool? CPAPCheckCapable { get; set; }

        public bool? AutoTrialCapable { get; set; }

        public bool? BiLevelTrialCapable { get; set; }

        public bool? GPAPCapable { get; set; }
    }
}
