using System.Net;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// The parameters of the IP Address Auto Setting.
    /// </summary>
    public class IPAddressAutoParameters
    {
        /// <summary>
        /// Gets or sets the IP address the assignment starts from.
        /// </summary>
        public IPAddress StartIPAddress { get; set; }
        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        public IPAddress SubnetMask { get; set; }
        /// <summary>
        /// Gets or sets the default gateway.
        /// </summary>
        public IPAddress Gateway { get; set; }
        /// <summary>
        /// Gets or sets the HTTP port number.
        /// </summary>
        public int HTTPPort { get; set; }
        /// <summary>
        /// Gets or sets the order of the assigned addresses.
        /// </summary>
        public IPAddressAutoOrder Order { get; set; }
        /// <summary>
        /// Gets or sets the number of addresses to ping at most (0: no limit).
        /// </summary>
        public int PingTargetCount { get; set; }
    }
}
