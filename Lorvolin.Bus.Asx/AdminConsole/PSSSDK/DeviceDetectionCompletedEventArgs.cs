using System;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// The argument type of the DeviceDetectionCompletedEventHandler event.
    /// </summary>
    public class DeviceDetectionCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets whether the detecting operation was cancelled.
        /// </summary>
        /// <value>true if the detecting operation was cancelled, otherwise false.</value>
        public bool Cancelled { get; set; }
        /// <summary>
        /// Gets or sets the result of the detecting operation.
        /// </summary>
        public ErrorCode Result { get; set; }
        /// <summary>
        /// Gets or sets the extended result code.
        /// </summary>
        public int ResultCodeExtended { get; set; }
        /// <summary>
        /// Gets or sets the result list of the device information.
        /// </summary>
        public DeviceData[] Devices { get; set; }

        /// <summary>
        /// Creates an instance of the DeviceDetectionCompletedEventArgs.
        /// </summary>
        public DeviceDetectionCompletedEventArgs()
        {
            // These defaults describe a finished, uncancelled and successful detection with no
            // device list, so a handler must treat a null Devices as "not filled in".
            Cancelled = false;
            Result = ErrorCode.Success;
            ResultCodeExtended = 0;
            // Devices stays null here, but the detector always sets it to an array, empty when no
            // device answered the ping.
            Devices = null;
        }
    }
}
