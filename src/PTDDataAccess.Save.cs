using EncoreLite.DataContainers;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;

namespace EncoreLite.DAL.CORE
{
    public partial class PTDDataAccess
    {
        /// <summary>
        /// Stores the device of the therapy data (serial, model and firmware) on the current
        /// patient's download named by CurrentIdentifier; existingInteractionId is not used. This
        /// edition keeps no stored therapy data, so storedData and storedDataType are not kept.
        /// </summary>
        public bool Save(int existingInteractionId, PatientTherapyDeviceData ptd, object storedData, StoredTherapyDataTypes storedDataType)
        {
            DownloadInteraction download = new DownloadInteraction(PatientList.Factory().CurrentPatientGuid, CurrentIdentifier.InteractionGuid);
            download.Load();
            download.Data.SerialNumber = ptd.SerialNumber;
            download.Data.ModelNumber = ptd.ModelNumber;
            download.Data.FirmwareVersion = ptd.FirmwareVersion;
            download.Save();
            return true;
        }
    }
}
