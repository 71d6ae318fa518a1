/*
 * Implements the patient summarized therapy data interface with members that each throw
 * NotImplementedException on entry, whatever arguments they receive. No state is kept and no
 * member calls another, so the order of calls makes no difference. A caller that reaches this
 * class through the interface gets that exception instead of health stats, usage dates, loaded
 * summaries or a save result.
 */
using System;
using System.Collections.Generic;
using Encore.DAL.Interface.PatientTherapyData;
using Encore.DataContainers;
using Zentevik.Obtedex.TherapyDataContainers.PSTD;

namespace EncoreLite.DAL.CORE
{
    public class PSTDDataAccess : IPSTDDataAccess
    {
		#region PUBLIC METHODS
		public void DeleteAggregateDastaByPatient(int patientId)
		{
			throw new NotImplementedException();
		}

		public void DeletePSTDByPatient(int patientId)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The throw happens before the out parameter missingStatDays is assigned, so a caller
		/// never receives a set from this method.
		/// </summary>
		public SortedList<DateTime, HealthStats> GetHealthStatsForDateRange(int patientID, DateTime startDate, DateTime endDate, out HashSet<DateTime> missingStatDays)
		{
			throw new NotImplementedException();
		}

		public DateTime GetLastDayOfUsage(int patientID)
		{
			throw new NotImplementedException();
		}

		public DateTime? GetLastDayOfUsageNullable(int patientID)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// None of the three out values is assigned, because the method throws first; callers get
		/// no start date, end date or range flag.
		/// </summary>
		public void GetTherapyDayEndPoints(int patientID, DateTime downloadStart, DateTime downloadEnd, int additionalDays, out DateTime startDate, out DateTime endDate, out bool dlOutOfRange)
		{
			throw new NotImplementedException();
		}

		public bool InsertHealthStats(int patientID, SortedList<DateTime, HealthStats> healthStats)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The method throws before pstd or downloadDateRanges is assigned; includeSuspectDays
		/// defaults to false when omitted.
		/// </summary>
		public bool LoadByDateRange(int patientID, DateTime begin, DateTime end, int startOfDayHour, double timeZoneOffset, out PatientSummarizedTherapyData pstd, out IList<DownloadDateRange> downloadDateRanges, bool includeSuspectDays = false)
		{
			throw new NotImplementedException();
		}

		public bool Save(int patientId, PatientSummarizedTherapyData pstd)
		{
			throw new NotImplementedException();
		}

		public bool Save(int patientId, PatientSummarizedTherapyData pstd, SortedList<DateTime, HealthStats> healthStats)
		{
			throw new NotImplementedException();
		}

		public bool UpdateAggregateData(int patientId, SortedList<DateTime, SummarizedDay> days)
		{
			throw new NotImplementedException();
		}

		public bool UpdateSuspectData(int? interactionID, int patientID, int companyID, Zentevik.Obtedex.TherapyDataContainers.PSTD.SuspectTherapyData suspectData, Zentevik.Obtedex.TherapyDataContainers.PSTD.PatientSummarizedTherapyData pstd)
		{
			throw new NotImplementedException();
		}
		#endregion
    }
}
