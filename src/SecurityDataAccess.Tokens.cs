/*
 * Keeps the authentication tokens of this process in one static in-memory table. The table has
 * columns for token value, user name, machine ID, expiry delta and service. Rows are added under a
 * lock on the table itself, because DataTable does not synchronise concurrent writes on its own.
 */
using System.Data;

namespace EncoreLite.DAL.CORE
{
    public partial class SecurityDataAccess
    {
        /// <summary>
        /// The issued authentication tokens of this process, one row per token and service.
        /// </summary>
        internal static readonly DataTable AuthenticationTokens = CreateAuthenticationTokens();

        private static DataTable CreateAuthenticationTokens()
        {
            DataTable tokens = new DataTable("AuthenticationTokens");
            tokens.Columns.Add("TokenValue", typeof(string));
            tokens.Columns.Add("UserName", typeof(string));
            tokens.Columns.Add("MachineID", typeof(byte[]));
            tokens.Columns.Add("DeltaExpire", typeof(int));
            tokens.Columns.Add("Service", typeof(int));
            return tokens;
        }

        private void InsertAuthenticationToken(string tokenValue, string userName, byte[] machineID, int deltaExpire, int service)
        {
            lock (AuthenticationTokens)
            {
                // Rows.Add takes its values in column order, so the order of the arguments must
                // match the order of the columns added in CreateAuthenticationTokens.
                AuthenticationTokens.Rows.Add(tokenValue, userName, machineID, deltaExpire, service);
            }
        }
    }
}
