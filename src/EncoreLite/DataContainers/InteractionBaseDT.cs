using System;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The data that every interaction has.
    /// </summary>
    public class InteractionBaseDT
    {
        public Guid InteractionGUID { get; set; }

        public DateTime InteractionTime { get; set; }

        public DateTime UpdatedTime { get; set; }

        /// <summary>
        /// A copy that shares nothing a reader may change with this data.
        /// </summary>
        internal virtual InteractionBaseDT Copy()
        {
            return (InteractionBaseDT)MemberwiseClone();
        }
    }
}
