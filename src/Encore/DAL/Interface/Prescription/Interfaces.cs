/*
 * Five empty prescription data access interfaces; none declares a member, so a class implementing
 * any of them takes on no obligations.
 */
namespace Encore.DAL.Interface.Prescription
{
    public interface IAccessoryPrescriptionDataAccess
    {
    }

    public interface IDeviceRxDataAccess
    {
    }

    public interface IDeviceSupportDataAccess
    {
    }

    public interface IHumidifierPrescriptionDataAccess
    {
    }

    public interface IMaskPrescriptionDataAccess
    {
    }
}
