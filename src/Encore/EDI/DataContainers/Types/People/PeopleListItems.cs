/*
 * Six empty list item classes for people, users and physicians; none declares a field or member.
 */
namespace Encore.EDI.DataContainers.Types.People
{
    public class ClinicalAssistantListItem
    {
    }

    public class ClinicianListItem
    {
    }

    public class PatientListItem
    {
    }

    public class PhysicianListItem
    {
    }

    public class PhysicianListItem2
    {
    }

    public class UserListItem
    {
    }
}
