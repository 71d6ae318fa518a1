namespace Encore.DataContainers.People
{
    /// <summary>
    /// A patient, around the person it is.
    /// </summary>
    public class Patient
    {
        public Patient(Person person)
        {
            AssociatedPerson = person;
        }

        public Person AssociatedPerson { get; private set; }
    }

    /// <summary>
    /// A physician, around the person it is.
    /// </summary>
    public class Physician
    {
        public Physician(Person person)
        {
            AssociatedPerson = person;
        }

        public Person AssociatedPerson { get; private set; }
    }

    /// <summary>
    /// The names of a patient.
    /// </summary>
    public class PatientDemographics
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
