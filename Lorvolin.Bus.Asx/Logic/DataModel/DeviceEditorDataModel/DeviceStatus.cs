/*
 * Names device states and error outcomes in one Serializable enum, numbered from 0 in declaration
 * order. Several names carry one meaning under different spellings, and the six names at the end
 * are aliases of NoError, so they compare equal to it.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 装置の状態
    /// </summary>
    [Serializable]
    public enum DeviceStatus
    {
        /// <summary>
        /// As the first name, AUTHORIZATION_FAILURE is 0 and so is the value of any unset
        /// DeviceStatus, for example on a new EquipmentSettingDataModel. NoError is 49. Inserting a
        /// name anywhere shifts every later value and changes what stored ints mean.
        /// </summary>
        AUTHORIZATION_FAILURE,
        AlreadyOtherSoftOperated,
        AuthenticationErr,
        AuthenticationError,
        AuthenticationFailed,
        AuthenticationNoAccountError,
        Cancel,
        CertError,
        CertErrorExpiredDate,
        CertErrorHttpsConnectionRefused,
        CertErrorNameMismatch,
        CertificateErr,
        CertificateError,
        CertificateErrorConnRefused,
        CertificateErrorExpiredDate,
        CertificateErrorHttpsConnectionRefused,
        CertificateErrorNameMismatch,
        ConnectError,
        Connected,
        ConnectionErr,
        DeviceLicenseOut,
        DeviceLogOnMisc,
        Disconnection,
        EXPIRED_OR_OTHER,
        Error,
        ExpirationOfNWLicense,
        Failed,
        FailedInVIRegister,
        FailedToCheckviLicense,
        HTTPS_AMBUSH_WARNIN,
        HTTPS_CONNECTION_FAILURE,
        HTTP_AUTHORIZATION_FAILURE,
        HTTP_CONNECTION_FAILURE,
        HttpFailed_HostNotFound,
        HttpFailed_TimeOut,
        HttpsConnectionRefused,
        ImproperVersion,
        Invalid_License,
        KeyChanged_Change,
        KeyChanged_Limit,
        KeyChanged_Short,
        LicenceOver,
        LogOnErrorRecorder,
        LoginFinished,
        MUST_BE_ASSIGNED,

        MaxRecordingHours,
        ModelMismatch,
        NEGIGISTERED,

        NetworkError,
        NoError,
        NoResError,

        NotImplementYet,
        NotRespond,
        NotSupport,
        NotSupportedDevice,

        OPERATION_CANCEL,

        Other_Error,
        OverConnectionNumber,
        ProxyAuthAndResponseError,
        ProxyAuthFailed,
        ProxyTimeout,
        RequiredNWLicense,
        SearchErr,
        SettingValueOutOfRange,

        Suspended,
        Unauthorized,
        UnauthorizedAccessErr,
        UnauthorizedErr,
        Unknown,
        UserCancel,
        Wrong_Type,
        /// <summary>正常（NoErrorと同じ：版によって呼び名が異なる）</summary>
        Match = NoError,
        /// <summary>
        /// ToString on the NoError value may return any of its seven names, while Enum.Parse
        /// accepts each of them, so compare with == rather than by text.
        /// </summary>
        NORMAL = NoError,
        Normal = NoError,
        OK = NoError,
        Ok = NoError,
        Success = NoError,
    }
}
