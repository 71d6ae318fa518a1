/*
 * Lists stored therapy data types; Unknown is its only member.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    public enum StoredTherapyDataTypes
    {
        Unknown
    }
}
