/*
 * Supplies report data to the ReportsManagement layer by reading records from other data-access
 * classes and copying them into ActiveReports data containers. Some data-access objects are
 * resolved by name from DIContext, and the mask, humidifier and accessory prescription classes are
 * created directly. Equipment lookups fill the equipment fields first and then call
 * FillCreatedByName, which goes through GetPersonName to the user profile, so the prescriber's
 * name is added last. Patient details and the low saturation threshold come from the current
 * patient held by PatientList and from Settings.
 */
using System;
using System.Collections.Generic;

using Zentevik.Obtedex.TherapyDataContainers.Base;

using Encore.ReportsManagement;
using Encore.ReportsManagement.SqlDA;

using EncoreLite.DataContainers;
using Encore.DataContainers;

using ARDCs = Zentevik.Obtedex.ActiveReports.DataContainers;

using Encore.Utilities;
using Encore.Utilities.DataContainers;
using Encore.DataContainers.Prescription;

using Encore.DAL.Interface;
using EncoreLite.DAL.CORE.Prescription;

using Encore.DI;

namespace EncoreLite.DAL.CORE
{
    /// <summary>
    /// The ReportsManagementDA class
    /// 
    /// This class is the interface between the ReportsManagement DLL and the Database
    /// </summary>
    public class ReportsManagementDA : IReportsManagementDA
    {
        #region IReportsManagementDA Members
        /// <summary>
        /// Copies only the interaction time and the raw performance codes from the stored
        /// performance check into the report container.
        /// </summary>
        public ARDCs.PerformanceCheckData GetDevicePerformanceCheckByInteractionID(int interactionId)
        {
            // Resolved by name through DIContext; the cast throws InvalidCastException if the
            // registered object does not implement ITherapyDeviceDataAccess.
            ITherapyDeviceDataAccess da = (ITherapyDeviceDataAccess)DIContext.GetObject("TherapyDeviceDataAccess");

            Encore.DataContainers.DevicePerformanceCheckInteractionData pci = da.GetDevicePerformanceCheckByInteractionID(interactionId);

            ARDCs.PerformanceCheckData pc = new ARDCs.PerformanceCheckData
            {
                InteractionTime = pci.InteractionTime,
                RawPerformanceCodes = pci.PerformanceCodes
            };
            return pc;
        }

        /// <summary>
        /// Loads the prescription for the interaction from the data-access class that matches
        /// eType, maps it onto a report EquipmentInteraction of the same kind, and then adds the
        /// prescriber's name.
        /// </summary>
        public ARDCs.EquipmentInteraction GetEquipmentByInteraction(int patientId, int interactionId, EquipmentType eType)
        {
            ARDCs.EquipmentInteraction ei = null;
            // Every branch that does not throw assigns this, which meets the definite-assignment
            // rule before FillCreatedByName uses it.
            int prescribedByPersonID;
            switch (eType)
            {
                case EquipmentType.Mask:
                    MaskPrescriptionDataAccess prescriptionDA = new MaskPrescriptionDataAccess();
                    MaskPrescriptionData mp = prescriptionDA.LoadByInteractionID(interactionId);
                    prescribedByPersonID = mp.PrescribedByPersonID;

                    ei = new ARDCs.EquipmentInteraction(ARDCs.EquipmentType.Mask);
                    ei.Comments = mp.Comments;
                    ei.ExpirationDate = mp.ExpirationDate;
                    ei.InteractionTime = mp.InteractionTime;
                    // Serial number and description are read through the prescription's Equipment
                    // object, not from the prescription itself.
                    ei.SerialNumber = mp.Equipment.SerialNumber;
                    ei.Description = mp.Equipment.Description;
                    break;
                case EquipmentType.Humidifier:
                    HumidifierPrescriptionDataAccess heDA = new HumidifierPrescriptionDataAccess();
                    HumidifierPrescriptionData hep = heDA.LoadByInteractionID(interactionId);
                    prescribedByPersonID = hep.PrescribedByPersonID;

                    ei = new ARDCs.EquipmentInteraction(ARDCs.EquipmentType.Humidifier);
                    ei.Comments = hep.Comments;
                    ei.ExpirationDate = hep.ExpirationDate;
                    ei.InteractionTime = hep.InteractionTime;
                    ei.SerialNumber = hep.Equipment.SerialNumber;
                    ei.Description = hep.Equipment.Description;
                    break;
                case EquipmentType.Accessory:
                    AccessoryPrescriptionDataAccess accessoryDA = new AccessoryPrescriptionDataAccess();
                    AccessoryPrescriptionData ap = accessoryDA.LoadByInteractionID(interactionId);
                    prescribedByPersonID = ap.PrescribedByPersonID;

                    ei = new ARDCs.EquipmentInteraction(ARDCs.EquipmentType.Accessory);
                    ei.Comments = ap.Comments;
                    ei.ExpirationDate = ap.ExpirationDate;
                    ei.InteractionTime = ap.InteractionTime;
                    ei.SerialNumber = ap.Equipment.SerialNumber;
                    ei.Description = ap.Equipment.Description;
                    break;
                // Only Mask, Humidifier and Accessory are mapped; Pap, PatientKey and any other
                // value throw NotImplementedException.
                case EquipmentType.Pap:
                    throw new NotImplementedException();
                case EquipmentType.PatientKey:
                    throw new NotImplementedException();
                default:
                    throw new NotImplementedException();
            }

            if (ei != null)
            {
                FillCreatedByName(ei, prescribedByPersonID);
                return ei;
            }
            else
            {
                throw new NotImplementedException();
            }

        }

