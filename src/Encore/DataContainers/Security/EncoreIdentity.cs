/*
 * Holds who a signed-in user is: only the username is fixed by the constructor, and the user,
 * person, company and office fields are set afterwards. Unset enum fields read as their zero
 * members, so OfficeCountry starts as AZE and PatientAccessFilter as None.
 */
using System;
using Encore.DataContainers.BusinessUnits;

namespace Encore.DataContainers.Security
{
    /// <summary>
    /// Who a signed-in user is: the user, the company and the office.
    /// </summary>
    public class EncoreIdentity
    {
        public EncoreIdentity(string username)
        {
            Username = username;
        }

        public string Username { get; private set; }

        public int UserId { get; set; }

        public Guid PersonGuid { get; set; }

        public int CompanyId { get; set; }

        public CompanyTypes CompanyType { get; set; }

        public int OfficeId { get; set; }

        public OfficeTypes OfficeType { get; set; }

        public Country OfficeCountry { get; set; }

        public PatientAccessFilter PatientAccessFilter { get; set; }
    }
}
