/*
 * Implements IHL7DataAccess, which covers HL7 orders, interaction status, office and clinician
 * lookups, settings and service users. The class keeps no fields, and its constructor is empty, so
 * no state carries between calls. GetHL7Settings returns settings with HL7 turned off for any
 * company id.
 */
using System;
using System.Collections.Generic;
using Obtedex.HL7.HL7Encore.DAL.Interface;
using Obtedex.HL7.HL7Encore.DataContainers;

namespace EncoreLite.DAL.CORE
{
    public class HL7DataAccess : IHL7DataAccess
    {
        #region IHL7DataAccess Members

        public HL7DataAccess() { }

        /// <summary>
        /// Interaction and order methods in this class identify records by int ids: interaction,
        /// patient, order, device, unit mode and company.
        /// </summary>
        public void UpdatedOrderDeviceAndMode(int orderID, int deviceID, int unitModeID, int companyID, string userName)
        {
            throw new NotImplementedException();
        }

        public int CreateNewProcedureOrder(HL7Order order, int patientID, int companyId, string userName)
        {
            throw new NotImplementedException();
        }

        public void CancelProcedureOrder(int interactionID)
        {
            throw new NotImplementedException();
        }

        public int GetActiveOrder(int patientID)
        {
            throw new NotImplementedException();
        }

        public int InsertOrderInteraction(int patientID, int companyId, string userName)
        {
            throw new NotImplementedException();
        }

        public HL7Order GetOrder(int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<int> GetAllPendingDownloadInteractions()
        {
            throw new NotImplementedException();
        }

        public IList<int> GetAllPendingPrescriptionInteractions()
        {
            throw new NotImplementedException();
        }

        public void MarkInteractionAsSent(int interactionID)
        {
            throw new NotImplementedException();
        }

        public void MarkInteractionAsPending(int interactionID)
        {
            throw new NotImplementedException();
        }

        public void MarkInteractionAsFailed(int interactionID, string reason)
        {
            throw new NotImplementedException();
        }

        public int GetOrderInteractionFromInteraction(int interactionID)
        {
            throw new NotImplementedException();
        }

        public int GetPatientIDFromInteractionID(int interactionID)
        {
            throw new NotImplementedException();
        }

        public int GetPrescriptionForActiveOrder(int patientID)
        {
            throw new NotImplementedException();
        }

        public bool SaveHL7Settings(int companyId, HL7Settings settings)
        {
            throw new System.NotImplementedException();
        }

        public Dictionary<int, string> GetAllOffices(int companyId, string userName)
        {
            throw new System.NotImplementedException();
        }

        public Dictionary<int, string> GetAllClinicians(int companyId, string userName)
        {
            throw new System.NotImplementedException();
        }

        public bool IsValidHL7EncoreDB(string serverAddress, int companyID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// A new HL7Settings is built on each call, so changes a caller makes to the returned
        /// object are not seen by the next call. HL7Enabled, PollForComplianceData and
        /// PollForPrescriptions are all false whatever CompanyID is passed. Other properties keep
        /// whatever defaults HL7Settings itself gives them.
        /// </summary>
        public HL7Settings GetHL7Settings(int CompanyID)
        {
            return new HL7Settings {HL7Enabled = false, PollForComplianceData = false, PollForPrescriptions = false};
        }
        public void DeletePendingPrescriptionInteractions(int patientID)
        {
            throw new System.NotImplementedException();
        }

        public bool IsInteractionPending(int interactionID)
        {
            throw new System.NotImplementedException();
        }

        public bool DoesHL7ServiceUserExist(string HL7ServiceUserName)
        {
            throw new System.NotImplementedException();
        }

        public bool CreateUserPerson(Encore.DataContainers.People.UserPersonProfile profile, int pwdExpirationOffset, int companyID)
        {
            throw new System.NotImplementedException();
        }

        public bool HasHL7SettingsTable(string serverAddress)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
