using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Encore.DataContainers;
using Zentevik.Obtedex.TherapyDataContainers;
using Encore.DAL.Interface;
using Encore.DI;
using Encore.EDI.DataContainers;
using Encore.Logger;
using Encore.Exception;
using Encore.SqlServer.Contract;
using Encore.SqlServer.Contract.DataContainer;
using Encore.DataContainers.PrecisionView;
using Encore.DataContainers.IntellipapRespons;
using Encore.DataContainers.MinuteVentData;
using Encore.DataContainers.AdherenceData;

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// Therapy-data lookups that never touch a database. Each method returns a new, empty container
    /// or list, never null, so callers can read properties or iterate without a null check.
    /// </summary>
    public class PatientTherapyDataDataAccess : IPatientTherapyDataDataAccess
    {        
        #region Implementation of IPatientTherapyDataDataAccess
        /// <summary>
        /// Get Compliance_Hours_VIC data for a patient's last successfully completed interaction.
        /// </summary>
        /// <param name="patientID">The patient to search.</param>
        /// <returns>Compliance_Hours_VIC data.</returns>
        public ComplianceVICInteractionData GetComplianceVICDataByPatient(int patientID) {
            // Returns a freshly constructed container, so its fields hold only their constructor
            // defaults.
            return new ComplianceVICInteractionData();
        }

        /// <summary>
        /// Get the list of inactive days.
        /// </summary>
        /// <param name="patientID"></param>
        /// <returns>List of inactive days for the given patient.</returns>
        public IList<DateTime> GetInactiveDaysByPatient(int patientID) {
            // An empty list means no inactive days, so nothing is excluded from any day-based
            // calculation.
            return new List<DateTime>();
        }

        /// <summary>
        /// Get the compliance phone in data for a given patient.
        /// </summary>
        /// <param name="patientID">The patient to search.</param>
        /// <returns>The compliance phone in data for the patient.</returns>
        public PhoneInComplianceInteractionData GetPhoneInData(int patientID) {
            return new PhoneInComplianceInteractionData();
        }

        /// <summary>
        /// Method to get latest CVIC90DI record for patient
        /// </summary>
        /// <param name="patientID"></param>
        /// <returns>CVIC90DI record for patient</returns>
        public ComplianceVIC90InteractionData GetComplianceVIC90DataLatestByPatient(int patientID) {
            return new ComplianceVIC90InteractionData();
        }

        /// <summary>
        /// Method to get CVIC90DI record for patient given interaction ID
        /// </summary>
        /// <param name="interactionID"></param>
        /// <returns>CVIC90DI record for patient</returns>
        public ComplianceVIC90InteractionData GetComplianceVIC90DataByInteraction(int interactionID) {
            return new ComplianceVIC90InteractionData();
        }

        /// <summary>
        /// Method to get CVIC90 records for a patient given an interaction ID
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="interactionID"></param>
        /// <returns>Latest and previous CVIC90 records</returns>
        public IList<ComplianceVIC90InteractionData> GetComplianceVIC90DataCurrentAndPreviousByInteraction(int patientID, int interactionID) {
            // The result is always empty, so code expecting a latest and a previous record must
            // handle a count of zero.
            return new List<ComplianceVIC90InteractionData>();
        }
        #endregion
    }
}
