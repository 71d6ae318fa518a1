/*
 * Three empty business unit list item classes with no members.
 */
namespace Encore.EDI.DataContainers.Types.BusinessUnits
{
    public class OfficeListItem
    {
    }

    public class SleepLabListItem
    {
    }

    public class SleepLabListItem2
    {
    }
}
