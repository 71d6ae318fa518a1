/*
 * Security enums and empty classes; EncoreRoleType numbers PatientAdmin 0, ClinicianAdmin 1 and
 * MedicalAssistant 2, and the other two enums have one member each.
 */
namespace Encore.DataContainers.Security
{
    public class AccessLevelCarrier<T>
    {
    }

    public enum AuthenticationType
    {
        CustomGifts
    }

    public class AuthorizationRule
    {
    }

    public enum EncoreRoleType
    {
        PatientAdmin,
        ClinicianAdmin,
        MedicalAssistant
    }

    public enum PatientAccessFilter
    {
        None
    }
}
