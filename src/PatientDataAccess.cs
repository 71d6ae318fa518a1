/*
 * Answers patient queries from the single patient currently held in memory rather than from a
 * database. Most readers take PatientList.Factory().CurrentPatient and ignore the patient id they
 * are given, so their results describe whichever patient is current, and such a patient must be
 * loaded before they are called. Physician details come from PhysicianList, serial-number lookups
 * come from DeviceSerialNumberUsageTracking, and start-of-day hours come from CoreReportUtilities.
 * Several members return fixed answers: false for bilevel trial candidacy, 0 for company id and
 * Owner for access level. The rest throw NotImplementedException. No instance state is held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using Encore.Exception;
using Encore.Logger;
using Encore.Utilities;
using Encore.DataContainers;
using Encore.DataContainers.People;
using Encore.DataContainers.Reports;
using Encore.DataContainers.Security;
using Encore.DataContainers.Settings;
using Encore.DataContainers.Communications;
using Encore.ReportsManagement;
using Encore.DeviceManagement.Contract;
using EncoreLite.DAL.CORE;
using EncoreLite.DataContainers;
using Encore.DAL.Interface;
using Patient = EncoreLite.DataContainers.Patient;

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// This class manages the database interaction with the patient and their associated data for Core.
    /// </summary>
    /// 
    public class PatientDataAccess : IPatientDataAccess
    {
        #region Public Properties

        #endregion Public Properties
        #region Public Methods

        /// <summary>
        /// patientId is not read; the serial number comes from the current patient's last AHI
        /// interaction. The result is an empty string when there is no such interaction or when it
        /// is not a DeviceDownloadSummary, because the as-cast then yields null.
        /// </summary>
        public string GetLastTherapyDownloadDeviceSerialNumber(int patientId)
        {
            string result = string.Empty;
            // Unlike GetPatientDemographics, this method does not check for a missing current
            // patient, so the caller must make sure one is loaded first.
            Patient patient = PatientList.Factory().CurrentPatient;

            // Get the model and serial of the last User AHI Report(Cpap2 version(USAGE_STAT_ ...)
            DeviceDownloadSummary ds = patient.GetLastInteractionByType(InteractionTypes.AHI) as DeviceDownloadSummary;
            if (ds != null) result = ds.SerialNumber;

            return result;
        }

        /// <summary>
        /// Looks up the physician by the GUID stored in the current patient's demographics and
        /// ignores patientId. The result is never null: when PhysicianList has no match, a
        /// Physician wrapping a blank Person is returned, so callers should test its fields rather
        /// than test for null.
        /// </summary>
        public Physician GetSleepDoctorByPatientId(int patientId)
        {
            Patient patient = PatientList.Factory().CurrentPatient;

            PhysicianList physicianList = PhysicianList.Factory();
            PhysicianData physician = physicianList.GetPhysician(patient.Data.Demographics.PhysicianGuid);
            if (physician != null)
            {
                return physician.AsPhysician;
            }
            return new Physician(new Person());
        }

        /// <summary>
        /// This reader checks for a missing current patient and throws ArgumentNullException at
        /// once instead of failing later. patientID is still not used to choose the patient.
        /// </summary>
        public PatientDemographics GetPatientDemographics(int patientID)
        {
            Patient patient = PatientList.Factory().CurrentPatient;

            // if the patient is null throw exception, this means the passed in ID has not been loaded
            if (patient == null)
            {
                throw new System.ArgumentNullException("patient", "The CurrentPatient property of the PatientList object cannot be empty");
            }

            return patient.ConvertPatientDemographics();
        }

        /// <summary>
        /// Builds a new shared-model Patient that carries only the current patient's first name,
        /// last name and GUID. Every other property keeps whatever its constructors set, so callers
        /// that need more should use GetPatientDemographics. patientID and userName are not read.
        /// </summary>
        public Encore.DataContainers.People.Patient GetPatientDetail(int patientID, string userName)
        {
            Patient patient = PatientList.Factory().CurrentPatient;
            Encore.DataContainers.People.Patient ptModified = new Encore.DataContainers.People.Patient(new Person(patient.Data.Demographics.FirstName, patient.Data.Demographics.LastName));
            // The identity is taken from the stored patient data so that the returned object
            // refers to the loaded patient rather than to a newly constructed person.
            ptModified.AssociatedPerson.GUID = patient.Data.Guid;

            return ptModified;
        }

        public IList<Encore.DataContainers.CustomQuestionnaire.CustomQuestionnaireInteractionData> GetCustomQuestionnaires(int patientID, int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<Encore.DataContainers.CustomQuestionnaire.CustomQuestionnaireInteractionData> GetCustomQuestionnaires(int patientID)
        {
            throw new NotImplementedException();
        }

        public List<Encore.DataContainers.CustomQuestionnaire.CustomQuestion> GetQuestionnaireQuestionsAndTemplateInfo(int questionnaireTemplateID, out string templateName, out int templateVersion)
        {
            throw new NotImplementedException();
        }

        public void GetQuestionnaireResponsesByInteraction(int interactionID, out List<Encore.DataContainers.CustomQuestionnaire.CustomQuestion> questions, out Encore.DataContainers.CustomQuestionnaire.CustomQuestionnaireInteractionData questionnaireInteractionInfo)
        {
            throw new NotImplementedException();
        }

        public CustomQuestionnaireSaveStatus SaveQuestionnaireResponses(int questionnaireTemplateID, int patientID, IList<Encore.DataContainers.CustomQuestionnaire.CustomQuestion> questions, DateTime utcQuestionnaireStartDateTime)
        {
            throw new NotImplementedException();
        }

        public void SetPatientsBiLevelTrialActiveStatus(int patientID, bool activeBiLevelTrial, int companyID)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The body throws before any of the three out parameters is assigned, so callers cannot
        /// read trial status or an end date from it.
        /// </summary>
        public void GetPatientBiLevelTrialStatuses(int patientID, out bool candidateForBiLevelTrial, out DateTime bilevelTrialEndDate, out bool? activeBiLevelTrial)
        {
            throw new NotImplementedException();

        }

        public void SetPatientsBilevelTrialCandidateStatus(int patientID, bool candidate, int companyID)
        {
            throw new NotImplementedException();
        }

        public bool CandidateForBiLevelTrial(int patientID)
        {
            // Always return false for Encore.mobile 
            // Cpap2 service deside if it should enable the Bi-level trial UI or not based on the Pfin.level2 feature bit
            return false;
        }

        public void ActivatePatient(int patientID, bool activate)
        {
            throw new NotImplementedException();
        }

        public bool AddContact(ContactData contact)
        {
            throw new NotImplementedException();
        }

        public bool AddContact(ContactData contact, string userName, int companyId)
        {
            throw new NotImplementedException();
        }

        public void AddNote(Note note)
        {
            throw new NotImplementedException();
        }

        public void AddPatientContact(ContactData patientContact)
        {
            throw new NotImplementedException();
        }

        public void AddPatientContact(ContactData patientContact, int companyId)
        {
            throw new NotImplementedException();
        }

        public void AddPatientContact(ContactData patientContact, string userName, int companyId)
        {
            throw new NotImplementedException();
        }

        public void AssignPatientToUser(int patientID, int userID, string userName)
        {
            throw new NotImplementedException();
        }

        public void AssignPatientToUser(int patientID, int userID)
        {
            throw new NotImplementedException();
        }

        public ClinicalUser GetClinicianByPatientID(int patientID)
        {
            throw new NotImplementedException();
        }

        public IList<ContactData> GetContactsByPatient(int patientID)
        {
            throw new NotImplementedException();
        }

        public IList<ContactData> GetContactsByPatient(int patientID, int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<FOSQData> GetFOSQuestionnaires(int patientID)
        {
            throw new NotImplementedException();
        }

        public IList<ShortFOSQData> GetShortFOSQuestionnaires(int patientID)
        {
            throw new NotImplementedException();
        }

        public IList<ESSData> GetESSQuestionnaires(int patientID)
        {
            throw new NotImplementedException();
        }

        public IList<FollowUpFormData> GetFollowUpQuestionnaires(int patientID)
        {
            throw new NotImplementedException();
        }

        public IList<FOSQData> GetFOSQuestionnaires(int patientID, int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<ShortFOSQData> GetShortFOSQuestionnaires(int patientID, int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<ESSData> GetESSQuestionnaires(int patientID, int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<FollowUpFormData> GetFollowUpQuestionnaires(int patientID, int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<InteractionData> GetInteractionReportsByPatient(int patientID)
        {
            throw new NotImplementedException();
        }

        public PatientActiveData GetPatientActivationInteraction(int interactionID)
        {
            throw new NotImplementedException();
        }

        public PatientInactiveData GetPatientDeActivationInteraction(int interactionID)
        {
            throw new NotImplementedException();
        }

        public IList<Note> GetNotes(int patientId)
        {
            throw new NotImplementedException();
        }

        public bool GetPatientByGUID(Guid patientGUID)
        {
            throw new NotImplementedException();
        }

        public bool DoesPatientGuidExistByCompany(Guid patientGUID, int companyId)
        {
            throw new NotImplementedException();
        }

        public void AddFOSQ(FOSQData fosq)
        {
            throw new NotImplementedException();
        }

        public void AddShortFOSQ(ShortFOSQData shortfosq)
        {
            throw new NotImplementedException();
        }

        public void AddESS(ESSData ess)
        {
            throw new NotImplementedException();
        }

        public void AddFollowUp(FollowUpFormData fuf)
        {
            throw new NotImplementedException();
        }

        public void AddInteraction(InteractionData interactionBase)
        {
            throw new NotImplementedException();
        }

        public void AddInteraction(InteractionData interactionBase, string userName, int companyId)
        {
            throw new NotImplementedException();
        }

        public int GetInteractionIdByGuid(Guid interactionGuid, IDbTransaction transaction)
        {
            throw new NotImplementedException();
        }

        public IList<PatientGroup> GetPatientGroups(int patientID, string userName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The body throws before the out patient is assigned, so there is no result to test
        /// against the returned flag.
        /// </summary>
        public bool PatientExists(string governmentID, string userName, out Encore.DataContainers.People.Patient patient)
        {
            throw new NotImplementedException();
        }

        public Person GetPerson(int personID)
        {
            throw new NotImplementedException("PatientDataAccess.GetPerson not implemented.");
        }

        public AccessLevelCarrier<Encore.DataContainers.People.Patient> GetPatientDetailWAccessLvl(int patientID, string userName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The body throws before touching the ref arguments, so the caller's startOfDayHour,
        /// tzOffset and clinicianUserName keep whatever values they held before the call.
        /// </summary>
        public void GetPatientDetailsForNotifications(int patientId, ref int startOfDayHour, ref double tzOffset, ref string clinicianUserName)
        {
            throw new NotImplementedException();
        }

        public int GetPatientIDByPatientUUID(string patientUUID)
        {
            throw new NotImplementedException();
        }

        public IList<PatientBrief> GetPatientBriefByClinician(int clinicianId, PatientBriefFilterType filter)
        {
            throw new NotImplementedException();
        }

        public int GetPatientIDByGuid(Guid patientGuid)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// patientID is ignored, and the GUID of whichever patient PatientList holds as current is
        /// returned. Two different ids therefore give the same answer. The reverse lookup,
        /// GetPatientIDByGuid, throws, so an id cannot be recovered from the returned GUID.
        /// </summary>
        public Guid GetPatientGUIDByID(int patientID)
        {
            return PatientList.Factory().CurrentPatientGuid;
        }

        public int GetPatientCompanyId(int patientId)
        {
            // There is really no "companyID for patient" in Encore Mobile, always return 0
            return 0;
        }

        public IList<PatientUsage> GetPatientList(Encore.DataContainers.PatientSearchType searchType, FilterType filterType,
                    object filterValue, out IDictionary<PatientSearchType, int> scopeCounts)
        {
            throw new NotImplementedException();
        }

        public IList<PatientUsage> GetPatientList(PatientSearchType searchType, FilterType filterType,
            string filterValue, int page, int resultsPerPage, string orderBy, string sortOrder, out int pageCount)
        {
            throw new NotImplementedException();

        }

        /// <summary>
        /// Declared virtual, so a subclass can override this paging overload; the body here throws
        /// before either out count is assigned.
        /// </summary>
        public virtual IList<PatientUsage> GetPatientList(PatientSearchType searchType, FilterType filterType,
            string filterValue, int page, int resultsPerPage, string orderBy, string sortOrder, bool retrieveCountsOnly, out int pageCount, out int recordCount)
        {
            throw new NotImplementedException();
        }

        public IList<PhysicianSearchResult> GetPatientPhysicianSearchResults(string filterValue, int page, int resultsPerPage, string orderBy, string sortOrder, out int pageCount)
        {
            throw new NotImplementedException();
        }

        public object GetPatientPhoto(int patientID)
        {
            throw new NotImplementedException();
        }

        public IList<GenericListItem> GetPatientsAssignedToInsuranceProvider(int insProvID)
        {
            throw new NotImplementedException();
        }

        public IList<GenericListItem> GetPatientsAssignedToSleepLab(int sleepLabID)
        {
            throw new NotImplementedException();
        }

        public IList<GenericListItem> GetPatientsAssignedToOffice(int officeID)
        {
            throw new NotImplementedException();
        }

        public IList<GenericListItem> GetPatientsAssignedToPhysician(int physicianID)
        {
            throw new NotImplementedException();
        }

        public IList<GenericListItem> GetPatientsAssignedToCompany()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike the other readers in this class, this method passes patientID on: the hour comes
        /// from CoreReportUtilities for the given id rather than from the current patient.
        /// </summary>
        public int GetPatientStartOfDayHour(int patientID)
        {
            return Encore.ReportsManagement.CoreReportUtilities.GetPatientStartOfDayHour(patientID);
        }

        public int InsertPatient(Encore.DataContainers.People.Patient patient)
        {
            throw new NotImplementedException();
        }

        public void InsertPatient(Encore.DataContainers.People.Patient patient, string userName, int companyId)
        {
            throw new NotImplementedException();
        }

        public void SetPatientPhoto(int patientID, byte[] photo, string userName, int companyId)
        {
            throw new NotImplementedException();
        }

        public void SetPatientPhoto(int patientID, byte[] photo)
        {
            throw new NotImplementedException();
        }

        public void TransferPatient(int patientID, int fromUID, int toUID)
        {
            throw new NotImplementedException();
        }

        public void UnassignAllUsersFromPatient(int patientID)
        {
            throw new NotImplementedException();
        }

        public void UnassignPatientFromUser(int patientID, int userID)
        {
            throw new NotImplementedException();
        }

        public void UpdatePatient(Encore.DataContainers.People.Patient patient)
        {
            throw new NotImplementedException();
        }

        public string GetLastDeviceSNByPatient(int patientID)
        {
            throw new NotImplementedException();

        }

        public List<GenericListItem> GetPatientList(string username)
        {
            throw new NotImplementedException();
        }

        // this method returns the access level type assoicated with the user and patient ID
        // This is not needed by Mobile, just return AcessLevelType to pass compile 
        public AccessLevelTypes GetUserAccessLevelByPatientID(string username, int patientId)
        {
            // username and patientId have no effect on the result; every user gets Owner for every
            // patient.
            return AccessLevelTypes.Owner;
        }

        public int GetInteractionIdByGuid(Guid interactionGuid)
        {
            throw new NotImplementedException();
        }

        public int GetPatientEDIStatus(Guid patientGUID)
        {
            throw new NotImplementedException();
        }

        public List<GenericListItem> GetPatientSearchList(string username)
        {
            throw new NotImplementedException();

        }


        public void MakePatientBiLevelTrialActive(int patientID, int patientCompanyID)
        {
            throw new NotImplementedException();
        }
        #endregion

        public List<PatientSearchResults> SearchExternalPatients(PatientSearchType searchType
                                            , Encore.DataContainers.People.UserPersonProfile thisUser
                                            , int page
                                            , int pageSize
                                            , GridView view
                                            , int culture
                                            , bool calculatePageCount
                                            , out int results,
                                            IList<string> visibleColumns)
        {
            throw new NotImplementedException();
        }

        public List<PatientSearchResults> SearchInternalPatients(PatientSearchType searchType
                                            , Encore.DataContainers.People.UserPersonProfile thisUser
                                            , int page
                                            , int pageSize
                                            , GridView view
                                            , int culture
                                            , bool calculatePageCount
                                            , out int results,
                                            IList<string> visibleColumns)
        {
            throw new NotImplementedException();
        }

        public IList<PatientGroup> GetPatientGroupSearchResults(int companyID, string filterValue, int page, int resultsPerPage, string orderBy, string sortOrder, out int pageCount)
        {
            throw new NotImplementedException();
        }

        public bool UpdatePatientGroupAssignment(int companyID, int patientID, IList<int> patientGroupIDs)
        {
            throw new NotImplementedException();
        }

        public void GetInteractionOwnerInformation(Guid interactionGuid, out int patientId, out int companyId)
        {
            throw new NotImplementedException();
        }

        public bool HasDeviceFamily(int companyId, int patientId, DeviceFamily deviceFamily)
        {
            throw new NotImplementedException();
        }


        public List<PatientSearchResults> SearchExternalPatients(Encore.DataContainers.PatientSearchType searchType, Encore.DataContainers.People.UserPersonProfile thisUser, int page, int pageSize, GridView view, int culture, bool calculatePageCount, out int results)
        {
            throw new NotImplementedException();
        }

        public List<PatientSearchResults> SearchInternalPatients(Encore.DataContainers.PatientSearchType searchType, Encore.DataContainers.People.UserPersonProfile thisUser, int page, int pageSize, GridView view, int culture, bool calculatePageCount, out int results)
        {
            throw new NotImplementedException();
        }

        // No need to update the patient PatientUsageScore table for Encore.mobile 
        public void UpdatePatientUsageScore(int patientId, int usageDays, float usagePercent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns true with one PatientInfo per tracking record stored under the serial. Returns
        /// false with patientInfo left null when the serial is not a key, or when its record list
        /// is null or empty, and logs an error in each of those two cases. The serial is
        /// upper-cased before lookup, so a null serial cannot be passed.
        /// </summary>
        public bool GetPatientByDeviceSerialNumber(string deviceSerialNumber, string userName, out List<PatientInfo> patientInfo)
        {
            // The flag starts true, and only the two failure branches below set it to false.
            bool retVal = true;

            //initialize the patient info list intance
            patientInfo = null;

            //convert the serial number in upper case
            deviceSerialNumber = deviceSerialNumber.ToUpper();

            //load the device serial number usage tracking container
            DeviceSerialNumberUsageTracking dsn = DeviceSerialNumberUsageTracking.Factory();

            //check if the container contains the record with the device serial number
            if (dsn.Data.ContainsKey(deviceSerialNumber))
            {
                //check whether patients list is null. if not get the respective patients guids.
                List<EncoreLite.DataContainers.DeviceSerialNumberUsageTrackingData> deviceSerialNumberUsage = dsn.Data[deviceSerialNumber];
                // A key can be present with a null or empty list, and both count as failure.
                // Example: serial "ab12" is upper-cased to "AB12" before the key check, so the
                // lookup matches only if stored keys are upper case. If "AB12" holds two records,
                // the loop yields two PatientInfo entries and the method returns true.
                if (deviceSerialNumberUsage != null && deviceSerialNumberUsage.Count() > 0)
                {
                    //loop thru the each device serial number and update the current users guid.
                    foreach (EncoreLite.DataContainers.DeviceSerialNumberUsageTrackingData p in deviceSerialNumberUsage)
                    {
                        // Only PatientGuid is filled in; the other PatientInfo properties keep
                        // their defaults. Records are not de-duplicated, so a GUID tracked twice
                        // under the same serial appears twice in the output.
                        PatientInfo patient = new PatientInfo();
                        patient.PatientGuid = p.PatientGUID;
                        // The list is created on the first record. It is therefore non-null
                        // exactly when the method returns true, and callers can rely on the return
                        // value instead of checking for null.
                        if (patientInfo == null)
                        {
                            patientInfo = new List<PatientInfo>();
                        }
                        patientInfo.Add(patient);
                    }
                }
                else
                {
                    retVal = false;
                    // The logged message contains the upper-cased serial, not the casing the
                    // caller supplied.
                    Log.LogError("GetPatientByDeviceSerial: Method failed. Null patients object returned. The device serial was : " + deviceSerialNumber, this.GetType());
                }
            }
            else
            {
                // This is the unknown-serial case: patientInfo stays null from its initialization
                // above, and the tracking container is not modified.
                retVal = false;
                Log.LogError("GetPatientByDeviceSerial: Method failed. Device serial number not present in the list. The device serial was : " + deviceSerialNumber, this.GetType());
            }
            // A false result always comes with a logged error, so failures can be traced even when
            // the caller ignores the return value.
            return retVal;
        }
    }
}
