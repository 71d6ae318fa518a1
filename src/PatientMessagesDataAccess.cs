/*
 * Reads and saves patient message interactions, filters message lists by the configured country,
 * and looks up device feature support from the newest device interaction. Everything goes through
 * the shared PatientList current patient: methods taking a patient guid first make that patient
 * current, while the ones taking only an interaction ID read whichever patient is already current.
 * Reading picks the newest Messaging interaction by date. Saving builds an interaction under a new
 * guid after computing each message's expected end date.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Security.Principal;
using EncoreLite.DataContainers.ListManagement;
using Encore.DataContainers.Security;
using EncoreLite.DataContainers;
using EncoreLite.DAL;
using Encore.Exception;
using Encore.Logger;
using Encore.Sql;
using Encore.Utilities;
using Encore.DataContainers;
using Encore.PatientDeviceMessage.Contract;
using Encore.PatientDeviceMessage.Contract.Interfaces;
using EncoreLite.Infrastructure;
using System.Linq;
using Encore.DeviceManagement.Contract;

namespace EncoreLite.DAL.CORE
{
    public class PatientMessagesDataAccess : IPatientMessagesDataAccess
    {
        #region IPatientMessagesDataAccess implementation

        /// <summary>
        /// Returns null when the interaction manager is not a PatientMessageInteraction. Company
        /// and creator IDs come from the Windows account running the process, not from the stored
        /// interaction.
        /// </summary>
        public MessageInteraction GetPatientMessagesInteraction(int interactionID)
        {
            MessageInteraction messageInteraction = null;
            var pList = PatientList.Factory();

            Patient patient = pList.CurrentPatient;
            IInteractionSummary interactionSummary = patient.GetInteractionByID(InteractionTypes.Messaging, interactionID);
            PatientMessageInteraction interaction =
                patient.GetInteractionManager(interactionSummary.InteractionGuid) as PatientMessageInteraction;

            if (interaction != null)
            {
               messageInteraction = new MessageInteraction();

                messageInteraction.InteractionID = interactionID;
                messageInteraction.ClearFactoryMessages = interaction.Data.ClearFactoryMessages;
                messageInteraction.DeliveryStatus = interaction.Data.DeliveryStatus;
                messageInteraction.DeliveryStateTime = interaction.Data.DeliveryStateTime;

                var usrDAL = new UserDataAccess();
                var userIdentity = usrDAL.GetIdentity(WindowsIdentity.GetCurrent().Name);
                messageInteraction.InteractionCompanyID = userIdentity.CompanyId;
                messageInteraction.CreatedByPersonID = userIdentity.UserId;
                messageInteraction.InteractionTime = interaction.InteractionData.InteractionTime;

            }
            
             return messageInteraction;
        }

        public List<Message> GetInteractionMessages(int CountryCode,int interactionID,string userName)
        {
            // The country comes from the settings address, falling back to the default country, so
            // the value passed in is replaced before use.
            CountryCode = (int)Utility.EnumTypeTo<Country>(Settings.Factory().Data.Address.Country, Utilities.DefaultCountry);
            Patient patient = PatientList.Factory().CurrentPatient;
            IInteractionSummary interactionSummary = patient.GetInteractionByID(InteractionTypes.Messaging, interactionID);
            PatientMessageInteraction interaction =
                patient.GetInteractionManager(interactionSummary.InteractionGuid) as PatientMessageInteraction;

            if (interaction != null && interaction.Data != null)
            {
                // The filtered list is written back into interaction.Data, so the loaded
                // interaction keeps only the filtered messages.
                interaction.Data.Messages = GetCountrySpecificMessages(interaction.Data.Messages);
            }
            return interaction?.Data?.Messages;
        }
 
        /// <summary>
        /// Filters the given list in place and returns the same list instance, checking each entry
        /// of the full message catalogue against the configured country.
        /// </summary>
        private List<Message> GetCountrySpecificMessages(List<Message> messages)
        {
            string countryCode = Utility.EnumTypeTo<Country>(Settings.Factory().Data.Address.Country, Utilities.DefaultCountry).ToString();

            // Get all messages
            var messagesList = PatientMessageList.Factory();

            var supportedInCurrentCountryData = new MessageCountryData
            {
                CountryCode = countryCode,
                Supported = true
            };


            var notSupportedInCurrentCountryData = new MessageCountryData
            {
                CountryCode = countryCode,
                Supported = false
            };

            var supportedAllCountryData = new MessageCountryData
            {
                CountryCode = "*",
                Supported = true
            };

            foreach (var item in messagesList)
            {
                // A catalogue entry is dropped when it is supported neither for "*" nor for this
                // country, or when it is explicitly unsupported here; for example, with country US
                // and CountryData {("*", true), ("US", false)}, the explicit US entry removes it.
                // Contains is given freshly built instances, so a match depends on how
                // MessageCountryData defines equality.
                if ((!item.CountryData.Contains(supportedAllCountryData) && !item.CountryData.Contains(supportedInCurrentCountryData)) || item.CountryData.Contains(notSupportedInCurrentCountryData))
                {
                    // Only Factory-type messages with the catalogue entry's MessageID are removed.
                    // Other message types are left alone here.
                    messages.RemoveAll(msg => (msg.MessageType == MessageType.Factory && msg.MessageID == item.message.MessageID));
                }
            }

            // remove all instructional messages if not supported in this country
            if (!CustomMessagesCanBeDisplayed())
            {
                messages.RemoveAll(msg => msg.MessageType == MessageType.Instructional);
            }

            return messages;
        }

        /// <summary>
        /// True unless the configured country's enum name appears in the lookup list of countries
        /// without custom message support.
        /// </summary>
        public bool CustomMessagesCanBeDisplayed()
        {
            string countryCode = Utility.EnumTypeTo<Country>(Settings.Factory().Data.Address.Country, Utilities.DefaultCountry).ToString();
            List<string> countries = LookupTables.CustomMessagesNotSupportedCountries();
            return (!countries.Contains(countryCode));
        }

        // Retrieves the latest Patient Message Interaction 
        #region Patient Message Interactions

        public PatientMessageSet GetPatientMessageIntercations(Guid patientGuid)
        {
            var pList = PatientList.Factory();
            // This changes the shared current patient, which the interaction-ID methods above then
            // read.
            pList.SetCurrentPatient(patientGuid);
            var patientData = pList.CurrentPatient.Data;

            PatientMessageSet ret = null;

            MessageInteraction msgInteraction = new MessageInteraction();
            IInteractionManager interactionManager = null;

                        // Sorts summaries newest first, so the loop below stops at the most recent
                        // Messaging interaction.
                        var orderedSummaryList = patientData.Interactions.OrderByDescending(o => o.Value.InteractionDate).ToDictionary(o => o.Key, o => o.Value);

                        foreach (KeyValuePair<Guid, IInteractionSummary> interactionDatesummaryItem in orderedSummaryList)
                        {
                            if (interactionDatesummaryItem.Value.InteractionType == InteractionTypes.Messaging)
                            {
               // Only the patient and interaction guids are set here; the data is not read until
               // Load is called.
               interactionManager = new PatientMessageInteraction(patientGuid, interactionDatesummaryItem.Value.InteractionGuid);
                                break;
                            }
   }

            if (interactionManager != null)
            {
                ret = new PatientMessageSet();

                // Load fills InteractionData, which is then cast to PatientMessageInteractionData.
                // If the patient has no Messaging interaction, ret stays null.
                interactionManager.Load();

                PatientMessageInteractionData data = interactionManager.InteractionData as PatientMessageInteractionData;

                // Only the clear flag and delivery fields are copied; InteractionID and the
                // company and creator fields of msgInteraction stay at their defaults.
                msgInteraction.ClearFactoryMessages = data.ClearFactoryMessages;
                msgInteraction.DeliveryStatus = data.DeliveryStatus;
                msgInteraction.DeliveryStateTime = data.DeliveryStateTime;
                ret.MessageInteraction = msgInteraction;
                ret.Messages = data.Messages;
            }
            
            return ret;
        }

        public void SavePatientMessages(PatientMessageSet pms, Guid patientGuid, bool IsDeviceReset)
        {
            // A fresh guid means every save records a new interaction and does not overwrite an
            // earlier one.
            Guid interactionGuid = Guid.NewGuid();
            var pmio = new PatientMessageInteraction(patientGuid, interactionGuid);

            if (pms.Messages != null && pms.Messages.Count > 0)
            {
                pms.Messages.ForEach(item =>
                {
                    // Only the date part of EffectiveDate is used, so the end date is measured
                    // from midnight.
                    item.ExpectedEndDate = CalculateExpectedEndDate(item.EffectiveDate.Date, item.RecurrenceInterval, item.RecurrenceCount);
                });
            }

            pmio.Data.Messages = pms.Messages;
            // pms.MessageInteraction must be set, because its fields are read without a null
            // check.
            pmio.Data.ClearFactoryMessages = pms.MessageInteraction.ClearFactoryMessages;
            pmio.Data.DeliveryStatus = pms.MessageInteraction.DeliveryStatus;
            pmio.Data.DeliveryStateTime = pms.MessageInteraction.DeliveryStateTime;
            // The device-reset flag is stored as IsMessagesClearedOnDevice on the saved
            // interaction.
            pmio.Data.IsMessagesClearedOnDevice = IsDeviceReset;
            pmio.Save();           
        }

        #endregion

        #endregion

        #region Private Methods


        private DateTime CalculateExpectedEndDate(DateTime humanDateTimeValue, int recurrenceInterval, int recurrenceCount)
        {
            return CalculateEndDate(humanDateTimeValue, recurrenceInterval, recurrenceCount);
        }

        /// <summary>
        /// An unset date (DateTime.MinValue) is returned unchanged. Otherwise, days added = (1 +
        /// interval) + interval × (count + AdjustRecurrenceCount), and the count term is 0 when
        /// count is 0. Example: interval 2 and count 0 add 3 days, or 259200 seconds.
        /// </summary>
        private DateTime CalculateEndDate(DateTime humanDateTime, int recurrenceInterval, int recurrenceCount)
        {
            if (humanDateTime != DateTime.MinValue)
            {
                int addDaysRecOcurrence = recurrenceCount > 0 ? (recurrenceCount + Encore.PatientDeviceMessage.Contract.Common.AdjustRecurrenceCount) : 0;
                int recoverNights = recurrenceInterval;

                double addedSeconds = ((1 + recoverNights) + (recoverNights * addDaysRecOcurrence)) * 86400d;// 86400 is the number of seconds in a day

                humanDateTime = humanDateTime.AddSeconds(addedSeconds);
            }
            return humanDateTime;
        }

        #endregion

        #region Device Feature Support Methods

        /// <see cref="IPatientMessagesDataAccess.GetDeviceFeatureInfo"/>
        public DeviceFeatureInfo GetDeviceFeatureInfo(Guid patientGuid)
        {
            // This default instance is returned when no matching device interaction or table entry
            // is found.
            DeviceFeatureInfo deviceFeatureInfo = new DeviceFeatureInfo();
            PatientList pList = PatientList.Factory();
            pList.SetCurrentPatient(patientGuid);
            PatientData patientData = pList.CurrentPatient.Data;

            string deviceName;

            Dictionary<string, DeviceFeatureInfo> deviceFeatureSupport = LookupTables.GetDeviceFeatureSupport();

            // Sorted newest first, and the loop breaks at the first ThirdParty or Therapy
            // interaction. An older device is never consulted, even when the newest one has no
            // table entry.
            Dictionary<System.Guid, EncoreLite.DataContainers.IInteractionSummary> descendingOrderedSummaryList = patientData.Interactions.OrderByDescending(o => o.Value.InteractionDate).ToDictionary(o => o.Key, o => o.Value);

            foreach (KeyValuePair<Guid, IInteractionSummary> interactionDatesummaryItem in descendingOrderedSummaryList)
            {
                if (interactionDatesummaryItem.Value.InteractionType == InteractionTypes.ThirdParty)
                {
                    var downloadSummary = interactionDatesummaryItem.Value as DeviceDownloadSummary;
                    // The model number is mapped to a DeviceType name. Unrecognised models yield
                    // "UNKNOWN", which is then looked up like any other name.
                    deviceName = GetDeviceNameByUnitModel(downloadSummary.ModelNumber);

                    if (!deviceFeatureSupport.ContainsKey(deviceName))
                    {
                        break;
                    }

                    deviceFeatureInfo = deviceFeatureSupport[deviceName];
                    break;
                }
                else if (interactionDatesummaryItem.Value.InteractionType == InteractionTypes.Therapy)
                {
                    var therapySummary = interactionDatesummaryItem.Value as DeviceRxSummary;
                   
                    // Therapy summaries are keyed by their Device name directly, and only when a
                    // serial number is present. Either way the search ends here.
                    if (therapySummary.SerialNumber != string.Empty && deviceFeatureSupport.ContainsKey(therapySummary.Device))
                    {
                        deviceFeatureInfo = deviceFeatureSupport[therapySummary.Device];
                    }
                    break;
                }
            }

            return deviceFeatureInfo;
        }

        /// <summary>
        /// The model is uppercased before lookup, so only upper-case table keys can match. Models
        /// not in the table map to DeviceType.UNKNOWN.
        /// </summary>
        private string GetDeviceNameByUnitModel(string unitModel)
        {
            var deviceType = DeviceType.UNKNOWN;

            var unitModels = LookupTables.GetUnitModels();
            if (unitModels.ContainsKey(unitModel.ToUpper()))
            {
                deviceType = unitModels[unitModel.ToUpper()];
            }

            return deviceType.ToString();
        }

        #endregion
    }
}
