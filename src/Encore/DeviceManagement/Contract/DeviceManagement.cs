namespace Encore.DeviceManagement.Contract
{
    public enum DeviceFamily
    {
    }

    /// <summary>
    /// What a device model supports.
    /// </summary>
    public class DeviceFeatureInfo
    {
    }
}
