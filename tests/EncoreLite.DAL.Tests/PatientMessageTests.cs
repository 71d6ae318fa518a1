/*
 * Tests for PatientMessagesDataAccess. Saving a PatientMessageSet is expected to add a Messaging
 * interaction to the patient. Reading it back is expected to return the messages, the delivery
 * details and computed expected end dates. Other tests check that the messages returned depend on
 * the clinic country and that device feature information follows the patient's newest qualifying
 * interaction. NewMessageSet gives every saved set the same delivery values so that reads can be
 * compared against them. SaveMessages returns the integer ID that the ID-based calls take, found
 * through InteractionId on the newest Messaging interaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Encore.DataContainers;
using Encore.DeviceManagement.Contract;
using Encore.PatientDeviceMessage.Contract;
using EncoreLite.DAL.CORE;
using EncoreLite.DataContainers;
using Xunit;

namespace EncoreLite.DAL.Tests
{
    public class PatientMessageTests : StoreTestBase
    {
        private static PatientMessageSet NewMessageSet(params Message[] messages)
        {
            // ClearFactoryMessages true, DeliveryStatus 2 and 08:00 on 1 July are the values the
            // read-back tests assert.
            return new PatientMessageSet
            {
                Messages = messages.ToList(),
                MessageInteraction = new MessageInteraction { ClearFactoryMessages = true, DeliveryStatus = 2, DeliveryStateTime = new DateTime(2026, 7, 1, 8, 0, 0) }
            };
        }

        private static Message Factory(int id)
        {
            return new Message { MessageID = id, MessageType = MessageType.Factory };
        }

        /// <summary>
        /// Saves the messages and returns the ID of their Messaging interaction.
        /// </summary>
        private static int SaveMessages(Patient patient, params Message[] messages)
        {
            new PatientMessagesDataAccess().SavePatientMessages(NewMessageSet(messages), patient.Data.Guid, false);
            // This relies on the set that was just saved being the patient's last Messaging
            // interaction.
            return InteractionId(patient.GetLastInteractionByType(InteractionTypes.Messaging).InteractionGuid);
        }

        private static void SetClinicCountry(string country)
        {
            // Only the country changes; the rest of the clinic settings stay as earlier code left
            // them.
            EncoreLite.DataContainers.Settings.Factory().Data.Address.Country = country;
        }

        [Fact]
        public void SavedMessagesReadBackWithTheirEndDates()
        {
            Patient patient = AddCurrentPatient();
            PatientMessagesDataAccess access = new PatientMessagesDataAccess();
            // Before anything is saved, the result is expected to be null rather than an empty
            // set.
            Assert.Null(access.GetPatientMessageIntercations(patient.Data.Guid));

            SaveMessages(patient, Factory(1));
            Message recurring = new Message { MessageID = 7, MessageType = MessageType.Instructional, EffectiveDate = new DateTime(2026, 7, 1, 15, 0, 0), RecurrenceInterval = 2, RecurrenceCount = 3 };
            Message once = new Message { MessageID = 8, MessageType = MessageType.Instructional, EffectiveDate = new DateTime(2026, 7, 1), RecurrenceInterval = 2 };
            Message undated = new Message { MessageID = 9, MessageType = MessageType.Instructional, RecurrenceInterval = 2, RecurrenceCount = 3 };
            // This is a second Messaging interaction. Reading back must return only its messages,
            // 7, 8 and 9, and not factory message 1 from the first save.
            SaveMessages(patient, recurring, once, undated);

            PatientMessageSet set = access.GetPatientMessageIntercations(patient.Data.Guid);
            Assert.Equal(new[] { 7, 8, 9 }, set.Messages.Select(message => message.MessageID));
            Assert.True(set.MessageInteraction.ClearFactoryMessages);
            Assert.Equal(2, set.MessageInteraction.DeliveryStatus);
            Assert.Equal(new DateTime(2026, 7, 1, 8, 0, 0), set.MessageInteraction.DeliveryStateTime);
            // For the recurring message, the expected end is midnight on 1 July, because the 15:00
            // time is not kept. Add 3 days, then interval 2 times the adjusted count, 3 plus
            // Common.AdjustRecurrenceCount. The message with no count ends three days after its
            // effective date, on 4 July. The undated message gets DateTime.MinValue.
            int adjusted = 3 + Common.AdjustRecurrenceCount;
            Assert.Equal(new DateTime(2026, 7, 1).AddDays(3 + 2 * adjusted), set.Messages[0].ExpectedEndDate);
            Assert.Equal(new DateTime(2026, 7, 4), set.Messages[1].ExpectedEndDate);
            Assert.Equal(DateTime.MinValue, set.Messages[2].ExpectedEndDate);
        }

        [Fact]
        public void OneMessageInteractionCarriesDeliveryAndTheSignedInUser()
        {
            Patient patient = AddCurrentPatient();
            SetClinicCountry("USA");
            int id = SaveMessages(patient, Factory(1));
            Guid interactionGuid = patient.GetLastInteractionByType(InteractionTypes.Messaging).InteractionGuid;

            // The interaction is read by its integer ID. Its time must equal the stored
            // InteractionDate, and the company and creator are expected to be the fixed ID 1.
            MessageInteraction interaction = new PatientMessagesDataAccess().GetPatientMessagesInteraction(id);
            Assert.Equal(id, interaction.InteractionID);
            Assert.True(interaction.ClearFactoryMessages);
            Assert.Equal(2, interaction.DeliveryStatus);
            Assert.Equal(patient.Data.Interactions[interactionGuid].InteractionDate, interaction.InteractionTime);
            Assert.Equal(1, interaction.InteractionCompanyID);
            Assert.Equal(1, interaction.CreatedByPersonID);
        }

        [Fact]
        public void MessagesAreFilteredByTheClinicCountry()
        {
            Patient patient = AddCurrentPatient();
            Message instructional = new Message { MessageID = 10, MessageType = MessageType.Instructional };
            int id = SaveMessages(patient, Factory(1), Factory(2), Factory(3), Factory(4), instructional);
            PatientMessagesDataAccess access = new PatientMessagesDataAccess();

            // USA and the unknown XYZ return everything. DEU drops factory messages 2 and 3. JPN
            // drops factory message 2 and the instructional message 10.
            var expected = new Dictionary<string, int[]>
            {
                { "USA", new[] { 1, 2, 3, 4, 10 } },
                { "DEU", new[] { 1, 4, 10 } },
                { "JPN", new[] { 1, 3, 4 } },
                { "XYZ", new[] { 1, 2, 3, 4, 10 } }
            };
            foreach (var item in expected)
            {
                SetClinicCountry(item.Key);
                Assert.Equal(item.Value, access.GetInteractionMessages(0, id, "user").Select(message => message.MessageID));
                // The call is repeated so that a second read with the same country returns the
                // same list.
                Assert.Equal(item.Value, access.GetInteractionMessages(0, id, "user").Select(message => message.MessageID));
                // Custom messages are expected to be displayable for every country except JPN.
                Assert.Equal(item.Key != "JPN", access.CustomMessagesCanBeDisplayed());
            }

            // An interaction of Messaging type that was not written by SavePatientMessages is
            // expected to yield null messages.
            int download = InteractionId(SaveDownload(patient, "SN-1", "M100", "1.0", new DateTime(2026, 7, 2), InteractionTypes.Messaging));
            Assert.Null(access.GetInteractionMessages(0, download, "user"));
        }

        [Fact]
        public void DeviceFeatureInfoFollowsTheNewestDownloadOrTherapyPrescription()
        {
            Patient patient = AddCurrentPatient();
            PatientMessagesDataAccess access = new PatientMessagesDataAccess();
            // Assert.Same is used below because GetDeviceFeatureInfo is expected to return the
            // very entry from this lookup table, not a copy.
            Dictionary<string, DeviceFeatureInfo> features = LookupTables.GetDeviceFeatureSupport();

            // For this ThirdParty download of model m100, the expected answer is the table's CPA
            // entry.
            SaveDownload(patient, "SN-1", "m100", "1.0", new DateTime(2026, 1, 1), InteractionTypes.ThirdParty);
            Assert.Same(features["CPA"], access.GetDeviceFeatureInfo(patient.Data.Guid));

            // A therapy prescription dated after that download takes over, so its device code BLA
            // selects the BLA entry.
            DeviceRxInteraction therapy = new DeviceRxInteraction(patient.Data.Guid, Guid.NewGuid());
            therapy.InteractionType = InteractionTypes.Therapy;
            therapy.Data.Device = "BLA";
            therapy.Data.SerialNumber = "SN-2";
            therapy.Data.InteractionTime = new DateTime(2026, 2, 1);
            therapy.Save();
            Assert.Same(features["BLA"], access.GetDeviceFeatureInfo(patient.Data.Guid));

            // A newer download of model M200 takes over again. The result is expected to be an
            // object that is not any of the table's values.
            SaveDownload(patient, "SN-3", "M200", "1.0", new DateTime(2026, 3, 1), InteractionTypes.ThirdParty);
            DeviceFeatureInfo none = access.GetDeviceFeatureInfo(patient.Data.Guid);
            Assert.DoesNotContain(none, features.Values);
        }
    }
}
