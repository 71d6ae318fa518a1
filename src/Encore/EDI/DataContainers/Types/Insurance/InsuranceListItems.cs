/*
 * Two empty insurance provider list item classes with no members.
 */
namespace Encore.EDI.DataContainers.Types.Insurance
{
    public class InsuranceProviderListItem
    {
    }

    public class InsuranceProviderListItem2
    {
    }
}
