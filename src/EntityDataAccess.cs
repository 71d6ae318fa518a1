/*
 * Implements IEntityDataAccess with list-retrieval methods keyed by a company id. Each method
 * returns void and receives a caller-supplied List of item objects instead of returning one.
 * Several come in overload pairs: one form takes an EncoreListItemSerializationVersion with an
 * item type whose name ends in 2, and the other takes only the plain item list. For clinicians and
 * patients, the extra overload adds a list of office Guids beside the company id. The class keeps
 * no fields and declares no constructor.
 */
using Encore.DAL.Interface.Entity;
using Encore.EDI.DataContainers;
using Encore.EDI.DataContainers.Types.BusinessUnits;
using Encore.EDI.DataContainers.Types.Insurance;
using Encore.EDI.DataContainers.Types.People;
using Encore.EDI.DataContainers.Types.Prescription;

namespace EncoreLite.DAL.CORE
{
    public class EntityDataAccess : IEntityDataAccess
    {
        /// <summary>
        /// Every method here shares the same parameter shape: a company id first, then the list
        /// parameters, then the serialization version when one is taken.
        /// </summary>
        public void GetClinicalAssistantList(int companyId, System.Collections.Generic.List<ClinicalAssistantListItem> clinicalAssistantList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetClinicianList(int companyId, System.Collections.Generic.List<ClinicianListItem> clinicianList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Overload that narrows by office Guids. GetPatientList at the same position has the same
        /// office Guid parameter.
        /// </summary>
        public void GetClinicianList(int companyId, System.Collections.Generic.List<System.Guid> officeGuids, System.Collections.Generic.List<ClinicianListItem> clinicianList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The versioned overload uses EquipmentListItem2, while the unversioned overload below
        /// uses EquipmentListItem. Insurance providers, physicians and sleep labs pair their
        /// overloads the same way.
        /// </summary>
        public void GetEquipmentList(int companyId, System.Collections.Generic.List<EquipmentListItem2> equipmentList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetEquipmentList(int companyId, System.Collections.Generic.List<EquipmentListItem> equipmentList)
        {
            throw new System.NotImplementedException();
        }

        public void GetInsuranceProviderList(int companyId, System.Collections.Generic.List<InsuranceProviderListItem2> insuranceProviderList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetInsuranceProviderList(int companyId, System.Collections.Generic.List<InsuranceProviderListItem> insuranceProviderList)
        {
            throw new System.NotImplementedException();
        }

        public void GetOfficeList(int companyId, System.Collections.Generic.List<OfficeListItem> officeList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetPatientList(int companyId, System.Collections.Generic.List<PatientListItem> patientList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetPatientList(int companyId, System.Collections.Generic.List<System.Guid> officeGuids, System.Collections.Generic.List<PatientListItem> patientList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetPhysicianList(int companyId, System.Collections.Generic.List<PhysicianListItem2> physicianList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetPhysicianList(int companyId, System.Collections.Generic.List<PhysicianListItem> physicianList)
        {
            throw new System.NotImplementedException();
        }

        public void GetSleepLabList(int companyId, System.Collections.Generic.List<SleepLabListItem2> sleepLabList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }

        public void GetSleepLabList(int companyId, System.Collections.Generic.List<SleepLabListItem> sleepLabList)
        {
            throw new System.NotImplementedException();
        }

        public void GetUserList(int companyId, System.Collections.Generic.List<UserListItem> userList, EncoreListItemSerializationVersion serializationVersion)
        {
            throw new System.NotImplementedException();
        }
    }
}
