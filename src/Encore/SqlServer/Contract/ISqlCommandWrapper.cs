/*
 * Declares ISqlCommandWrapper, an interface that declares no members.
 */
namespace Encore.SqlServer.Contract
{
    public interface ISqlCommandWrapper
    {
    }
}
