/*
 * Adds to the partial PTDDataAccess class a short Save overload that stores patient therapy device
 * data against an existing interaction, using default values for the extra arguments.
 */
using EncoreLite.DataContainers;
using Encore.DAL.Interface.PatientTherapyData;
using Zentevik.Obtedex.TherapyDataContainers.PTD;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;
using Encore.DataContainers;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Encore.Utilities.PropertyList;
using Encore.SqlServer.SqlClientWrapper;
using System.Data.SqlClient;
using Encore.DataContainers.People;

namespace EncoreLite.DAL.CORE
{
    public partial class PTDDataAccess: IPTDDataAccess
	{
		#region Public Methods

		public bool Save(int existingInteractionId, PatientTherapyDeviceData ptd)
		{
			// Passes null and StoredTherapyDataTypes.Unknown to the four-argument Save overload
			// and returns its result unchanged.
			return this.Save(existingInteractionId, ptd, null, StoredTherapyDataTypes.Unknown);
		}

		#endregion Public Methods
	}
}
