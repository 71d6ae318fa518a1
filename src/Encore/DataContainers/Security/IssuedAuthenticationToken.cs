using System.Collections.Generic;

namespace Encore.DataContainers.Security
{
    /// <summary>
    /// An authentication token issued to a user on a machine for one or more services.
    /// </summary>
    public class IssuedAuthenticationToken
    {
        public IssuedAuthenticationToken()
        {
            Services = new List<int>();
        }

        public string Value { get; set; }

        public string Username { get; set; }

        public int DeltaExpire { get; set; }

        public byte[] MachineID { get; set; }

        public IList<int> Services { get; private set; }
    }
}
