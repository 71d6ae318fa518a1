using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Principal;
using Encore.DAL.Interface;
using Encore.DataContainers;
using Encore.DataContainers.People;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.Communications;
using Encore.DataContainers.Security;
using Encore.DataContainers.Settings;
using Encore.DI;
using Encore.Exception;
using Encore.Logger;
using Encore.Utilities;

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// This class is a data access layer and is used to get user information from the database.
    /// </summary>
    public class UserDataAccess : IUserDataAccess
    {
        /// <summary>
        /// Constructor for UserDataAccess class.
        /// </summary>
		public UserDataAccess()
		{

		}

        #region IUserDataAccess Members

        /// <summary>
        /// Returns the list of roles for the specified username.
        /// </summary>
        /// <param name="username">Username of the user.</param>
        /// <returns>List of roles of the specified user.</returns>
        public IList<EncoreRoleType> GetUserRoles(string username)
        {
            // Every username gets the same three admin roles; the argument is not consulted.
            IList<EncoreRoleType> roles = new List<EncoreRoleType>();

            roles.Add(EncoreRoleType.PatientAdmin);
            roles.Add(EncoreRoleType.ClinicianAdmin);
            roles.Add(EncoreRoleType.MedicalAssistant);

            return roles;
        }

        /// <summary>
        /// Returns the user identity object without its list of roles for the current Windows user.
        /// </summary>
        /// <param name="userId">Specified user id.</param>
        /// <returns>the user identity.</returns>        
        public EncoreIdentity GetIdentity(int userId)
        {
            // The userId argument is ignored; the identity comes from the current Windows account
            // name, matching GetProfile(int).
            return GetIdentity(WindowsIdentity.GetCurrent().Name);
        }

        /// <summary>
        /// Returns the user identity object without its list of roles for the specified username.
        /// </summary>
        /// <param name="username">Specified username.</param>
        /// <returns>the user identity.</returns>        
        public EncoreIdentity GetIdentity(string username)
        {
            UserPersonProfile profile = GetProfile(username);

            // CompanyId here comes from the office's parent company, not from
            // GetCompanyIDByUsername, so the two agree only if office 1 belongs to company 1.
            return new EncoreIdentity(profile.Username)
            {
                UserId              = profile.WhoAmI.Id,
                PersonGuid          = profile.WhoAmI.GUID,
                CompanyId           = profile.WhoAmI.PersonsOffice.ParentCompany.Id,
                CompanyType         = profile.WhoAmI.PersonsOffice.ParentCompany.Type,
                OfficeId            = profile.WhoAmI.PersonsOffice.Id,
                OfficeType          = profile.WhoAmI.PersonsOffice.Type,
                OfficeCountry       = Utility.EnumTypeTo<Country>(profile.WhoAmI.PersonsOffice.Address.Country),
                PatientAccessFilter = profile.PatientAccessFilter
            };
        }

        /// <summary>
        /// Gets person info for the specified user id.
        /// </summary>
        /// <param name="userId">Id of the user.</param>
        /// <returns>person object.</returns>        
        public Person GetPersonByUserId(int userId)
        {
            UserPersonProfile profile = GetProfile(userId);
            return profile.WhoAmI;
        }

        /// <summary>
        /// Gets the user profile for the specified username, including Person information.
        /// </summary>
        /// <param name="username">Username</param>
        /// <returns>User profile object for the specified username.</returns>
        public UserPersonProfile GetProfile(string username)
        {
            // The office is resolved through the DI container by the name "OfficeDataAccess", and
            // office 1 is the only office this edition reads.
            IOfficeDataAccess officeData = (IOfficeDataAccess)DIContext.GetObject("OfficeDataAccess");
            Office            singleOffice = officeData.GetOfficeInfo(1);

            Person person = new Person();
            person.Id            = 1;
            // The person always has Id 1 and an empty GUID, and the identity's UserId and
            // PersonGuid are taken from these.
            person.GUID          = Guid.Empty;
            person.Title         = String.Empty;
            person.FirstName     = "Encore";
            person.LastName      = "User";
            person.PersonsOffice = singleOffice;
            // The person's country is copied from the office so that callers reading either
            // address see the same country.
            person.Address.Country = singleOffice.Address.Country;
            person.SetRegistrationStatus(true);
            IList<EncoreRoleType> roles = GetUserRoles(username);

            // Each role is attached by the factory, which is given the person; the returned role
            // object is not kept here, so the factory must link it to the person itself.
            foreach (EncoreRoleType role in roles)
                EncorePersonRole.Factory(role, person);

            // ExternalId is derived from the empty GUID, so it is the same value for every
            // username.
            return new UserPersonProfile(username, person)
            {
                Inactive            = false,
                PatientAccessFilter = PatientAccessFilter.None,
                Locked              = false,
                ExternalId          = person.GUID.ToString()
            };
        }

        /// <summary>
        /// Gets the user profile for the current Windows user, including Person information.
        /// </summary>
        /// <param name="userId">Id of the user.</param>
        /// <returns>User profile object for the current Windows user.</returns>
        public UserPersonProfile GetProfile(int userId)
        {
            // The userId argument is ignored; the profile is always built for the signed-in
            // Windows account, so every id maps to the same single local user.
            return GetProfile(WindowsIdentity.GetCurrent().Name);
        }

        /// <summary>
        /// Returns a clinicians/customers company ID by their given username.
        /// </summary>
        /// <param name="username">The username of the HCP.</param>
        /// <returns>The Company ID for the given username</returns>
        public int GetCompanyIDByUsername(string username)
        {
            // Every username maps to company 1 in this single-user edition.
            int companyID = 1;
            return companyID;
        }

        /// <summary>
        /// Gets the password expiration days for a given username.
        /// </summary>
        /// <param name="username">User name to use in the search.</param>
        /// <returns>number of days to expire a password.</returns>
        public int GetPasswordExpirationDays(string username)
        {
            // A value of -1 means passwords never expire.
            int expirationDays = -1;
            return expirationDays;
        }

        #endregion
    }
}
