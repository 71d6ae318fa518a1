namespace Encore.PatientDeviceMessage.Contract
{
    /// <summary>
    /// Whether a message is supported in a country ("*" for all countries). Two entries are equal
    /// when country and support are.
    /// </summary>
    public class MessageCountryData
    {
        public string CountryCode { get; set; }

        public bool Supported { get; set; }

        public override bool Equals(object obj)
        {
            MessageCountryData other = obj as MessageCountryData;
            return other != null && other.CountryCode == CountryCode && other.Supported == Supported;
        }

        public override int GetHashCode()
        {
            return (CountryCode ?? string.Empty).GetHashCode() ^ Supported.GetHashCode();
        }
    }
}
