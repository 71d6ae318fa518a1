using System;
using System.Collections.Generic;
using Encore.DataContainers.People;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The physicians that the user keeps.
    /// </summary>
    public class PhysicianList : List<PhysicianData>
    {
        private static readonly PhysicianList instance = new PhysicianList();

        private PhysicianList()
        {
        }

        public static PhysicianList Factory()
        {
            return instance;
        }

        /// <summary>
        /// The physician of the Guid, or null.
        /// </summary>
        public PhysicianData GetPhysician(Guid physicianGuid)
        {
            return Find(physician => physician.Guid == physicianGuid);
        }
    }

    /// <summary>
    /// A physician the user keeps.
    /// </summary>
    public class PhysicianData
    {
        public Guid Guid { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public Physician AsPhysician
        {
            get { return new Physician(new Person(FirstName, LastName) { GUID = Guid }); }
        }
    }
}
