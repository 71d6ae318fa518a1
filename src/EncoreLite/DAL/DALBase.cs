namespace EncoreLite.DAL
{
    /// <summary>
    /// Base of the data access classes that the SQL Server side of the product shares.
    /// </summary>
    public class DALBase
    {
    }
}
