using System;

namespace Encore.DataContainers.Prescription
{
    public class Accessory
    {
    }

    public enum DeviceCategory
    {
    }

    public enum EquipmentType
    {
        Mask,
        Humidifier,
        Accessory,
        Pap,
        PatientKey
    }

    public class Humidifier
    {
    }

    public class ImportedDevice
    {
    }

    public class Mask
    {
    }

    /// <summary>
    /// A piece of equipment: its model Guid, description and serial (or lot) number.
    /// </summary>
    public class EquipmentData
    {
        public int ID { get; set; }

        public string Description { get; set; }

        public string SerialNumber { get; set; }

        public Guid EquipmentGuid { get; set; }
    }

    public class AccessoryPrescriptionData : PrescriptionDataBase
    {
    }

    public class HumidifierPrescriptionData : PrescriptionDataBase
    {
    }

    public class MaskPrescriptionData : PrescriptionDataBase
    {
    }

    /// <summary>
    /// A mask, humidifier or accessory prescription shown the same way for every kind.
    /// </summary>
    public class GenericPrescription : PrescriptionDataBase
    {
        public GenericPrescription(InteractionTypes interactionType)
        {
            InteractionType = interactionType;
        }

        public InteractionTypes InteractionType { get; private set; }
    }
}
