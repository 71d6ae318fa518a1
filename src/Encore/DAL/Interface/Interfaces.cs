using Encore.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.People;

namespace Encore.DAL.Interface
{
    /// <summary>
    /// The data access contracts that the application layer programs against. Only the members
    /// that the library itself calls through an interface are declared.
    /// </summary>
    public interface IAppConfigDataAccess
    {
    }

    public interface IBusinessReportDataAccess
    {
    }

    /// <summary>
    /// Marks a data access class that saves containers of type T.
    /// </summary>
    public interface IDataSave<T>
    {
    }

    public interface IDeviceDataAccess
    {
    }

    public interface IDeviceDefinitionDataAccess
    {
    }

    public interface IFeatureSetDataAccess
    {
    }

    public interface IListDataAccess
    {
    }

    public interface INotificationDataAccess
    {
    }

    public interface IOfficeDataAccess
    {
        Office GetOfficeInfo(int officeId);
    }

    public interface IPatientDataAccess
    {
    }

    public interface IPatientRecalculationDataAccess
    {
    }

    public interface IPatientTherapyDataDataAccess
    {
    }

    public interface IPersonDataAccess
    {
    }

    public interface IPrescriptionDataAccess
    {
    }

    public interface ISecurityDataAccess
    {
    }

    public interface ITherapyDeviceDataAccess
    {
        DevicePerformanceCheckInteractionData GetDevicePerformanceCheckByInteractionID(int interactionID);
    }

    public interface IUserDataAccess
    {
        UserPersonProfile GetProfile(int userId);
    }
}
