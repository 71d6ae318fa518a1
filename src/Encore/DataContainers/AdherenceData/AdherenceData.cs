/*
 * Three empty adherence interaction containers with no fields or members.
 */
namespace Encore.DataContainers.AdherenceData
{
    public class ComplianceVICInteractionData
    {
    }

    public class ComplianceVIC90InteractionData
    {
    }

    public class PhoneInComplianceInteractionData
    {
    }
}
