using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DataContainers;
using People = Encore.DataContainers.People;
using ARDCs = Zentevik.Obtedex.ActiveReports.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A patient of this edition: its data, the summaries of its interactions, and the stored data
    /// of each interaction together with the class that loads it.
    /// </summary>
    public class Patient
    {
        private readonly Dictionary<Guid, Tuple<Type, InteractionBaseDT>> storedInteractions =
            new Dictionary<Guid, Tuple<Type, InteractionBaseDT>>();

        public Patient()
        {
            Data = new PatientData();
        }

        public PatientData Data { get; private set; }

        /// <summary>
        /// The interaction of the type with the latest interaction date, or null.
        /// </summary>
        public IInteractionSummary GetLastInteractionByType(InteractionTypes interactionType)
        {
            return GetInteractionsByType(interactionType).Values.OrderBy(summary => summary.InteractionDate).LastOrDefault();
        }

        /// <summary>
        /// The interaction of the type whose ID, Math.Abs of its Guid's hash, is interactionID, or null.
        /// </summary>
        public IInteractionSummary GetInteractionByID(InteractionTypes interactionType, int interactionID)
        {
            return GetInteractionsByType(interactionType).Values.FirstOrDefault(summary => Math.Abs(summary.InteractionGuid.GetHashCode()) == interactionID);
        }

        public IDictionary<Guid, IInteractionSummary> GetInteractionsByType(InteractionTypes interactionType)
        {
            return Data.Interactions.Where(item => item.Value.InteractionType == interactionType).ToDictionary(item => item.Key, item => item.Value);
        }

        /// <summary>
        /// The loaded interaction of the class it was saved with, or null for an unknown Guid.
        /// </summary>
        public IInteractionManager GetInteractionManager(Guid interactionGuid)
        {
            Tuple<Type, InteractionBaseDT> stored;
            if (!storedInteractions.TryGetValue(interactionGuid, out stored))
            {
                return null;
            }

            IInteractionManager manager = (IInteractionManager)Activator.CreateInstance(stored.Item1, Data.Guid, interactionGuid);
            manager.Load();
            return manager;
        }

        /// <summary>
        /// The downloads, AHI and ThirdParty, made from one time to another.
        /// </summary>
        public IList<DeviceDownloadSummary> GetDownloads(DateTime from, DateTime to)
        {
            return Data.Interactions.Values.OfType<DeviceDownloadSummary>()
                .Where(summary => summary.InteractionDate >= from && summary.InteractionDate <= to).ToList();
        }

        public People.PatientDemographics ConvertPatientDemographics()
        {
            return new People.PatientDemographics { FirstName = Data.Demographics.FirstName, LastName = Data.Demographics.LastName };
        }

        public ARDCs.Patient ConvertToActiveReportsPatient()
        {
            return new ARDCs.Patient { FirstName = Data.Demographics.FirstName, LastName = Data.Demographics.LastName };
        }

        internal void StoreInteraction(IInteractionSummary summary, Type interactionClass, InteractionBaseDT data)
        {
            Data.Interactions[summary.InteractionGuid] = summary;
            storedInteractions[summary.InteractionGuid] = Tuple.Create(interactionClass, data);
        }

        /// <summary>
        /// A fresh copy of the data stored under the Guid, or null.
        /// </summary>
        internal InteractionBaseDT GetStoredData(Guid interactionGuid)
        {
            Tuple<Type, InteractionBaseDT> stored;
            return storedInteractions.TryGetValue(interactionGuid, out stored) ? stored.Item2.Copy() : null;
        }
    }
}
