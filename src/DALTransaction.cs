/*
 * Implements IDALTransaction without holding any connection or transaction state. Connect,
 * Disconnect, Dispose and the begin, commit and rollback methods all return at once without doing
 * anything. Because nothing is tracked, these calls can be made in any order and any number of
 * times without error.
 */
using System.Data;
using Encore.SqlServer.Contract;
using EncoreLite.DAL;

namespace EncoreLite.DAL.CORE
{
    public class DALTransaction : IDALTransaction
    {
        /// <summary>
        /// The commit and rollback methods are empty as well, so this class does not group or undo
        /// work issued between these calls.
        /// </summary>
        public void BeginTransaction()
        {
        }

        public void CommitTransaction()
        {
        }

        public void Connect()
        {
        }

        public bool Connected
        {
            // Returns true even before Connect is called, because there is no connection state to
            // check. Callers that test Connected before sending commands will always see an open
            // connection.
            get { return true; }
        }

        public ISqlCommandWrapper CreateCommand(string storedProcedureName)
        {
            throw new System.NotImplementedException();
        }

        public ISqlCommandWrapper CreateCommand(System.Data.CommandType commandType, string sqlCommand)
        {
            throw new System.NotImplementedException();
        }

        public string DBServer
        {
            get
            {
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        public void Disconnect()
        {
        }

        public void Dispose()
        {
        }

        public int ExecuteNonQuery(ISqlCommandWrapper cmd)
        {
            throw new System.NotImplementedException();    
        }

        public object ExecuteScalar(ISqlCommandWrapper cmd)
        {
            throw new System.NotImplementedException();    
        }

        public IDataReader GetDataReader(ISqlCommandWrapper cmd)
        {
            throw new System.NotImplementedException();    
        }

        public DataSet GetDataSet(ISqlCommandWrapper cmd)
        {
            throw new System.NotImplementedException();    
        }

        public DataTable GetDataTable(ISqlCommandWrapper cmd)
        {
            throw new System.NotImplementedException();    
        }

        public void RollbackTransaction()
        {
        }

        public int SqlErrorCode
        {
            get { throw new System.NotImplementedException(); }
        }
    }
}
