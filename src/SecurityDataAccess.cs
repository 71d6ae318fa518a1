#region




using Encore.DataContainers;
using Encore.DataContainers.Security;
using Encore.DAL.Interface;
using Encore.Utilities;
using Encore.Exception;
using System.Collections.Generic;

#endregion

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    ///     Implements the interface for the security data access
    /// </summary>
    public partial class SecurityDataAccess : ISecurityDataAccess
    {
        /// <summary>
        ///     Holds on to all rule/expression mappings for quick lookup, should be automatically updated anytime a call is made
        ///     to the database to make any changes to the authorization tables
        /// </summary>
        private readonly Dictionary<string, AuthorizationRule> rulesMapping;

        public SecurityDataAccess()
        {
            // rulesMapping is readonly and nothing runs before the constructor body, so this check
            // always sees null and the mapping is built once per instance.
            if (rulesMapping == null)
            {
                rulesMapping = GetAllRulesMapping();
            }
        }

        private Dictionary<string, AuthorizationRule> GetAllRulesMapping()
        {
            // The mapping always starts empty here, so no rule lookup finds an entry until
            // something adds to it.
            var rules = new Dictionary<string, AuthorizationRule>();
            return rules;
        }

        /// <summary>
        ///     Inserts the authentication token.
        /// </summary>
        /// <param name="issuedToken">The issued token.</param>
        public void InsertAuthenticationToken(IssuedAuthenticationToken issuedToken)
        {
            string tokenValue = issuedToken.Value;
            string userName = issuedToken.Username;
            int deltaExpire = issuedToken.DeltaExpire;

            byte[] machineID = issuedToken.MachineID;
            IList<int> services = issuedToken.Services;

            // One row is written per service, so a token covering three services produces three
            // inserts, and an empty service list writes nothing.
            foreach (int service in services)
            {
                // Each per-service insert gets the same token value, user, machine ID and expiry
                // delta.
                InsertAuthenticationToken(tokenValue, userName, machineID, deltaExpire, service);
            }
        }

        /// <summary>
        ///     Determines whether [is locked out] [the specified username].
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>
        ///     <c>true</c> if [is locked out] [the specified username]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLockedOut(string username)
        {
            // Every username, including null or unknown ones, is reported as not locked out.
            return false;
        }

        /// <summary>
        ///     Gets the system authentication type.
        /// </summary>
        /// <returns></returns>
        public AuthenticationType GetSystemAuthenticationType()
        {
            // The same authentication type is returned regardless of any stored configuration.
            return AuthenticationType.CustomGifts;
        }
    }
}
