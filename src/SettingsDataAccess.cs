/*
 * Implements the settings data access interface; loading grid settings reads nothing and simply
 * reports success.
 */
using Encore.DataContainers;
using Encore.DataContainers.Settings;
using Encore.DataContainers.UserFields;
using Encore.DAL.Interface.Settings;

namespace EncoreLite.DAL.CORE
{
    public partial class SettingsDataAccess : ISettingsDataAccess
    {
        #region ISettingsDataAccess Members

        public bool LoadGridSettings()
        {
            // Always returns true without reading or storing any settings.
            return true;
        }

        #endregion
    }
}
