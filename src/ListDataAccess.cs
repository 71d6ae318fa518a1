/*
 * Implements IListDataAccess, the lookups for list data such as insurance providers, contact types
 * and reasons, physicians, clinicians, sleep labs, gender and marital status. It also covers mask,
 * humidifier and accessory pairs, generic typed list items, and reminder groups. The class keeps
 * no fields, and its parameterless constructor does nothing, so instances carry no state between
 * calls.
 */
using System.Collections.Generic;
using Encore.DAL.Interface;
using Encore.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.Communications;
using Encore.DataContainers.People;

namespace EncoreLite.DAL.CORE
{
    public class ListDataAccess : IListDataAccess
    {
        public ListDataAccess()
        {
        }

        #region IListDataAccess Members


        public IList<GenericListItem> GetInsuranceProviders()
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetContactTypeList()
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetContactReasonList()
        {
            throw new System.NotImplementedException();
        }

        public IList<Physician> GetAllPhysiciansForCompanyList(string username)
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetClinicians()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Unlike most lookups here, which return IList, this one and the two that follow return a
        /// concrete List.
        /// </summary>
        public List<GenericListItem> GetSleepLabs()
        {
            throw new System.NotImplementedException();
        }

        public List<Office> GetCompleteSleepLabs()
        {
            throw new System.NotImplementedException();
        }

        public List<Physician> GetCompletePhysicians()
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetPhysicians()
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetPhysicians(int companyId)
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetGenderList()
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetMaritalStatusList()
        {
            throw new System.NotImplementedException();
        }

        public IList<GenericListItem> GetPatientsByUser(int uid)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Returns EncorePair entries of an int and a string per company. The humidifier and
        /// accessory lookups below use the same shape.
        /// </summary>
        public IList<EncorePair<int, string>> GetAllMasks(int companyId)
        {
            throw new System.NotImplementedException();
        }

        public IList<EncorePair<int, string>> GetAllHumidifiers(int companyID)
        {
            throw new System.NotImplementedException();
        }

        public IList<EncorePair<int, string>> GetAllAccessories(int companyID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// GetListItems, GetActiveListItems and SetListItem all select the list through the same
        /// ListTypes value.
        /// </summary>
        public IList<EncoreListItem> GetListItems(ListTypes listType)
        {
            throw new System.NotImplementedException();
        }

        public IList<EncoreListItem> GetActiveListItems(ListTypes listType)
        {
            throw new System.NotImplementedException();
        }

        public void SetListItem(EncoreListItem item, ListTypes listType)
        {
            throw new System.NotImplementedException();
        }

        public IList<ReminderGroup> GetReminderGroupsByCompany(int companyID)
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }
}
