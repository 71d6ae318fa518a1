/*
 * Gives mask, humidifier and accessory prescriptions a common abstract base with comments, entity
 * ID, prescriber and issue date. Each subclass adds the Guid of its equipment model; accessories
 * and humidifiers add a serial number, and masks add a lot number instead.
 */
using System;

namespace EncoreLite.DataContainers.Prescription
{
    /// <summary>
    /// What a mask, humidifier or accessory prescription holds besides its equipment.
    /// </summary>
    public abstract class EquipmentPrescriptionData : InteractionBaseDT
    {
        public string Comments { get; set; }

        public int EntityId { get; set; }

        public Guid PrescribedBy { get; set; }

        public DateTime DateIssued { get; set; }
    }

    public class AccessoryPrescriptionData : EquipmentPrescriptionData
    {
        public Guid AccessoryModelGuid { get; set; }

        public string SerialNumber { get; set; }
    }

    public class HumidifierPrescriptionData : EquipmentPrescriptionData
    {
        public Guid HumidifierModelGuid { get; set; }

        public string SerialNumber { get; set; }
    }

    public class MaskPrescriptionData : EquipmentPrescriptionData
    {
        public Guid MaskModelGuid { get; set; }

        public string LotNumber { get; set; }
    }
}
