/*
 * Two empty data access interfaces; implementing either requires no members.
 */
namespace Encore.DAL.Interface.PatientTherapyData
{
    public interface IPSTDDataAccess
    {
    }

    public interface IPTDDataAccess
    {
    }
}
