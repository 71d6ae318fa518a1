/*
 * Implements the notification data-access interface without any backing store. Apart from
 * GetNotificationTypesByEvent, every member throws NotImplementedException as soon as it is
 * called, so no acknowledge, delete, insert or query request can get past this class.
 * GetNotificationTypesByEvent instead returns a fresh empty list. The class has no fields or
 * shared state, so instances are interchangeable and the order of calls does not matter.
 */
using System;
using System.Collections.Generic;
using Encore.Exception;
using Encore.DataContainers;
using EncoreLite.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.Communications;
using Encore.DataContainers.People;
using Encore.DataContainers.Reports;
using Encore.DataContainers.Security;
using Encore.PatientDeviceMessage.Contract;
using Encore.DAL.Interface;
using Encore.Logger;
using Encore.Utilities;

namespace EncoreLite.DAL.CORE
{
    public class NotificationDataAccess : INotificationDataAccess
    {
        #region public properties

        #endregion

        #region public methods

        public void AcknowledgeNotification(string userName, int companyID, int notificationID)
        {
            throw new NotImplementedException();
        }

        public void DeleteNotification(int notificationID)
        {
            throw new NotImplementedException();
        }

        public void DeleteNotifications(IList<int> ids)
        {
            throw new NotImplementedException();
        }

        public IList<CompanyNotification> GetModemNotificationsForCompanyByUser(string userName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The body throws before pageCount is assigned, which C# allows for a throwing method, so
        /// a caller receives the exception rather than a count.
        /// </summary>
        public IList<AccessLevelCarrier<PatientNotification>> GetNotificationCountsByUser(string username, PatientSearchType sType, 
            NotificationCategory notificationCategory, int page, int resultsPerPage, string orderBy, string sortOrder, out int pageCount)
        {
            throw new NotImplementedException();
        }

        public void GetNotificationDetails(Notification notification)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Every call returns a new, empty list whatever notificationReason is passed, so callers
        /// never receive null and any loop over the result does nothing. Because each call gets its
        /// own list, a caller that adds to it does not change what later calls return.
        /// </summary>
        public List<NotificationType> GetNotificationTypesByEvent(NotificationEvent notificationReason)
        {
             return new List<NotificationType>();

        }

        public IList<AccessLevelCarrier<PatientNotification>> GetNotificationsByPatient(int patientID, NotificationCategory notificationCategory, int page, int resultsPerPage, string orderBy, string sortOrder, out int pageCount)
        {
            throw new NotImplementedException();
        }

        public IList<AccessLevelCarrier<PatientNotification>> GetNotificationsByPatient(int patientID, NotificationCategory notificationCategory)
        {
            throw new NotImplementedException();
        }

        public IList<AccessLevelCarrier<PatientNotification>> GetNotificationsByUser(string username, NotificationCategory notificationCategory, 
            PatientSearchType sType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This overload also throws before totalNumberOfRecords is assigned, so paging code cannot
        /// read a record count from it.
        /// </summary>
        public IList<CompanyNotification> GetModemNotificationsForCompanyByUser(string username, int companyID, int pageNumber, 
            int pageSize, ModemNotificationSearchType searchType, object searchValue, 
            FilterFunction dateSearchOperator, SortOrder sortOrder, ModemNotificationsSortColumn sortColumn, out int totalNumberOfRecords)
        {
            throw new NotImplementedException();
        }

        public IList<PriorityItem> GetPriorityItemsByUser(string username, NotificationCategory notificationCategory, 
            PatientSearchType patientGroup)
        {
            throw new NotImplementedException();
        }

        public void InsertNotification(PhysicianNotification physicianNotification)
        {
            throw new NotImplementedException();
        }

        public void InsertNotification(CompanyNotification notification)
        {
             throw new NotImplementedException();
        }

        public void InsertNotification(PatientNotification notification)
        {
            throw new NotImplementedException();
        }

        public void SetCMSAchievedNotificationRequiredFlag(int patientId)
        {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// The exception is raised before notifications is touched, so a lazily evaluated sequence
        /// passed here is never enumerated and causes no side effects.
        /// </summary>
        public void InsertNotifications(IEnumerable<Notification> notifications, int companyID)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
