using System;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// The argument type of the IPAddressSetupCompletedEventHandler event.
    /// </summary>
    public class IPAddressSetupCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets whether the operation was cancelled.
        /// </summary>
        public bool Cancelled { get; set; }
        /// <summary>
        /// Gets or sets the result of the operation.
        /// </summary>
        public ErrorCode Result { get; set; }
        /// <summary>
        /// Gets or sets the extended result code.
        /// </summary>
        public int ResultCodeExtended { get; set; }
        /// <summary>
        /// Gets or sets the devices with their results.
        /// </summary>
        public DeviceData[] Devices { get; set; }
        /// <summary>
        /// Gets or sets the kind of the setup.
        /// </summary>
        public IPAddressSetupKind Kind { get; set; }
    }
}
