/*
 * Empty business unit classes and three enums, of which OfficeStateFilter has no members.
 */
namespace Encore.DataContainers.BusinessUnits
{
    public class CompanySearchView
    {
    }

    /// <summary>
    /// Its one member has value zero, which a new Company's Type already holds.
    /// </summary>
    public enum CompanyTypes
    {
        ResMed
    }

    public class OfficeBase
    {
    }

    public class OfficeBrief
    {
    }

    public class OfficeDetail
    {
    }

    public class OfficeSearchResult
    {
    }

    public enum OfficeStateFilter
    {
    }

    public enum OfficeTypes
    {
        ResMed
    }
}
