using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck;

namespace Encore.DataContainers
{
    /// <summary>
    /// The performance codes that a device reported in one interaction.
    /// </summary>
    public class DevicePerformanceCheckInteractionData
    {
        public DevicePerformanceCheckInteractionData()
        {
            PerformanceCodes = new List<PerformanceCheckCodeRaw>();
        }

        public Guid InteractionGUID { get; set; }

        public DateTime InteractionTime { get; set; }

        public List<PerformanceCheckCodeRaw> PerformanceCodes { get; private set; }
    }
}
