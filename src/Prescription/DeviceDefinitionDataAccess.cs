/*
 * Reads device, encoding, translation, schema and serial-number-validation definitions as text
 * from files under folders given by Utilities settings. Each lookup checks its arguments, builds a
 * file name from them, reads the whole file with File.ReadAllText and returns the text. Read
 * failures are rethrown as DataAccessException, with the lookup key in the message and the
 * original exception as the inner one. DeviceRxDataAccess.DoesDeviceExist calls
 * GetDeviceDefinition and treats both an exception and empty text as meaning the device does not
 * exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EncoreLite.Infrastructure;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;

namespace EncoreLite.DAL.CORE.Prescription
{
    /// <summary>
    /// The class has no fields, so instances carry no state and a new one can be made for each
    /// call, as DoesDeviceExist does.
    /// </summary>
    public class DeviceDefinitionDataAccess : Encore.DAL.Interface.IDeviceDefinitionDataAccess
    {
        public DeviceDefinitionDataAccess()
        {
        }

        public string GetDeviceDefinition(string deviceKey)
        {
            // Null and empty keys both throw ArgumentNullException, before any path is built or
            // file is touched.
            if (string.IsNullOrEmpty(deviceKey))
            {
                throw new ArgumentNullException("deviceKey", "Argument 'deviceKey' cannot be an empty string.");
            }

            string retVal = string.Empty;

            // The key becomes the file name, so key "X100" reads X100.bin inside
            // Utilities.DeviceDefinitionPath. Path.Combine supplies the separator. It runs outside
            // the try, so any exception it raises reaches the caller unwrapped; in the other
            // lookups the path is built inside the try and is wrapped.
            string filename = Path.Combine(Utilities.DeviceDefinitionPath,
                string.Format("{0}.bin", deviceKey));

            try
            {
                retVal = File.ReadAllText(filename);
            }
            catch (Exception e)
            {
                // A missing or unreadable file, including FileNotFoundException, surfaces as
                // DataAccessException. DoesDeviceExist relies on catching this to return false.
                throw new Encore.Exception.DataAccessException(string.Format("Error getting device definition file for device {0}.",
                    deviceKey), e);
            }

            return retVal;
        }

        public string GetEncodingDefinition(string transportType, string majorVersion, string minorVersion)
        {
            // The three parts are checked in this order, so the first null or empty one names the
            // exception.
            if (string.IsNullOrEmpty(transportType))
            {
                throw new ArgumentNullException("transportType", "Argument 'transportType' cannot be an empty string.");
            }

            if (string.IsNullOrEmpty(majorVersion))
            {
                throw new ArgumentNullException("majorVersion", "Argument 'majorVersion' cannot be an empty string.");
            }

            if (string.IsNullOrEmpty(minorVersion))
            {
                throw new ArgumentNullException("minorVersion", "Argument 'minorVersion' cannot be an empty string.");
            }

            string retVal = string.Empty;

            try
            {
                // The parts are joined with no separator. Transport "T" with versions "1" and "2"
                // reads T12.bin. "T", "1", "12" and "T", "11", "2" both give T112.bin and so read
                // the same file.
                string filename = Path.Combine(Utilities.EncodingDefinition,
                    string.Format("{0}{1}{2}.bin", transportType, majorVersion, minorVersion));

                retVal = File.ReadAllText(filename);
            }
            catch (Exception e)
            {
                throw new Encore.Exception.DataAccessException(string.Format("Error getting the encoding definition for: {0}, {1}, {2}", transportType, majorVersion, minorVersion),
                    e);
            }

            return retVal;
        }

        public string GetTranslation()
        {
            string retVal = string.Empty;

            try
            {
                // Takes no key: there is a single translations file at this fixed name.
                string filename = Path.Combine(Utilities.DeviceTranslationPath,
                    "Translations.bin");

                retVal = File.ReadAllText(filename);
            }
            catch (Exception e)
            {
                throw new Encore.Exception.DataAccessException("Error getting translations.", e);
            }

            return retVal;
        }

        public string GetSchema(string schemaKey)
        {
            if (string.IsNullOrEmpty(schemaKey))
            {
                throw new ArgumentNullException("schemaKey", "Argument 'schemaKey' cannot be an empty string.");
            }

            string retVal = string.Empty;

            try
            {
                string filename = string.Empty;

                // The switch compares strings ordinally, so only these four exact, case-sensitive
                // keys select a file.
                switch (schemaKey)
                {
                    case "SerialNumberValidator":
                        filename =  Path.Combine(Utilities.SerialNumberValidationDefinitionPath,
                            "SerialNumberValidationXsd.bin");
                        break;

                    case "Translation":
                        filename =  Path.Combine(Utilities.DeviceTranslationPath,
                            "TranslationXsd.bin");
                        break;

                    case "Prescription":
                        // The prescription schema sits in the same folder as the per-device
                        // definition files that GetDeviceDefinition reads.
                        filename =  Path.Combine(Utilities.DeviceDefinitionPath,
                            "TherapyDeviceXsd.bin");
                        break;

                    case "Encoding":
                        filename =  Path.Combine(Utilities.EncodingDefinition,
                            "EncodingDefinitionsXsd.bin");
                        break;

                    default:
                        // This is thrown inside the try, so callers receive it as the inner
                        // exception of the DataAccessException below, not directly.
                        throw new Encore.Exception.EncoreNetException("Unknown schemaKey");
                }

                retVal = File.ReadAllText(filename);
            }
            catch (Exception e)
            {
                throw new Encore.Exception.DataAccessException("Error getting schema for key: " + schemaKey, e);
            }

            return retVal;
        }

        public string GetSerialNumberValidationDefinition(string serialNumberType)
        {
            if (string.IsNullOrEmpty(serialNumberType))
            {
                throw new ArgumentNullException("serialNumberType", "Argument 'serialNumberType' cannot be an empty string.");
            }

            string retVal = string.Empty;

            try
            {
                string filename = Path.Combine(Utilities.SerialNumberValidationDefinitionPath,
                    string.Format("{0}.bin", serialNumberType));

                // A missing file returns the empty string instead of throwing. Here an absent
                // definition is a normal result, unlike the other lookups, which fail on it.
                if (File.Exists(filename))
                {
                    retVal = File.ReadAllText(filename);
                }
            }
            catch (Exception e)
            {
                // Only failures while reading an existing file reach this wrap, since File.Exists
                // itself does not throw.
                throw new Encore.Exception.DataAccessException(string.Format("Error getting serial number validation definition for serial number type {0}", serialNumberType),
                    e);
            }

            return retVal;
        }

        public IList<ImportedDevice> GetImportedDevices(string username, int? companyID)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public int InsertSerialNumberValidationDefinition(string serialNumberType, string serialNumberValidatorDefinition)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public int InsertDevice(string username, int? companyID, string description, int? sortOrder, string deviceCode,
           string deviceDefinition, DeviceCategory deviceCategory, bool dualPrescriptionSupported)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public int InsertImportedDevice(string username, int? companyID, int deviceID, string deviceCode, byte[] deviceFile)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public void InsertDeviceSupport(int deviceID, string deviceSupportType)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public void InsertDeviceModel(int deviceID, string unitModel, string username)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public void InsertDeviceMode(string deviceCode, string unitMode, string modeAttribute, string username)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public void UpdatePrescriptionTranslation(string encryptedTranslationsXmlString, string username)
        {
            throw new NotImplementedException("This method is not supported in this product.");
        }

        public IList<string> GetCurrentSupportedGroups()
        {
            IList<string> retVal = new List<string>();
            return retVal;
        }
    }
}
