using System;

namespace Encore.DataContainers.Prescription
{
    /// <summary>
    /// The fields that every prescription container shares: the interaction it belongs to, who
    /// made it and the equipment it names. A container is new until MarkOld flags it as stored.
    /// </summary>
    public abstract class PrescriptionDataBase
    {
        protected PrescriptionDataBase()
        {
            Equipment = new EquipmentData();
            IsNew = true;
        }

        public int ID { get; set; }

        public int PatientID { get; set; }

        public int InteractionID { get; set; }

        public Guid InteractionGUID { get; set; }

        public DateTime InteractionTime { get; set; }

        public DateTime LastUpdateTime { get; set; }

        public int CreatedByPersonID { get; set; }

        public int PrescribedByPersonID { get; set; }

        public Guid PrescribedByPersonGuid { get; set; }

        public string Comments { get; set; }

        public int EntityId { get; set; }

        public DateTime ExpirationDate { get; set; }

        public EquipmentData Equipment { get; set; }

        public bool IsNew { get; private set; }

        public void MarkOld()
        {
            IsNew = false;
        }
    }
}
