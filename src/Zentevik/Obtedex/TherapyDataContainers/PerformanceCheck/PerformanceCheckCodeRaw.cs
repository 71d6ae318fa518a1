namespace Zentevik.Obtedex.TherapyDataContainers.PerformanceCheck
{
    /// <summary>
    /// One performance code as the device reported it.
    /// </summary>
    public class PerformanceCheckCodeRaw
    {
        /// <summary>
        /// All four values are fixed here, because the setters are private and nothing else in the
        /// class assigns them.
        /// </summary>
        public PerformanceCheckCodeRaw(int codeNumber, int sequence, string rawCode, string obfuscatedCode)
        {
            CodeNumber = codeNumber;
            Sequence = sequence;
            RawCode = rawCode;
            ObfuscatedCode = obfuscatedCode;
        }

        public int CodeNumber { get; private set; }

        public int Sequence { get; private set; }

        public string RawCode { get; private set; }

        public string ObfuscatedCode { get; private set; }
    }
}
