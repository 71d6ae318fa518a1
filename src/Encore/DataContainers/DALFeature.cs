namespace Encore.DataContainers
{
    /// <summary>
    /// One feature switched on for a company, named by its tag.
    /// </summary>
    public class DALFeature
    {
        public string Tag { get; set; }
    }

    /// <summary>
    /// A named set of features.
    /// </summary>
    public class DALFeatureSet
    {
        public bool IsLPPR { get; set; }

        public string Name { get; set; }
    }
}
