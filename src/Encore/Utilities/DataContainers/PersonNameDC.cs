namespace Encore.Utilities.DataContainers
{
    /// <summary>
    /// The name of a person as reports print it.
    /// </summary>
    public class PersonNameDC
    {
        public string Title { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
