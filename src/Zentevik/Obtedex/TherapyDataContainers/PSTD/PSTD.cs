/*
 * Declares five memberless classes for summarized therapy data, so other code can reference them
 * as types.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    public class DownloadDateRange
    {
    }

    public class HealthStats
    {
    }

    public class PatientSummarizedTherapyData
    {
    }

    public class SummarizedDay
    {
    }

    public class SuspectTherapyData
    {
    }
}
