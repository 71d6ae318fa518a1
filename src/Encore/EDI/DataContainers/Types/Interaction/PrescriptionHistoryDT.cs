/*
 * Declares an empty prescription history class with no members.
 */
namespace Encore.EDI.DataContainers.Types.Interaction
{
    public class PrescriptionHistoryDT
    {
    }
}
