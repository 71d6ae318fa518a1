using System;
using System.Linq;
using Encore.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// Base of the interaction classes. An interaction is built for a patient of the PatientList
    /// and an interaction Guid, and its data's InteractionTime starts at that moment. Save stores a
    /// copy of the data with the patient and puts the summary in the patient's Interactions; Load
    /// replaces the data with a fresh copy of what was stored.
    /// </summary>
    public abstract class Interaction : IInteractionManager
    {
        private readonly Guid patientGuid;
        private InteractionBaseDT data;

        protected Interaction(Guid patientGuid, Guid interactionGuid, InteractionBaseDT data, InteractionTypes interactionType)
        {
            this.patientGuid = patientGuid;
            this.data = data;
            data.InteractionGUID = interactionGuid;
            data.InteractionTime = DateTime.Now;
            InteractionType = interactionType;
        }

        /// <summary>
        /// The type the interaction is saved as; Load sets it to the stored one.
        /// </summary>
        public InteractionTypes InteractionType { get; set; }

        public InteractionBaseDT InteractionData
        {
            get { return data; }
        }

        /// <summary>
        /// With nothing stored under the interaction's Guid, the data stays as it is.
        /// </summary>
        public void Load()
        {
            Patient patient = FindPatient();
            InteractionBaseDT stored = patient.GetStoredData(data.InteractionGUID);
            if (stored != null)
            {
                data = stored;
                InteractionType = patient.Data.Interactions[data.InteractionGUID].InteractionType;
            }
        }

        /// <summary>
        /// Stores the data, replacing what was stored under the same Guid, and sets UpdatedTime.
        /// </summary>
        public void Save()
        {
            data.UpdatedTime = DateTime.Now;
            FindPatient().StoreInteraction(Summarize(), GetType(), data.Copy());
        }

        /// <summary>
        /// The summary of the interaction as it now stands.
        /// </summary>
        protected InteractionSummary Summarize()
        {
            InteractionSummary summary = CreateSummary();
            summary.InteractionGuid = data.InteractionGUID;
            summary.InteractionDate = data.InteractionTime;
            summary.InteractionType = InteractionType;
            return summary;
        }

        /// <summary>
        /// A summary with the fields that are particular to the interaction class.
        /// </summary>
        protected virtual InteractionSummary CreateSummary()
        {
            return new InteractionSummary();
        }

        private Patient FindPatient()
        {
            return PatientList.Factory().First(patient => patient.Data.Guid == patientGuid);
        }
    }

    /// <summary>
    /// An interaction whose data is of type TData.
    /// </summary>
    public abstract class Interaction<TData> : Interaction where TData : InteractionBaseDT, new()
    {
        protected Interaction(Guid patientGuid, Guid interactionGuid, InteractionTypes interactionType)
            : base(patientGuid, interactionGuid, new TData(), interactionType)
        {
        }

        public TData Data
        {
            get { return (TData)InteractionData; }
        }
    }
}
