/*
 * Keeps one process-wide set of clinic settings: the private constructor and static field make
 * Factory return the same Settings on every call.
 */
using Encore.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The clinic's settings.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Created when the type is first used; every caller of Factory shares it, so a change made
        /// by one caller is seen by all.
        /// </summary>
        private static readonly Settings instance = new Settings();

        private Settings()
        {
            Data = new SettingsData();
        }

        public static Settings Factory()
        {
            return instance;
        }

        public SettingsData Data { get; private set; }
    }

    /// <summary>
    /// The clinic's name and address and its report settings.
    /// </summary>
    public class SettingsData
    {
        public SettingsData()
        {
            // Address is created here and no member replaces it, so it is never null and callers
            // edit its fields in place.
            Address = new Address();
        }

        public string Name { get; set; }

        public Address Address { get; private set; }

        public string UnitOfPressure { get; set; }

        public bool LeakDisplayed { get; set; }

        public int LSValue { get; set; }

        public int IncludeHistogram { get; set; }
    }
}
