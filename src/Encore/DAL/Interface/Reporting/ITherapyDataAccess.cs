/*
 * Declares an empty therapy reporting interface that requires no members.
 */
namespace Encore.DAL.Interface.Reporting
{
    public interface ITherapyDataAccess
    {
    }
}
