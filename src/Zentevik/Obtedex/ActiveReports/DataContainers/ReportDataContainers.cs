using System;
using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck;

namespace Zentevik.Obtedex.ActiveReports.DataContainers
{
    public enum EquipmentType
    {
        Mask,
        Humidifier,
        Accessory
    }

    /// <summary>
    /// An interaction as a report prints it, with the name of who created it.
    /// </summary>
    public class InteractionData
    {
        public string CreatedByFirstName { get; set; }

        public string CreatedByLastName { get; set; }

        public string CreatedByTitle { get; set; }
    }

    /// <summary>
    /// A mask, humidifier or accessory handed to the patient.
    /// </summary>
    public class EquipmentInteraction : InteractionData
    {
        public EquipmentInteraction(EquipmentType equipmentType)
        {
            EquipmentType = equipmentType;
        }

        public EquipmentType EquipmentType { get; private set; }

        public string Comments { get; set; }

        public string SerialNumber { get; set; }

        public string Description { get; set; }

        public DateTime ExpirationDate { get; set; }

        public DateTime InteractionTime { get; set; }
    }

    /// <summary>
    /// The patient a report is about.
    /// </summary>
    public class Patient
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }
    }

    /// <summary>
    /// The performance codes of one performance check.
    /// </summary>
    public class PerformanceCheckData
    {
        public DateTime InteractionTime { get; set; }

        public List<PerformanceCheckCodeRaw> RawPerformanceCodes { get; set; }
    }
}
