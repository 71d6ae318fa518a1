/*
 * Declares DeviceSetting, a class with no members.
 */
namespace Zentevik.Obtedex.TherapyDataContainers
{
    public class DeviceSetting
    {
    }
}
