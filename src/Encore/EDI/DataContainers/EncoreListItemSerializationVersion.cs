/*
 * Declares a serialization version enum that has no members.
 */
namespace Encore.EDI.DataContainers
{
    public enum EncoreListItemSerializationVersion
    {
    }
}
