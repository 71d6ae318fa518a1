/*
 * Eleven empty container classes, one generic over two type parameters it does not use; none
 * declares a field or member.
 */
namespace Encore.DataContainers
{
    public class CountryData
    {
    }

    public class EncoreListItem
    {
    }

    public class EncorePair<T1, T2>
    {
    }

    public class ESSData
    {
    }

    public class FollowUpFormData
    {
    }

    public class FOSQData
    {
    }

    public class GenericListItem
    {
    }

    public class InteractionData
    {
    }

    public class PatientActiveData
    {
    }

    public class PatientInactiveData
    {
    }

    public class ShortFOSQData
    {
    }
}
