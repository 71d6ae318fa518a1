using System;

namespace Encore.ReportsManagement
{
    /// <summary>
    /// Values the reports read for a patient.
    /// </summary>
    public static class CoreReportUtilities
    {
        /// <summary>
        /// The hour a therapy day starts at. This edition keeps one start-of-day hour for all of
        /// its patients, so it is the application's.
        /// </summary>
        public static int GetPatientStartOfDayHour(int patientId)
        {
            return Convert.ToInt32(EncoreLite.Infrastructure.Utilities.StartOfDayHour);
        }
    }
}
