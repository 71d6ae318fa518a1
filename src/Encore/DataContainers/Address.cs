namespace Encore.DataContainers
{
    /// <summary>
    /// A postal address; Country holds the three-letter code of a Country member.
    /// </summary>
    public class Address
    {
        public string Street1 { get; set; }

        public string Street2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string PostalCode { get; set; }

        public string Country { get; set; }
    }
}
