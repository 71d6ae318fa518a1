namespace Obtedex.HL7.HL7Encore.DataContainers
{
    public class HL7Order
    {
    }

    /// <summary>
    /// The HL7 switches of a company.
    /// </summary>
    public class HL7Settings
    {
        public bool HL7Enabled { get; set; }

        public bool PollForComplianceData { get; set; }

        public bool PollForPrescriptions { get; set; }
    }
}
