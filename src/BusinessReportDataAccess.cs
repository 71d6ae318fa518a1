using Encore.DataContainers;
using Encore.DataContainers.People;
using Encore.DataContainers.Security;
using Encore.DAL.Interface;

namespace EncoreLite.DAL.CORE
{
    public partial class BusinessReportDataAccess : IBusinessReportDataAccess
    {
    }
}
