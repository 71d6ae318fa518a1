/*
 * Empty notification, note and contact classes plus enums that declare no members, so a variable
 * of any of these enums holds zero, which matches no named member.
 */
namespace Encore.DataContainers.Communications
{
    public class CompanyNotification
    {
    }

    public class ContactData
    {
    }

    public enum FilterFunction
    {
    }

    public enum ModemNotificationSearchType
    {
    }

    public enum ModemNotificationsSortColumn
    {
    }

    public class Note
    {
    }

    public class Notification
    {
    }

    public enum NotificationCategory
    {
    }

    public enum NotificationEvent
    {
    }

    public class NotificationType
    {
    }

    public class PatientNotification
    {
    }

    public class PhysicianNotification
    {
    }

    public class PriorityItem
    {
    }

    public class ReminderGroup
    {
    }
}
