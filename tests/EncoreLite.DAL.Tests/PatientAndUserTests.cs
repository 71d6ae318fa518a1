/*
 * Tests for the patient, report, user, office, company, app-config, security and fixed-answer data
 * access classes. Most expected values come from one of two places: the current patient created by
 * AddCurrentPatient, or the clinic settings object returned by Settings.Factory().Data. They do
 * not depend on the numeric ID or user name arguments. The user-related calls are expected to
 * describe one fixed person, Encore User, with ID 1, in office 1 of company 1. SetClinic writes
 * the clinic name and address into that shared settings object. Every test whose assertions depend
 * on the clinic country therefore sets it first instead of relying on values left behind by
 * another test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using Encore.DAL.SQLServer.ProductSupport;
using Encore.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.DataContainers.Entity;
using Encore.DataContainers.Entity.EntitySettingDefinition;
using Encore.DataContainers.People;
using Encore.DataContainers.Security;
using EncoreLite.DAL.CORE;
using EncoreLite.DataContainers;
using Xunit;
using Patient = EncoreLite.DataContainers.Patient;
using Zentevik.Obtedex.TherapyDataContainers.DeviceMessaging;

namespace EncoreLite.DAL.Tests
{
    public class PatientAndUserTests : StoreTestBase
    {
        /// <summary>
        /// Only the country varies between callers, and null is allowed, as
        /// CompanyDateFormatFollowsTheClinicCountry uses it. The other address fields are fixed so
        /// that the office test can compare them one by one.
        /// </summary>
        private static void SetClinic(string country)
        {
            SettingsData settings = EncoreLite.DataContainers.Settings.Factory().Data;
            settings.Name = "Sleep Clinic";
            settings.Address.Street1 = "1 Main Street";
            settings.Address.Street2 = "Suite 2";
            settings.Address.City = "Springfield";
            settings.Address.State = "ST";
            settings.Address.PostalCode = "12345";
            settings.Address.Country = country;
        }

        [Fact]
        public void PatientDetailsComeFromTheCurrentPatient()
        {
            PatientDataAccess access = new PatientDataAccess();
            // Without a current patient, demographics are expected to throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => access.GetPatientDemographics(0));

            Patient patient = AddCurrentPatient("Ann", "Example");
            PatientDemographics demographics = access.GetPatientDemographics(0);
            Assert.Equal("Ann", demographics.FirstName);
            Assert.Equal("Example", demographics.LastName);

            Encore.DataContainers.People.Patient detail = access.GetPatientDetail(0, "user");
            Assert.Equal("Ann", detail.AssociatedPerson.FirstName);
            Assert.Equal("Example", detail.AssociatedPerson.LastName);
            Assert.Equal(patient.Data.Guid, detail.AssociatedPerson.GUID);
            Assert.Equal(patient.Data.Guid, access.GetPatientGUIDByID(0));
            // The start-of-day hour is expected to be the shared Utilities constant, not a value
            // stored on the patient.
            Assert.Equal(EncoreLite.Infrastructure.Utilities.StartOfDayHour, access.GetPatientStartOfDayHour(0));
        }

        [Fact]
        public void SleepDoctorIsThePatientsPhysician()
        {
            Patient patient = AddCurrentPatient();
            Guid physicianGuid = Guid.NewGuid();
            PhysicianList.Factory().Add(new PhysicianData { Guid = physicianGuid, FirstName = "Sam", LastName = "Doctor" });
            PatientDataAccess access = new PatientDataAccess();

            // The physician is found through the patient's PhysicianGuid at call time, so changing
            // Demographics between calls changes the result.
            patient.Data.Demographics.PhysicianGuid = physicianGuid;
            Physician physician = access.GetSleepDoctorByPatientId(0);
            Assert.Equal("Doctor", physician.AssociatedPerson.LastName);
            Assert.Equal(physicianGuid, physician.AssociatedPerson.GUID);

            // For a GUID that is not in PhysicianList, the call is expected to return an empty
            // Physician, with a null last name and Guid.Empty, rather than null or an exception.
            patient.Data.Demographics.PhysicianGuid = Guid.NewGuid();
            physician = access.GetSleepDoctorByPatientId(0);
            Assert.Null(physician.AssociatedPerson.LastName);
            Assert.Equal(Guid.Empty, physician.AssociatedPerson.GUID);
        }

        [Fact]
        public void LastTherapyDownloadSerialIsTheLatestAhiDownload()
        {
            Patient patient = AddCurrentPatient();
            PatientDataAccess access = new PatientDataAccess();
            // With no downloads at all, the serial number is expected to be an empty string, not
            // null.
            Assert.Equal(string.Empty, access.GetLastTherapyDownloadDeviceSerialNumber(0));

            // SN-NEW is saved first but dated a month after SN-OLD, so it wins on date. SN-THIRD
            // is the newest at 1 June, but it is a ThirdParty interaction, so it must be skipped.
            // The other two use the helper's default type.
            SaveDownload(patient, "SN-NEW", "M100", "1.0", new DateTime(2026, 5, 1));
            SaveDownload(patient, "SN-OLD", "M100", "1.0", new DateTime(2026, 4, 1));
            SaveDownload(patient, "SN-THIRD", "M100", "1.0", new DateTime(2026, 6, 1), InteractionTypes.ThirdParty);

            Assert.Equal("SN-NEW", access.GetLastTherapyDownloadDeviceSerialNumber(0));
        }

        [Fact]
        public void ReportPatientDataFollowsPatientAndClinic()
        {
            ReportsManagementDA reports = new ReportsManagementDA();
            // GetPatientData also needs a current patient and throws ArgumentNullException without
            // one.
            Assert.Throws<ArgumentNullException>(() => reports.GetPatientData(0));

            Patient patient = AddCurrentPatient("Ann", "Example");
            Zentevik.Obtedex.ActiveReports.DataContainers.Patient reportPatient = reports.GetPatientData(0);
            Assert.Equal("Ann", reportPatient.FirstName);
            Assert.Equal("Example", reportPatient.LastName);

            // The threshold comes from the clinic value, 88, until the patient's own LSValue is
            // set. After that the patient's value, 90, is expected.
            EncoreLite.DataContainers.Settings.Factory().Data.LSValue = 88;
            Assert.Equal(88, reports.GetLowSaturationThreshold(0));
            patient.Data.Demographics.LSValue = 90;
            Assert.Equal(90, reports.GetLowSaturationThreshold(0));

            // The report person name is expected to be Encore User for ID 5 as well, matching the
            // creator name in the equipment reports.
            Encore.Utilities.DataContainers.PersonNameDC name = reports.GetPersonName(5);
            Assert.Equal("Encore", name.FirstName);
            Assert.Equal("User", name.LastName);
        }

        [Fact]
        public void SignedInUserHasOnePersonOfficeAndCompany()
        {
            SetClinic("DEU");
            UserDataAccess access = new UserDataAccess();
            // The profile and identity are expected to carry the Windows account name of whoever
            // runs the tests.
            string signedIn = WindowsIdentity.GetCurrent().Name;

            UserPersonProfile profile = access.GetProfile(7);
            Assert.Equal(signedIn, profile.Username);
            Person person = profile.WhoAmI;
            Assert.Equal(1, person.Id);
            Assert.Equal("Encore", person.FirstName);
            Assert.Equal("User", person.LastName);
            Assert.True(person.IsRegistered);
            // Exactly these three roles, in this order, are expected, and each role must point
            // back to the same Person instance.
            Assert.Equal(new[] { "PatientAdmin", "ClinicianAdmin", "MedicalAssistant" }, person.Roles.Select(role => role.Role.ToString()));
            Assert.All(person.Roles, role => Assert.Same(person, role.Person));
            Assert.Equal(1, person.PersonsOffice.Id);
            Assert.Equal(1, person.PersonsOffice.ParentCompany.Id);
            // The person's address country is taken from the clinic settings, which
            // SetClinic("DEU") set just above.
            Assert.Equal("DEU", person.Address.Country);
            // When a name is given, GetProfile is expected to echo it back rather than use the
            // signed-in account.
            Assert.Equal("someone", access.GetProfile("someone").Username);

            EncoreIdentity identity = access.GetIdentity(3);
            Assert.Equal(signedIn, identity.Username);
            Assert.Equal(1, identity.UserId);
            Assert.Equal(1, identity.CompanyId);
            Assert.Equal(1, identity.OfficeId);
            // The clinic's country string "DEU" is expected to become the Country.DEU enum value
            // on the identity.
            Assert.Equal(Country.DEU, identity.OfficeCountry);
            Assert.Equal("User", access.GetPersonByUserId(9).LastName);
            Assert.Equal(1, access.GetCompanyIDByUsername("anyone"));
        }

        [Fact]
        public void OfficeIsBuiltFromTheClinicSettings()
        {
            SetClinic("GBR");
            OfficeDataAccess access = new OfficeDataAccess();

            Office office = access.GetOfficeInfo(7);
            // The office ID echoes the argument, 7, while the parent company is always ID 1 and
            // carries the clinic name.
            Assert.Equal(7, office.Id);
            Assert.Equal("Sleep Clinic", office.Name);
            Assert.Equal(new[] { "1 Main Street", "Suite 2", "Springfield", "ST", "12345", "GBR" },
                new[] { office.Address.Street1, office.Address.Street2, office.Address.City, office.Address.State, office.Address.PostalCode, office.Address.Country });
            Assert.Equal(1, office.ParentCompany.Id);
            Assert.Equal("Sleep Clinic", office.ParentCompany.Name);
            // Both the office and the per-user time zone are expected to be the local machine's
            // zone.
            Assert.Equal(TimeZoneInfo.Local.Id, office.TimeZone.Id);
            Assert.Equal(TimeZoneInfo.Local.Id, access.GetTzOffsetByUser("user").Id);
            Assert.Equal(TimeZoneInfo.Local.GetUtcOffset(DateTime.Now), access.GetTzOffsetByUser("user").UtcOffset);
        }

        [Fact]
        public void CompanyDateFormatFollowsTheClinicCountry()
        {
            CompanyDataAccess access = new CompanyDataAccess();
            // Only the exact upper-case codes map to Mdy or Ymd. Lower-case "usa" gets Dmy just
            // like the unknown "XYZ", so the match is case-sensitive.
            var expected = new Dictionary<string, DateTimeFormat>
            {
                { "USA", DateTimeFormat.Mdy }, { "DEU", DateTimeFormat.Ymd }, { "GBR", DateTimeFormat.Dmy },
                { "usa", DateTimeFormat.Dmy }, { "XYZ", DateTimeFormat.Dmy }
            };
            foreach (var item in expected)
            {
                SetClinic(item.Key);
                Assert.Equal(item.Value, access.GetCountryDateTimeFormatByCompanyID(0));
            }

            // A null country falls back to Dmy as well.
            SetClinic(null);
            Assert.Equal(DateTimeFormat.Dmy, access.GetCountryDateTimeFormatByCompanyID(0));
        }

        [Fact]
        public void EntitySettingsTakePatientAndClinicValues()
        {
            Patient patient = AddCurrentPatient();
            SettingsData clinic = EncoreLite.DataContainers.Settings.Factory().Data;
            clinic.UnitOfPressure = "cmH2O";
            clinic.LeakDisplayed = true;
            clinic.LSValue = 24;
            clinic.IncludeHistogram = 1;
            AppConfigDataAccess access = new AppConfigDataAccess();
            // A null definition list is expected to throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => access.GetEntitySettings(null, EntityHierarchyLevel.User, 0, false));

            // Requests a single definition and checks the returned setting. Its Id must equal the
            // enum's integer value, its Definition must carry the same id, and it must not be
            // marked as inherited.
            Func<EntitySettingDefinitionId, object> valueOf = id =>
            {
                EntitySetting setting = Assert.Single(access.GetEntitySettings(new[] { new SettingDefinition { Id = id } }, EntityHierarchyLevel.User, 0, false));
                Assert.Equal((int)id, setting.Id);
                Assert.Equal(id, setting.Definition.Id);
                Assert.False(setting.IsInherited);
                return setting.Value;
            };

            // These four, together with StartOfDayHour and Fahrenheit, are fixed answers.
            // UnitOfMeasureCMH2O and Leaks echo the clinic's UnitOfPressure and LeakDisplayed.
            Assert.Equal(EncoreLite.Infrastructure.Utilities.MinimumHoursDailyUsage, valueOf(EntitySettingDefinitionId.MinimumHoursDailyUsage));
            Assert.Equal(3, valueOf(EntitySettingDefinitionId.PressureFractionUnitsOfMeasure));
            Assert.Equal(false, valueOf(EntitySettingDefinitionId.DisplayMaskSeal));
            Assert.Equal("cmH2O", valueOf(EntitySettingDefinitionId.UnitOfMeasureCMH2O));
            Assert.Equal(true, valueOf(EntitySettingDefinitionId.Leaks));
            Assert.Equal(EncoreLite.Infrastructure.Utilities.StartOfDayHour, valueOf(EntitySettingDefinitionId.StartOfDayHour));
            Assert.Equal(UnitOfTemperature.Fahrenheit, valueOf(EntitySettingDefinitionId.UnitOfTemperature));

            // RedLeakThreshold comes from LSValue and DisplayHistogram from IncludeHistogram,
            // where the clinic's 1 reads as true. Once the patient's values are set to 30 and 0,
            // the expected results become 30 and false.
            Assert.Equal(24, valueOf(EntitySettingDefinitionId.RedLeakThreshold));
            Assert.Equal(true, valueOf(EntitySettingDefinitionId.DisplayHistogram));
            patient.Data.Demographics.LSValue = 30;
            patient.Data.Demographics.IncludeHistogram = 0;
            Assert.Equal(30, valueOf(EntitySettingDefinitionId.RedLeakThreshold));
            Assert.Equal(false, valueOf(EntitySettingDefinitionId.DisplayHistogram));

            // Id 99 is not a defined setting and is expected to be dropped without error, so only
            // Leaks comes back.
            var definitions = new[] { new SettingDefinition { Id = (EntitySettingDefinitionId)99 }, new SettingDefinition { Id = EntitySettingDefinitionId.Leaks } };
            Assert.Equal(new[] { (int)EntitySettingDefinitionId.Leaks }, access.GetEntitySettings(definitions, EntityHierarchyLevel.User, 0, false).Select(s => s.Id));
        }

        [Fact]
        public void AuthenticationTokenWritesOneRowPerService()
        {
            SecurityDataAccess access = new SecurityDataAccess();
            // A fresh token value lets the test pick out its own rows, because
            // AuthenticationTokens is a static table shared by everything in the process.
            string tokenValue = Guid.NewGuid().ToString();
            byte[] machine = { 1, 2, 3 };
            IssuedAuthenticationToken token = new IssuedAuthenticationToken { Value = tokenValue, Username = "user", DeltaExpire = 30, MachineID = machine };
            token.Services.Add(4);
            token.Services.Add(5);
            token.Services.Add(6);
            access.InsertAuthenticationToken(token);

            // One row per service ID is expected, 4, 5 and 6 in insertion order, each repeating
            // the user name, machine ID bytes and DeltaExpire.
            DataRow[] rows = SecurityDataAccess.AuthenticationTokens.Select().Where(row => (string)row["TokenValue"] == tokenValue).ToArray();
            Assert.Equal(new[] { 4, 5, 6 }, rows.Select(row => (int)row["Service"]));
            Assert.All(rows, row =>
            {
                Assert.Equal("user", row["UserName"]);
                Assert.Equal(machine, row["MachineID"]);
                Assert.Equal(30, row["DeltaExpire"]);
            });

            // A token with no services is expected to add no rows at all.
            int before = SecurityDataAccess.AuthenticationTokens.Rows.Count;
            access.InsertAuthenticationToken(new IssuedAuthenticationToken { Value = "none", Username = "user" });
            Assert.Equal(before, SecurityDataAccess.AuthenticationTokens.Rows.Count);
        }

        [Fact]
        public void FixedAnswersStayAsWritten()
        {
            // The feature list is a fixed answer for any company ID: 21 entries, starting with
            // AllowClinicalAssistant and ending with Reminders.
            IList<DALFeature> features = new FeatureSetDataAccess().GetCompanyFeatures(3);
            Assert.Equal(21, features.Count);
            Assert.Equal("AllowClinicalAssistant", features[0].Tag);
            Assert.Equal("Reminders", features[20].Tag);

            Obtedex.HL7.HL7Encore.DataContainers.HL7Settings hl7 = new HL7DataAccess().GetHL7Settings(3);
            // HL7 settings are expected to have every feature switched off, and LoadGridSettings
            // is expected to return true.
            Assert.False(hl7.HL7Enabled || hl7.PollForComplianceData || hl7.PollForPrescriptions);
            Assert.True(new SettingsDataAccess().LoadGridSettings());
        }
    }
}
