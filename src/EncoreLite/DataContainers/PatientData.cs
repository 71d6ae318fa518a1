using System;
using System.Collections.Generic;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// A patient's Guid, demographics and the summaries of its interactions by interaction Guid.
    /// </summary>
    public class PatientData
    {
        public PatientData()
        {
            Guid = Guid.NewGuid();
            Demographics = new DemographicsData();
            Interactions = new Dictionary<Guid, IInteractionSummary>();
        }

        public Guid Guid { get; set; }

        public DemographicsData Demographics { get; private set; }

        public Dictionary<Guid, IInteractionSummary> Interactions { get; private set; }
    }

    /// <summary>
    /// The patient's names, physician and own report settings. LSValue 0 or less and
    /// IncludeHistogram below 0 (the start) leave those to the clinic's settings.
    /// </summary>
    public class DemographicsData
    {
        public DemographicsData()
        {
            IncludeHistogram = -1;
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public Guid PhysicianGuid { get; set; }

        public int LSValue { get; set; }

        public int IncludeHistogram { get; set; }
    }
}
