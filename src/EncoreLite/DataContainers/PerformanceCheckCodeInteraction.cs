/*
 * Holds a device-code interaction of a patient. The interaction is typed as a device code and
 * builds a PerformanceCheckCodeSummary as its summary. Its data keeps the five reported codes in
 * fixed numbered slots rather than in a list, each slot with a code number, sequence, raw text and
 * a second text. Code that fills or reads the codes has to handle each slot by name.
 */
using System;
using Encore.DataContainers;

namespace EncoreLite.DataContainers
{
    /// <summary>
    /// The five performance codes that a device reported.
    /// </summary>
    public class PerformanceCheckCodeInteraction : Interaction<PerformanceCheckCodeData>
    {
        public PerformanceCheckCodeInteraction(Guid patientGuid, Guid interactionGuid)
            : base(patientGuid, interactionGuid, InteractionTypes.DeviceCode)
        {
        }

        /// <summary>
        /// Replaces the summary factory, so the summary of this interaction is a
        /// PerformanceCheckCodeSummary.
        /// </summary>
        protected override InteractionSummary CreateSummary()
        {
            return new PerformanceCheckCodeSummary();
        }
    }

    /// <summary>
    /// Five slots, each holding the code number, sequence, raw and obfuscated text of one code.
    /// </summary>
    public class PerformanceCheckCodeData : InteractionBaseDT
    {
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// This is slot 0; slots 1 to 4 repeat the same four fields, so any change to one slot's
        /// shape must be made to all five.
        /// </summary>
        public int CodeNumber0 { get; set; }
        public int Sequence0 { get; set; }
        public string RawCode0 { get; set; }
        public string Obfuscated0 { get; set; }

        public int CodeNumber1 { get; set; }
        public int Sequence1 { get; set; }
        public string RawCode1 { get; set; }
        public string Obfuscated1 { get; set; }

        public int CodeNumber2 { get; set; }
        public int Sequence2 { get; set; }
        public string RawCode2 { get; set; }
        public string Obfuscated2 { get; set; }

        public int CodeNumber3 { get; set; }
        public int Sequence3 { get; set; }
        public string RawCode3 { get; set; }
        public string Obfuscated3 { get; set; }

        public int CodeNumber4 { get; set; }
        public int Sequence4 { get; set; }
        public string RawCode4 { get; set; }
        public string Obfuscated4 { get; set; }
    }
}
