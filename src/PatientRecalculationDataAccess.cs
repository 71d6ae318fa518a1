using System.Linq;
using Encore.DAL.Interface;
using Encore.DAL.Interface.PatientTherapyData;
using Encore.DataContainers;
using Encore.DataContainers.PatientRecalculation;
using EncoreLite.DataContainers;
using Encore.DI;
using EncoreLite.Infrastructure.Logger;
using Encore.Exception;
using System.Data.SqlClient;
using Zentevik.Obtedex.TherapyDataContainers;
using Encore.EDI.DataContainers;
using Encore.Utilities;
using Zentevik.Obtedex.TherapyDataContainers.TherapyData;
using Encore.SqlServer.Contract;
using Encore.SqlServer.Contract.DataContainer;
using EncoreLite.DataContainers.PatientRecommendation.Base;
using EncoreLite.DataContainers.PatientRecommendation.Tips;
using Encore.DataContainers.ReportInformationContainers.ProviderReport;
using EncoreLite.DataContainers.PatientRecommendation;
using EncoreLite.DataContainers.ListManagement;

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// Data-access implementation for recalculation status. It never queries a queue, so every
    /// patient reports as idle and unlocked whatever the arguments are.
    /// </summary>
    public class PatientRecalculationDataAccess : IPatientRecalculationDataAccess
    {
        #region Implementation of IPatientRecalculationDataAccess

        /// <summary>
        /// Get Patient Recalculation status for a specific type of queue item
        /// </summary>
        /// <param name="patientId">PatientId, must be non-zero</param>
        /// <param name="getPlaceInQueue">Should the total positions of this patient be retrieved (requires additional SQL query)</param>
        /// <param name="recalcType">The type of recalculation queue items to look at</param>
        /// <param name="isRecalculating">Out variable to determine if this patient is currently in the recalc queue</param>
        /// <param name="placeInQueue">Out variable of the total number of positions this patient is from the end of the queue</param>
        /// <param name="isLocked">Out variable of if this patient has any queue items that are currently locked</param>
        /// <param name="queueId">Out variable of the queue ID of this patient that is locked, if no queue items are locked this value is 0</param>
        public void GetPatientRecalculationStatusByType(int patientId, bool getPlaceInQueue, RecalculationTypes recalcType, out bool isRecalculating, out long placeInQueue, out bool isLocked, out long queueId)
        {

            // C# requires every out parameter to be assigned before return. These values mean not
            // queued, no position, not locked and no locked queue ID. Callers that branch on
            // isRecalculating will always take the idle path.
            isRecalculating = false;
            placeInQueue = 0;
            isLocked = false;
            queueId = 0;            
        }

        #endregion
    }
}
