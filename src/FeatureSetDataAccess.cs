/*
 * Serves a fixed feature configuration that is the same for every company id. The constructor
 * fills a private list of feature tag strings once. GetCompanyFeatures wraps each of those tags in
 * a new DALFeature. GetCompanyFeatureSet returns one named set with IsLPPR false, and
 * CompanyIsLPPR agrees by always returning false. No member here changes the tag list after
 * construction, so every call sees the same tags in the same order.
 */
using System.Collections.Generic;
using Encore.DAL.Interface;
using Encore.DataContainers;

namespace EncoreLite.DAL.CORE
{
    public class FeatureSetDataAccess : IFeatureSetDataAccess
    {
        /// <summary>
        /// Filled only in the constructor. The readonly keyword fixes the reference, not the
        /// contents, but no member adds or removes tags later.
        /// </summary>
        private readonly List<string> features;

        public FeatureSetDataAccess()
        {
            features = new List<string>();
            features.Add("AllowClinicalAssistant");
            features.Add("MyDay");
            features.Add("PatientTherapyData");
            features.Add("Notes");
            features.Add("Questionnaires");
            features.Add("Contacts");
            features.Add("TherapyEventSummary");
            features.Add("DetailsReport");
            features.Add("RxRemovableMediaDelivery");
            features.Add("GeneratedReports");
            features.Add("CMSCompliance");
            features.Add("VIC90");
            features.Add("RxDelivery");
            features.Add("DisplayTherapyStatsOnTherapyData");
            features.Add("PouSpo2");
            features.Add("PouWaveForm");
            features.Add("Notifications");
            features.Add("PatientInteractionHistory");
            features.Add("PatientSettings");
            features.Add("CalculationRules");
            features.Add("Reminders");
        }

        public bool CompanyIsLPPR(int companyId)
        {
            return false;
        }

        public void DisableCompanyFeature(int companyId, string featureTag)
        {
            throw new System.NotImplementedException();
        }

        public void EnableCompanyFeature(int companyId, string featureTag)
        {
            throw new System.NotImplementedException();
        }

        public DALFeatureSet GetCompanyFeatureSet(int companyId)
        {
            // A new object is built on each call, with the name and the false LPPR flag fixed for
            // any companyId. It matches CompanyIsLPPR above.
            return new DALFeatureSet {IsLPPR = false, Name = "Default_EA_NA"};
        }

        public IList<DALFeature> GetCompanyFeatures(int companyId)
        {
            // A new list and new DALFeature objects are made on every call, so a caller that edits
            // the result does not change the shared tag list or what later calls return.
            IList<DALFeature> companyFeatures = new List<DALFeature>();
            DALFeature feature;
            foreach (string t in features)
            {
                feature = new DALFeature();
                // Tag is the only property set on each feature, and the order follows the
                // constructor's Add calls.
                feature.Tag = t;
                companyFeatures.Add( feature);
            }
            return companyFeatures;
        }

        public IList<DALFeatureSet> GetFeatureSets()
        {
            throw new System.NotImplementedException();
        }

        public void SetCompanyFeatureSet(int companyId, int featureSetId)
        {
            throw new System.NotImplementedException();
        }
    }
}
