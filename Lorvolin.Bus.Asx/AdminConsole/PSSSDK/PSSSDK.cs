using System;
using System.Net.NetworkInformation;

namespace Lorvolin.Bus.AdminConsole.PSSSDK
{
    /// <summary>
    /// The connect mode.
    /// </summary>
    public enum ConnectMode
    {
        /// <summary>
        /// These values are explicit, so they must stay fixed if the numbers are stored or sent to
        /// devices.
        /// </summary>
        Static = 0,
        Dhcp = 1,
        Auto = 2,
        Advanced = 3
    }
    /// <summary>
    /// The result code.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Operation is succeed.
        /// </summary>
        Success = 0,
        /// <summary>
        /// Operation is aborted by busy status.
        /// </summary>
        Busy = 1,
        /// <summary>
        /// Operation is succeed but some error has occured.
        /// </summary>
        Warning = 2,
        /// <summary>
        /// Operation is failed.
        /// </summary>
        Failure = 3,
        /// <summary>
        /// Operation is succeed (same as Success).
        /// </summary>
        NoError = Success,
        /// <summary>
        /// A parameter (network interface) is not valid.
        /// </summary>
        ParamError = 4,
        /// <summary>
        /// Operation is succeed (same as Success).
        /// </summary>
        SUCCESS = Success,
        /// <summary>
        /// Operation is failed (same as Failure).
        /// </summary>
        FailedGeneral = Failure,
        /// <summary>
        /// Operation is canceled.
        /// </summary>
        ERROR_CANCELED = 5,
        /// <summary>
        /// The network could not be opened.
        /// </summary>
        ERROR_NET_OPEN_FAILED = 6
    }
    /// <summary>
    /// The Delegate for the DeviceDetectionCompleted event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">DeviceDetectionCompletedEventArgs class instance.</param>
    public delegate void DeviceDetectionCompletedEventHandler(object sender, DeviceDetectionCompletedEventArgs e);
    /// <summary>
    /// The Delegate for the DeviceDetectionProgressChanged event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">DeviceDetectionProgressChangedEventArgs class instance.</param>
    public delegate void DeviceDetectionProgressChangedEventHandler(object sender, DeviceDetectionProgressChangedEventArgs e);
    /// <summary>
    /// The mode of DNS setting.
    /// </summary>
    public enum DnsMode
    {
        /// <summary>
        /// Auto
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Off
        /// </summary>
        Off = 1,
        /// <summary>
        /// Manual
        /// </summary>
        Manual = 2
    }
    /// <summary>
    /// The order of IP Address Assigned in IP Address Auto Setting.
    /// </summary>
    public enum IPAddressAutoOrder
    {
        Ascending = 0,
        Descending = 1,
        Incrementing = Ascending
    }
    /// <summary>
    /// The status if IP Address change at the lease time.
    /// </summary>
    public enum IPAddressChangeStatus
    {
        Disable = 0,
        Enable = 1,
        /// <summary>
        /// The address is given automatically (same as Enable).
        /// </summary>
        IPAddressChangeStatus_AUTO = Enable
    }
    /// <summary>
    /// The Delegate for the IPAddressSetupCompleted event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">IPAddressSetupCompletedEventArgs class instance.</param>
    public delegate void IPAddressSetupCompletedEventHandler(object sender, IPAddressSetupCompletedEventArgs e);
    /// <summary>
    /// IP address setup kind.
    /// </summary>
    public enum IPAddressSetupKind
    {
        AssignAuto = 0,
        Setup = 1,
        /// <summary>
        /// The ping phase of the automatic assignment (same as AssignAuto).
        /// </summary>
        KIND_PING_SEND = AssignAuto,
        /// <summary>
        /// The phase that sends the addresses (same as Setup).
        /// </summary>
        KIND_SEND = Setup
    }
    /// <summary>
    /// The Delegate for the IPAddressSetupProgressChanged event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">IPAddressSetupProgressChangedEventArgs class instance.</param>
    public delegate void IPAddressSetupProgressChangedEventHandler(object sender, IPAddressSetupProgressChangedEventArgs e);
    /// <summary>
    /// The state if the user is authorized.
    /// </summary>
    public enum UserAuthState
    {
        /// <summary>
        /// Not supported User Authentication.
        /// </summary>
        UnSupported = 0,
        /// <summary>
        /// One or more Users are not registered.
        /// </summary>
        NoUserRegist = 1,
        /// <summary>
        /// One or more Users are registered.
        /// </summary>
        UserRegist = 2,
        /// <summary>
        /// The detector gives this state to every device it finds, because it reads no
        /// authentication state from the devices.
        /// </summary>
        NoEasyIp = 3,
        /// <summary>
        /// Users are registered and the device asks for Digest authentication.
        /// </summary>
        Digest = 4,
        /// <summary>
        /// Not supported User Authentication (same as UnSupported).
        /// </summary>
        NotOwned = UnSupported,
        /// <summary>
        /// One or more Users are not registered (same as NoUserRegist).
        /// </summary>
        Invalid = NoUserRegist,
        /// <summary>
        /// One or more Users are registered (same as UserRegist).
        /// </summary>
        Valid = UserRegist,
        /// <summary>
        /// The state was not read from the device (same as NoEasyIp).
        /// </summary>
        Unknown = NoEasyIp
    }
}
