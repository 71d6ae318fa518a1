using System;
using System.Collections.Generic;
using Encore.DataContainers;
using Encore.DAL.Interface.Reporting;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD;

namespace EncoreLite.DAL.CORE
{
    public partial class TherapyDataAccess : ITherapyDataAccess
    {
        /// <summary>
        ///     Returns the leak value (as LPM) corresponding to the therapy pressure (as a float with .5 resolution)
        /// </summary>
        public float GetIntendedLeakAtPressure(float pressure)
        {
            // Snaps pressure to the nearest half unit to match the lookup keys, e.g. 7.3 becomes
            // 7.5 and 7.2 becomes 7.0; Math.Round rounds midpoints to even, so 7.25 gives 7.0.
            pressure = (float) Math.Round(pressure*2f)/2f;
            var leakValue = 0f;

            // Any lookup failure leaves the result at 0, so callers get zero leak instead of an
            // exception.
            try
            {
                leakValue = LookupTables.GetIntendedLeakAtPressure(pressure);
            }
            catch (Exception)
            {
            }
            return leakValue;
        }

        /// <summary>
        /// Given an interaction ID, looks up and returns the corresponding patient ID
        /// </summary>
        /// <param name="interactionID"> the interaction ID (aka device ID) of interest </param>
        /// <returns>the corresponding patient ID as an int</returns>
        public int GetPatientIDByInteraction(int interactionID)
        {
            // Every interaction ID maps to patient ID 0.
            return 0;
        }

        /// <summary>
        ///     Get values for the Intended Leak key as a Dict
        /// </summary>
        /// <returns>A dictionary containing the keys and values</returns>
        public IDictionary<int, int> GetIntendedLeakTable()
        {
            return LookupTables.GetIntendedLeakTable();
        }
    }
}
