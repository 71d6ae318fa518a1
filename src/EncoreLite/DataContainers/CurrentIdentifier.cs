using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The interaction that the application is working on.
    /// </summary>
    public static class CurrentIdentifier
    {
        public static Guid InteractionGuid { get; set; }
    }
}
