/*
 * Declares an empty interface for entity data access; implementing it requires no members.
 */
namespace Encore.DAL.Interface.Entity
{
    public interface IEntityDataAccess
    {
    }
}
