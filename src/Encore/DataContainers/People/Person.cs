/*
 * Holds a person's names, address, office and roles. The parameterless constructor creates the
 * Address and the Roles list, and the named constructor chains to it, so both exist after either
 * constructor. Their setters are private, so callers fill them in place, as
 * EncorePersonRole.Factory does when it adds a role.
 */
using System;
using System.Collections.Generic;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.Security;

namespace Encore.DataContainers.People
{
    /// <summary>
    /// A person: names, address, office and the roles the person holds.
    /// </summary>
    public class Person
    {
        public Person()
        {
            Address = new Address();
            Roles = new List<EncorePersonRole>();
        }

        public Person(string firstName, string lastName)
            : this()
        {
            FirstName = firstName;
            LastName = lastName;
        }

        public int Id { get; set; }

        public Guid GUID { get; set; }

        public string Title { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public Office PersonsOffice { get; set; }

        public Address Address { get; private set; }

        public IList<EncorePersonRole> Roles { get; private set; }

        /// <summary>
        /// False on construction; changes only through SetRegistrationStatus.
        /// </summary>
        public bool IsRegistered { get; private set; }

        public void SetRegistrationStatus(bool registered)
        {
            IsRegistered = registered;
        }
    }
}
