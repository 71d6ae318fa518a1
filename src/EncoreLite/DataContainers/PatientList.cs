using System;
using System.Collections.Generic;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The patients of this edition, and the one that is current.
    /// </summary>
    public class PatientList : List<Patient>
    {
        private static readonly PatientList instance = new PatientList();

        private PatientList()
        {
        }

        public static PatientList Factory()
        {
            return instance;
        }

        public Patient CurrentPatient { get; private set; }

        public Guid CurrentPatientGuid
        {
            get { return CurrentPatient == null ? Guid.Empty : CurrentPatient.Data.Guid; }
        }

        /// <summary>
        /// Makes the patient of the Guid current; with no such patient, none is current.
        /// </summary>
        public void SetCurrentPatient(Guid patientGuid)
        {
            CurrentPatient = Find(patient => patient.Data.Guid == patientGuid);
        }
    }
}
