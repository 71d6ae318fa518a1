using System;
using System.Collections.Generic;
using EncoreLite.DAL.CORE;

namespace Encore.DI
{
    /// <summary>
    /// Resolves data access objects by name. The library registers its own classes here, so a
    /// caller needs no set-up; an unknown name throws KeyNotFoundException.
    /// </summary>
    public static class DIContext
    {
        private static readonly Dictionary<string, Func<object>> registrations = new Dictionary<string, Func<object>>
        {
            { "OfficeDataAccess", () => new OfficeDataAccess() },
            { "UserDataAccess", () => new UserDataAccess() },
            { "TherapyDeviceDataAccess", () => new TherapyDeviceDataAccess() }
        };

        public static object GetObject(string name)
        {
            return registrations[name]();
        }
    }
}
