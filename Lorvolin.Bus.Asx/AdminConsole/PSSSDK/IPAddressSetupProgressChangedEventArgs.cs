using System.ComponentModel;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// The argument type of the IPAddressSetupProgressChangedEventHandler event.
    /// </summary>
    public class IPAddressSetupProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Creates an instance of the IPAddressSetupProgressChangedEventArgs class.
        /// </summary>
        /// <param name="progressPercentage">The value indicating of the asynchronous operation progress.</param>
        /// <param name="userState">The unique value indicating the asynchronous task.</param>
        public IPAddressSetupProgressChangedEventArgs(int progressPercentage, object userState) : base(progressPercentage, userState)
        {
        }
        /// <summary>
        /// Gets or sets the kind of the setup.
        /// </summary>
        public IPAddressSetupKind Kind { get; set; }
        /// <summary>
        /// Gets or sets the counts (setup: answered devices; auto: pings sent, addresses assigned).
        /// </summary>
        public int[] Count { get; set; }
    }
}
