using System.ComponentModel;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// The argument type of the DeviceDetectionProgressChangedEventHandler event.
    /// </summary>
    public class DeviceDetectionProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Creates an instance of the DeviceDetectionProgressChangedEventArgs class.
        /// </summary>
        /// <param name="progressPercentage">The value indicating of the asynchronous operation progress.</param>
        /// <param name="userState">The unique value indicating the asynchronous task.</param>
        public DeviceDetectionProgressChangedEventArgs(int progressPercentage, object userState) : base(progressPercentage, userState)
        {
        }
    }
}
