/*
 * Declares IHL7DataAccess, an HL7 data-access interface with no members.
 */
namespace Obtedex.HL7.HL7Encore.DAL.Interface
{
    public interface IHL7DataAccess
    {
    }
}
