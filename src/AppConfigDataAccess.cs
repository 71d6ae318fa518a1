/*
 * Builds per-user entity settings from in-memory application state rather than a database query.
 * For each requested definition, a switch picks a value from a fixed constant, the static
 * Utilities values, the global Settings singleton or the current patient's demographics. Every
 * resolved value is wrapped as a setting at the User hierarchy level. Requests that the switch
 * does not handle are left out, so the result can hold fewer settings than were asked for.
 */
namespace EncoreLite.DAL.CORE
{
    using Encore.DataContainers;
    using Encore.DataContainers.BusinessUnits;
    using Encore.DataContainers.Entity;
    using Encore.DataContainers.Entity.EntitySettingDefinition;
    using Encore.DataContainers.Insurance;
    using Encore.DataContainers.People;
    using Encore.DataContainers.UserFields;
    using Encore.DAL.Interface;
    using EncoreLite.DataContainers;
    using EncoreLite.Infrastructure;
    using System;
    using System.Collections.Generic;

    public partial class AppConfigDataAccess : IAppConfigDataAccess
    {
        /// <summary>
        /// Returns one setting per recognised definition, in input order, and an empty collection
        /// when the input is empty. Duplicate definitions produce duplicate settings, because
        /// nothing checks for them.
        /// </summary>
        public EntitySettings GetEntitySettings(IEnumerable<SettingDefinition> settingDefinitionsToGet, EntityHierarchyLevel levelToGetSettingsUpTo, int entityIDToGetSettingsFor, bool getAntecedentValues)
        {
            // The null check has to come before the foreach, because enumerating a null sequence
            // would throw a less helpful NullReferenceException.
            if (settingDefinitionsToGet == null)
            {
                throw new ArgumentNullException("settingDefinitionsToGet");
            }

            var settings = new EntitySettings();

            foreach (var definition in settingDefinitionsToGet)
            {
                // A -1 sentinel stays unchanged when no case matches, and the check after the
                // switch uses it to skip unsupported definitions.
                int id = -1;
                object value = null;
                switch (definition.Id)
                {
                    case EntitySettingDefinitionId.MinimumHoursDailyUsage:
                        {
                            id = (int)EntitySettingDefinitionId.MinimumHoursDailyUsage;
                            value = Utilities.MinimumHoursDailyUsage;
                        }
                        break;

                    case EntitySettingDefinitionId.PressureFractionUnitsOfMeasure:
                        {
                            id = (int)EntitySettingDefinitionId.PressureFractionUnitsOfMeasure;
                            value = 3;
                        }
                        break;

                    case EntitySettingDefinitionId.OpenValveDurationDefaultValue:
                        {
                            id = (int)EntitySettingDefinitionId.OpenValveDurationDefaultValue;
                            value = false;
                        }
                        break;

                    case EntitySettingDefinitionId.PauseRecordingDurationDefaultValue:
                        {
                            id = (int)EntitySettingDefinitionId.PauseRecordingDurationDefaultValue;
                            value = false;
                        }
                        break;

                    case EntitySettingDefinitionId.MaskStateDefaultValue:
                        {
                            id = (int)EntitySettingDefinitionId.MaskStateDefaultValue;
                            value = false;
                        }
                        break;

                    case EntitySettingDefinitionId.DisplayMaskSeal:
                        {
                            id = (int)EntitySettingDefinitionId.DisplayMaskSeal;
                            value = false;
                        }
                        break;

                    case EntitySettingDefinitionId.UnitOfMeasureCMH2O:
                        {
                            id = (int)EntitySettingDefinitionId.UnitOfMeasureCMH2O;
                            // The pressure unit is read from the global Settings singleton on
                            // every call, so a change to that setting shows up in the next result.
                            value = Settings.Factory().Data.UnitOfPressure;
                        }
                        break;

                    case EntitySettingDefinitionId.DisplayCmH2848HBreathTrendGraphOnStartNewFile:
                        {
                            id = (int)EntitySettingDefinitionId.DisplayCmH2848HBreathTrendGraphOnStartNewFile;
                            value = false;
                        }
                        break;

                    case EntitySettingDefinitionId.Leaks:
                        {
                            id = (int)EntitySettingDefinitionId.Leaks;
                            value = Settings.Factory().Data.LeakDisplayed;
                        }
                        break;

                    case EntitySettingDefinitionId.RedLeakThreshold:
                        {
                            id = (int)EntitySettingDefinitionId.RedLeakThreshold;
                            // This dereferences the current patient, so a patient is expected to
                            // be selected. A positive patient value wins, and zero or a negative
                            // value falls back to the global one. For example, patient 0 with a
                            // global value of 40 yields 40, while patient 25 yields 25 whatever
                            // the global value is.
                            value = PatientList.Factory().CurrentPatient.Data.Demographics.LSValue > 0
                                ? PatientList.Factory().CurrentPatient.Data.Demographics.LSValue
                                : Settings.Factory().Data.LSValue;
                        }
                        break;

                    case EntitySettingDefinitionId.StartOfDayHour:
                        {
                            id = (int)EntitySettingDefinitionId.StartOfDayHour;
                            value = Utilities.StartOfDayHour;
                        }
                        break;

                    case EntitySettingDefinitionId.DisplayHistogram:
                        {
                            id = (int)EntitySettingDefinitionId.DisplayHistogram;
                            // A patient value of zero or more decides the result: a positive value
                            // gives true and 0 gives false. Only a negative patient value defers
                            // to the global setting, which gives true when it is positive. For
                            // example, patient -1 with global 1 gives true, and patient 0 with
                            // global 1 gives false.
                            value = PatientList.Factory().CurrentPatient.Data.Demographics.IncludeHistogram >= 0
                                ? PatientList.Factory().CurrentPatient.Data.Demographics.IncludeHistogram > 0
                                : Settings.Factory().Data.IncludeHistogram > 0;
                        }
                        break;

                    case EntitySettingDefinitionId.UnitOfTemperature:
                        {
                            id = (int)EntitySettingDefinitionId.UnitOfTemperature;
                            // The temperature unit is fixed to Fahrenheit and does not depend on
                            // the settings or on the patient.
                            value = UnitOfTemperature.Fahrenheit;
                        }
                        break;
                }

                // Only ids that a case assigned get past this check, because the definition ids
                // cast here are non-negative enum values.
                if (id >= 0)
                {
                    // Each setting has its first flag set to false and is tagged at the User
                    // level. Its definition is fetched again from the shared
                    // EntitySettingDefinitions table by numeric id, instead of reusing the
                    // definition object the caller passed in.
                    settings.Add(new EntitySetting(
                        false,
                        value,
                        id,
                        Encore.DataContainers.Entity.EntitySettingDefinitions.GetDefinitionById(id),
                        EntityHierarchyLevel.User));
                }
            }

            return settings;
        }

        public bool ExternalIDExists(string externalID, int listTypeID, string userName)
        {
            return false;
        }

        public bool ExternalIDExists(string externalID, int listTypeID, int companyID)
        {
            return false;
        }

        public Guid GetListTypeGUIDByExternalID(int companyID, int listTypeID, string externalID, out int recordID)
        {
            recordID = 0;
            return Guid.Empty;
        }
    }
}
