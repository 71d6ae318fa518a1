using System;
using System.IO;
using System.Security.Principal;
using Encore.DataContainers;

namespace EncoreLite.Infrastructure
{
    /// <summary>
    /// The application's settings: therapy day rules, the default country, the signed-in user, the
    /// machine's time zone and the folders that hold the device definition files. The folders lie
    /// under the application's folder unless a caller points them elsewhere.
    /// </summary>
    public static class Utilities
    {
        static Utilities()
        {
            MinimumHoursDailyUsage = 4;
            StartOfDayHour = 12;
            DefaultCountry = Country.USA;
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            DeviceDefinitionPath = Path.Combine(baseDirectory, "DeviceDefinitions");
            EncodingDefinition = Path.Combine(baseDirectory, "EncodingDefinitions");
            DeviceTranslationPath = Path.Combine(baseDirectory, "Translations");
            SerialNumberValidationDefinitionPath = Path.Combine(baseDirectory, "SerialNumberValidation");
        }

        /// <summary>
        /// Hours of use a day that count as a day of compliant use.
        /// </summary>
        public static int MinimumHoursDailyUsage { get; set; }

        /// <summary>
        /// The hour of the day at which a therapy day starts.
        /// </summary>
        public static int StartOfDayHour { get; set; }

        public static Country DefaultCountry { get; set; }

        public static string DeviceDefinitionPath { get; set; }

        public static string EncodingDefinition { get; set; }

        public static string DeviceTranslationPath { get; set; }

        public static string SerialNumberValidationDefinitionPath { get; set; }

        /// <summary>
        /// The name of the signed-in user.
        /// </summary>
        public static string CurrentUserName
        {
            get { return WindowsIdentity.GetCurrent().Name; }
        }

        /// <summary>
        /// The machine's time zone.
        /// </summary>
        public static EncoreTimeZone TimeZone
        {
            get
            {
                TimeZoneInfo local = TimeZoneInfo.Local;
                return new EncoreTimeZone { Id = local.Id, UtcOffset = local.GetUtcOffset(DateTime.Now) };
            }
        }
    }
}
