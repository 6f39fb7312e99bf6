using System;
using System.Net;
using System.Net.NetworkInformation;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// The information of a detected device (and the values to set to it).
    /// </summary>
    public class DeviceData
    {
        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        public string ModelName { get; set; }
        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        public IPAddress IPAddress { get; set; }
        /// <summary>
        /// Gets or sets the IP address of the PC port (recorder).
        /// </summary>
        public IPAddress IPAddressPCPort { get; set; }
        /// <summary>
        /// Gets or sets the subnet mask.
        /// </summary>
        public IPAddress SubnetMask { get; set; }
        /// <summary>
        /// Gets or sets the subnet mask of the PC port (recorder).
        /// </summary>
        public IPAddress SubnetMaskPCPort { get; set; }
        /// <summary>
        /// Gets or sets the default gateway.
        /// </summary>
        public IPAddress Gateway { get; set; }
        /// <summary>
        /// Gets or sets the MAC address.
        /// </summary>
        public PhysicalAddress MACAddress { get; set; }
        /// <summary>
        /// Gets or sets the HTTP port number.
        /// </summary>
        public int HTTPPort { get; set; }
        /// <summary>
        /// Gets or sets the HTTPS state (0: off).
        /// </summary>
        public int HttpsState { get; set; }
        /// <summary>
        /// Gets or sets the user authentication state.
        /// </summary>
        public UserAuthState UserAuthState { get; set; }
        /// <summary>
        /// Gets or sets the camera title.
        /// </summary>
        public string CameraName { get; set; }
        /// <summary>
        /// Gets or sets the connect mode.
        /// </summary>
        public ConnectMode ConnectMode { get; set; }
        /// <summary>
        /// Gets or sets the DNS mode.
        /// </summary>
        public DnsMode DnsMode { get; set; }
        /// <summary>
        /// Gets or sets whether the IP address can be changed.
        /// </summary>
        public IPAddressChangeStatus IPAddressChangeStatus { get; set; }
        /// <summary>
        /// Gets or sets the result of the operation for this device (0: success).
        /// </summary>
        public int Result { get; set; }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>The copy.</returns>
        public DeviceData Clone()
        {
            return (DeviceData)this.MemberwiseClone();
        }
    }
}
