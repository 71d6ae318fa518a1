namespace Encore.Exception
{
    /// <summary>
    /// A failure to read or write data, with the failure that caused it.
    /// </summary>
    public class DataAccessException : System.Exception
    {
        public DataAccessException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
