/*
 * Supplies office and company information from local settings instead of an office store. The
 * time-zone lookups return the shared value from Utilities.TimeZone whatever user or patient is
 * named. GetOfficeInfo builds one Office and its parent Company from the name and address held by
 * the object that Settings.Factory() returns. A few lookups answer with fixed values: an empty
 * office list, a null logo and office id 1. The remaining members throw NotImplementedException.
 * No instance state is kept and each call builds its result afresh, so call order does not matter.
 */
using System;
using System.Collections.Generic;
using EncoreLite.Infrastructure;
using EncoreLite.DataContainers;
using Encore.Exception;
using Encore.ReportsManagement;
using Encore.DataContainers;
using Encore.DataContainers.People;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.Reports;
using Encore.DataContainers.Settings;
using Encore.Utilities;
using Encore.DAL.Interface;


namespace EncoreLite.DAL.CORE
{
    /// <summary>
    ///  This class manages the interaction with the offices and their associated data (logo, company, mgr,
    ///  patients, etc.) for Core.
    /// </summary>
    /// 
    public class OfficeDataAccess: IOfficeDataAccess
    {
        #region Constructors

        public OfficeDataAccess()
        { }

        #endregion

        /// <summary>
        /// The username is never read, so every user gets the same zone. GetOfficeInfo fills
        /// Office.TimeZone from the same property, which keeps the two answers in step.
        /// </summary>
        public EncoreTimeZone GetTzOffsetByUser(string username)
        {
            // Encore.Mobile doesn't have offices, use current time zone always
            return EncoreLite.Infrastructure.Utilities.TimeZone;
        }
        /// <summary>
        /// patientId is ignored in the same way, so the zone reported for a patient always equals
        /// the one reported for any user.
        /// </summary>
        public EncoreTimeZone GetTzOffsetByPatient(int patientId)
        {
            // Encore.Mobile doesn't have offices, use current time zone always
            return EncoreLite.Infrastructure.Utilities.TimeZone;
        }
        public List<Office> GetAllOffices()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Username is not read. Each call returns a new empty list, so callers see no offices
        /// rather than null.
        /// </summary>
        public List<Office> GetAllOffices(string Username)
        {
            List<Office> myOffices = new List<Office>();

            return myOffices;
        }



        public List<Office> GetAllOffices(int companyId)
        {
            throw new NotImplementedException();
        }

        public void GetOfficeBriefs(int companyId, OfficeTypes typeFilter, OfficeStateFilter stateFilter, out List<OfficeBrief> officeBriefs, out List<int> missingOrganizationSettings)
        {
            throw new NotImplementedException();
        }

        public List<Office> GetAllOffices(int companyId, OfficeTypes officeType)
        {
            throw new NotImplementedException();
        }

        public List<Office> GetAllOffices(OfficeTypes officeType)
        {
            throw new NotImplementedException();
        }

        public string GetCompanyNameById(int companyId)
        {
            throw new NotImplementedException();
        }

