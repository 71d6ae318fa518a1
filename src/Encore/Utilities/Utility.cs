using System;

namespace Encore.Utilities
{
    /// <summary>
    /// Conversions of stored values.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// Converts the name (or number) of a member of enum T; any other value throws.
        /// </summary>
        public static T EnumTypeTo<T>(string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value);
        }

        /// <summary>
        /// Converts the name (or number) of a member of enum T, or gives defaultValue for a value
        /// that is no member.
        /// </summary>
        public static T EnumTypeTo<T>(string value, T defaultValue) where T : struct
        {
            T result;
            return value != null && Enum.TryParse(value, out result) && Enum.IsDefined(typeof(T), result) ? result : defaultValue;
        }

        /// <summary>
        /// The value as a boolean; null and DBNull are false.
        /// </summary>
        public static bool GetSafeBoolean(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToBoolean(value);
        }
    }
}
