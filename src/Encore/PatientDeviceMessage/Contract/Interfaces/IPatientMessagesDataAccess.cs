/*
 * Declares IPatientMessagesDataAccess, an interface that declares no members.
 */
namespace Encore.PatientDeviceMessage.Contract.Interfaces
{
    public interface IPatientMessagesDataAccess
    {
    }
}
