/*
 * Two empty reporting containers with no fields or members.
 */
namespace Encore.DataContainers.Reports
{
    public class PatientSearchResults
    {
    }

    public class PatientUsage
    {
    }
}