        /// <summary>
        /// Gets the name through GetPersonName and copies the first name, last name and title onto
        /// the interaction. Any exception from that lookup, such as a profile with no person,
        /// reaches the caller before any field is set.
        /// </summary>
        public void FillCreatedByName(ARDCs.InteractionData interaction, int createdByPersonId)
        {
            PersonNameDC name = this.GetPersonName(createdByPersonId);
            interaction.CreatedByFirstName = name.FirstName;
            interaction.CreatedByLastName = name.LastName;
            interaction.CreatedByTitle = name.Title;
        }

        /// <summary>
        /// Uses the patient's own demographic LSValue when it is set and otherwise falls back to
        /// the global setting.
        /// </summary>
        public int GetLowSaturationThreshold(int patientId)
        {
            Patient p = PatientList.Factory().CurrentPatient;
            Settings s = Settings.Factory();

            // Only a positive patient value is used: a patient value of 88 is returned as it is,
            // while 0 or a negative value returns Settings.Data.LSValue.
            return p.Data.Demographics.LSValue > 0 ? p.Data.Demographics.LSValue : s.Data.LSValue;
        }

        /// <summary>
        /// Returns 0 for every patient.
        /// </summary>
        public int GetMaskReplacementMonths(int patientId)
        {
            return 0;
        }

        /// <summary>
        /// Converts the current patient from PatientList into the ActiveReports patient container.
        /// </summary>
        public ARDCs.Patient GetPatientData(int patientId)
        {
            Patient p = PatientList.Factory().CurrentPatient;
            // When no patient is current, an ArgumentNullException is thrown instead of
            // converting.
            if (p == null)
            {
                throw new ArgumentNullException("patient", "The CurrentPatient property of the PatientList object cannot be empty");
            }

            return p.ConvertToActiveReportsPatient();
        }

        /// <summary>
        /// Fetches the user profile through the UserDataAccess object from DIContext and returns
        /// only the first and last name; Title stays unset.
        /// </summary>
        public PersonNameDC GetPersonName(int personId)
        {
            IUserDataAccess da = (IUserDataAccess)DIContext.GetObject("UserDataAccess");
            Encore.DataContainers.People.UserPersonProfile profile = da.GetProfile(personId);

            // A profile that has no WhoAmI person counts as missing and raises
            // ArgumentNullException.
            if (profile.WhoAmI == null)
            {
                throw new ArgumentNullException("Person", "Person cannot be empty or null");
            }

            PersonNameDC dc = new PersonNameDC
            {
                FirstName = profile.WhoAmI.FirstName,
                LastName = profile.WhoAmI.LastName
            };
            return dc;


        }

        #endregion
    }
}
