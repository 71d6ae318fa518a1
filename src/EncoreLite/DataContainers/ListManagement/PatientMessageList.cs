using System.Collections.Generic;
using Encore.PatientDeviceMessage.Contract;

namespace EncoreLite.DataContainers.ListManagement
{
    /// <summary>
    /// The factory messages of the product and the countries each one is, or is not, supported
    /// in ("*" for all). The rows ship with the library.
    /// </summary>
    public class PatientMessageList : List<PatientMessageData>
    {
        private static readonly PatientMessageList instance = new PatientMessageList();

        private PatientMessageList()
        {
            Add(new PatientMessageData(1, new MessageCountryData { CountryCode = "*", Supported = true }));
            Add(new PatientMessageData(2, new MessageCountryData { CountryCode = "USA", Supported = true }));
            Add(new PatientMessageData(3,
                new MessageCountryData { CountryCode = "*", Supported = true },
                new MessageCountryData { CountryCode = "DEU", Supported = false }));
        }

        public static PatientMessageList Factory()
        {
            return instance;
        }
    }

    /// <summary>
    /// A factory message and its country entries.
    /// </summary>
    public class PatientMessageData
    {
        public PatientMessageData(int messageID, params MessageCountryData[] countryData)
        {
            message = new Message { MessageID = messageID, MessageType = MessageType.Factory };
            CountryData = new List<MessageCountryData>(countryData);
        }

        public Message message { get; private set; }

        public IList<MessageCountryData> CountryData { get; private set; }
    }
}
