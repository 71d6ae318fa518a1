/*
 * Declares an empty settings data access interface that requires no members.
 */
namespace Encore.DAL.Interface.Settings
{
    public interface ISettingsDataAccess
    {
    }
}
