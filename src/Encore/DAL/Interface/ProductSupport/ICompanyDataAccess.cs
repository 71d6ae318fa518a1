/*
 * Declares an empty company data access interface that requires no members.
 */
namespace Encore.DAL.Interface.ProductSupport
{
    public interface ICompanyDataAccess
    {
    }
}
