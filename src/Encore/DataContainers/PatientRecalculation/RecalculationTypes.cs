/*
 * Declares an enum with no members, so its variables hold zero.
 */
namespace Encore.DataContainers.PatientRecalculation
{
    public enum RecalculationTypes
    {
    }
}
