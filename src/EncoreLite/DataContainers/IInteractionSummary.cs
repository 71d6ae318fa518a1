using System;
using Encore.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// What a patient's list of interactions holds for each interaction.
    /// </summary>
    public interface IInteractionSummary
    {
        Guid InteractionGuid { get; }

        DateTime InteractionDate { get; }

        InteractionTypes InteractionType { get; }
    }

    /// <summary>
    /// An interaction that can be loaded from the store, with its data.
    /// </summary>
    public interface IInteractionManager
    {
        InteractionBaseDT InteractionData { get; }

        void Load();
    }
}
