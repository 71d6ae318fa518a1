using System;

namespace Encore.DataContainers.BusinessUnits
{
    /// <summary>
    /// A company that offices belong to.
    /// </summary>
    public class Company
    {
        public int Id { get; set; }

        public CompanyTypes Type { get; set; }

        public string Name { get; set; }

        public Guid Guid { get; set; }
    }
}
