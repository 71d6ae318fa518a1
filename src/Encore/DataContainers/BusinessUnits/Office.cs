using System;

namespace Encore.DataContainers.BusinessUnits
{
    /// <summary>
    /// An office of a company, with its address and time zone.
    /// </summary>
    public class Office
    {
        public Office()
        {
            Address = new Address();
        }

        public int Id { get; set; }

        public OfficeTypes Type { get; set; }

        public string Name { get; set; }

        public Address Address { get; private set; }

        public Guid OfficeGuid { get; set; }

        public Company ParentCompany { get; set; }

        public EncoreTimeZone TimeZone { get; set; }
    }
}
