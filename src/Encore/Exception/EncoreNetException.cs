namespace Encore.Exception
{
    /// <summary>
    /// An error of the application's own rules.
    /// </summary>
    public class EncoreNetException : System.Exception
    {
        public EncoreNetException(string message)
            : base(message)
        {
        }
    }
}