        public int GetCompanyIdByOfficeId(int officeId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// officeId is copied into the result without any check, so every value, including 0 or a
        /// negative number, yields an office. The parent company's Id is fixed at 1 and both GUIDs
        /// are Guid.Empty, so every office built here shares one parent identity.
        /// </summary>
        public Office GetOfficeInfo(int officeId)
        {

            // Settings are fetched once so that the company name, the office name and every
            // address field come from the same settings instance.
            Settings settings = Settings.Factory();

            Company myCompany = new Company();
            myCompany.Id = 1;
            // The company type and the office type set below are fixed enum values that do not
            // depend on any input.
            myCompany.Type = CompanyTypes.ResMed;
            myCompany.Name = settings.Data.Name;
            myCompany.Guid = Guid.Empty;


            Office myOffice = new Office();
            myOffice.Id = officeId;
            myOffice.Type = OfficeTypes.ResMed;
            // The office and company both take settings.Data.Name, so the two names always match.
            myOffice.Name = settings.Data.Name;

            // Office address should be the same info as the providerInfo
            myOffice.Address.Street1 = settings.Data.Address.Street1;
            // The address is copied field by field onto myOffice.Address rather than by assigning
            // a reference. This relies on the Office constructor having already created a non-null
            // Address.
            myOffice.Address.Street2 = settings.Data.Address.Street2;
            myOffice.Address.City = settings.Data.Address.City;
            myOffice.Address.State = settings.Data.Address.State;
            myOffice.Address.PostalCode = settings.Data.Address.PostalCode;
            myOffice.Address.Country = settings.Data.Address.Country;
            // As with the company above, the office GUID is Guid.Empty, so a GUID cannot tell
            // offices built here apart.
            myOffice.OfficeGuid = Guid.Empty;
            // Attaching the company here means ParentCompany.Id is 1 for every office this method
            // returns, whatever officeId was requested.
            myOffice.ParentCompany = myCompany;

            myOffice.TimeZone = EncoreLite.Infrastructure.Utilities.TimeZone;

            return myOffice;
        }

        public List<OfficeSearchResult> GetOfficeSearchResults(string filterValue, OfficeTypes officeType, bool? registered, int page, int resultsPerPage, string orderBy, string sortOrder, out int pageCount)
        {
            throw new NotImplementedException();
        }

        public OfficeDetail GetOfficeDetail(int officeId)
        {
            throw new NotImplementedException();
        }

        public Office GetOfficeInfo(string username)
        {
            throw new NotImplementedException();
        }

        public object GetOfficeLogo(int officeId)
        {
            // Every officeId gets null, so callers that display a logo must handle its absence.
            return null;
        }

        public int GetOfficeIdByPersonId(int personId)
        {
            // personId is not read, so every person maps to office 1.
            return 1;
        }

        public IList<UserPersonProfile> GetUsersByOffice(int officeId, UserStatus userStatus, string filterRule)
        {
            throw new NotImplementedException();
        }

        public void AddOffice(Office office)
        {
            throw new NotImplementedException();
        }

        public int AddOffice(OfficeDetail officeDetail)
        {
            throw new NotImplementedException();
        }

        public void UpdateOffice(Office office)
        {
            throw new NotImplementedException();
        }

        public void UpdateOffice(OfficeDetail officeDetail)
        {
            throw new NotImplementedException();
        }

        public void RemoveOffice(int officeId)
        {
            throw new NotImplementedException();
        }

        public void SetOfficeLogo(int officeId, byte[] logo)
        {
            throw new NotImplementedException();
        }

        public IList<EncoreTimeZone> GetTimeZones()
        {
            throw new NotImplementedException();
        }

        public Company GetCompanyInfo(string username)
        {
            throw new NotImplementedException();
        }

        public void IsertCoFromWizard(Person person, Office office, int LCID)
        {
            throw new NotImplementedException();
        }

        public int GetOfficeIdByName(int companyId, string officeName)
        {
            throw new NotImplementedException();
        }

        public bool IsOfficeExternalIDUnique(string externalID, OfficeTypes officeType, int companyID)
        {
            throw new NotImplementedException();
        }

        public Guid GetOfficeGuidByExternalID(string externalID, OfficeTypes officeType, int companyID)
        {
            throw new NotImplementedException();
        }

        public Guid GetOfficeGuidById(int officeId)
        {
            throw new NotImplementedException();
        }

        public List<OfficeBase> GetAllOfficesBaseInfo(int companyId, int? officeId, OfficeTypes officeType, bool? registered)
        {
            throw new NotImplementedException();
        }

        public OfficeTypes GetOfficeTypeByID(int officeID)
        {
            throw new NotImplementedException();
        }

        public List<OfficeBrief> GetOfficeBriefs(OfficeStateFilter stateFilter)
        {
            throw new NotImplementedException();
        }

        public List<OfficeSearchResult> GetOfficeSearchResultsOfSameType(int officeID, int companyId, bool registered, OfficeTypes officeType
            , int page, int pageSize, GridView view, out int results)
        {
            throw new NotImplementedException();
        }

        public int GetOfficeIDByGuid(Guid officeGuid)
        {
            throw new NotImplementedException();
        }
    }

}
