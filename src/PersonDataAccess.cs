using Encore.DAL.Interface;
using Encore.DataContainers;
using Encore.DI;
using EncoreLite.Infrastructure.Logger;
using Encore.Exception;
using System.Data.SqlClient;

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// Person lookup that has no data source.
    /// </summary>
    public class PersonDataAccess : IPersonDataAccess
    {
        #region IPersonDataAccess Members

        /// <summary>
        /// Returns the person data container for a given person
        /// </summary>
        /// <param name="personID">The person ID to lookup</param>
        /// <returns>The PersonData object filled with the person's data. NULL if the person does not exist.</returns>
        public Encore.DataContainers.People.PersonData GetPersonData(int personID)
        {
            // Always null, the same as the documented "person does not exist" result. Callers must
            // handle null.
            return null;
        }

        #endregion
    }
}
