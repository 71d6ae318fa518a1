/*
 * Declares IReportsManagementDA, an interface that declares no members.
 */
namespace Encore.ReportsManagement.SqlDA
{
    public interface IReportsManagementDA
    {
    }
}
