/*
 * Pairs a username with the Person behind it, both fixed by the constructor as given; the access
 * filter, inactive and locked flags and external id stay settable, and PatientAccessFilter starts
 * as None, its zero member.
 */
using Encore.DataContainers.Security;

namespace Encore.DataContainers.People
{
    /// <summary>
    /// A user account and the person behind it.
    /// </summary>
    public class UserPersonProfile
    {
        public UserPersonProfile(string username, Person person)
        {
            Username = username;
            WhoAmI = person;
        }

        public string Username { get; private set; }

        public Person WhoAmI { get; private set; }

        public PatientAccessFilter PatientAccessFilter { get; set; }

        public bool Inactive { get; set; }

        public bool Locked { get; set; }

        public string ExternalId { get; set; }
    }
}
