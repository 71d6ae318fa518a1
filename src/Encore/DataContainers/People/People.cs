using System;

namespace Encore.DataContainers.People
{
    public class ClinicalUser
    {
    }

    public class PatientBrief
    {
    }

    public enum PatientBriefFilterType
    {
    }

    public class PatientGroup
    {
    }

    /// <summary>
    /// A patient found for a search, by Guid.
    /// </summary>
    public class PatientInfo
    {
        public Guid PatientGuid { get; set; }
    }

    public class PersonData
    {
    }

    public class PhysicianSearchResult
    {
    }

    public enum UserStatus
    {
    }
}
