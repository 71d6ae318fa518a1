/*
 * Two empty equipment list item classes with no members.
 */
namespace Encore.EDI.DataContainers.Types.Prescription
{
    public class EquipmentListItem
    {
    }

    public class EquipmentListItem2
    {
    }
}
