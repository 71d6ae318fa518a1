using Encore.DataContainers.People;

namespace Encore.DataContainers.Security
{
    /// <summary>
    /// A role held by a person.
    /// </summary>
    public class EncorePersonRole
    {
        private EncorePersonRole(EncoreRoleType role, Person person)
        {
            Role = role;
            Person = person;
        }

        public EncoreRoleType Role { get; private set; }

        public Person Person { get; private set; }

        /// <summary>
        /// Makes the role and attaches it to the person's roles.
        /// </summary>
        public static EncorePersonRole Factory(EncoreRoleType role, Person person)
        {
            EncorePersonRole personRole = new EncorePersonRole(role, person);
            person.Roles.Add(personRole);
            return personRole;
        }
    }
}
