/*
 * Declares DeviceMediaClass, whose one member is SmartCard, and MCTransportTypes.
 */
namespace Encore.MediaController.Common
{
    public enum DeviceMediaClass
    {
        SmartCard
    }

    public enum MCTransportTypes
    {
    }
}
