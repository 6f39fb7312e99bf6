/*
 * Lists the outcomes of a device-information CGI call: one success value under several alias
 * names, then a long run of error names. The error members have no explicit values, so each takes
 * the previous member's value plus one. They therefore count up from 1 in declaration order, and
 * inserting or reordering a name changes the numbers that are stored or compared.
 */
namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    /// <summary>
    /// 機器情報取得CGIの呼び出し結果
    /// </summary>
    public enum CatalogInfoCallCgiResult
    {
        /// <summary>正常</summary>
        Ok = 0,
        /// <summary>
        /// Every alias equals Ok, so all of them compare equal to 0 and to each other. ToString on
        /// a value of 0 may return any one of these names, so compare values rather than names.
        /// </summary>
        OK = Ok, ok = Ok, Success = Ok, Succeeded = Ok, NoError = Ok,

        // エラー（呼び出し側が使う名前）
        AlreadyOtherSoftOperated, AnalyzeErr, AnalyzeRecvedDataFailed, AuthenticationErr,
        /// <summary>
        /// The sequence carries on from the line above. Names that look alike, such as NG and Ng,
        /// are separate members with different values.
        /// </summary>
        AuthenticationError, AuthenticationFailed, AUTHERR, AuthError, AuthErrorNoAcount,
        AuthorizationError, BadRequest, BadXmlData, Busy, BusyError, CallCgiFailed, CATDIOUT, CATOUT,
        CERTEXPIREDERR, CertificateError, CertificateErrorExpiredDate,
        CertificateErrorHttpsConnectionRefused, CertificateErrorNameMismatch, CertificateInvalid,
        CertificateInValidPeriod, CertificateTooNew, CERTNAMEERR, CERTVERIFERR, CgiOperationError,
        CGIStatus_AuthenticationEr, CGIStatus_CertificateErr, CGIStatus_CertificateErrExpiredDate,
        CGIStatus_CertificateErrNameMismatch, CGIStatus_HttpsConnectionRefused, CommunicationErr,
        ConnectFail, ConnectionErr, dataMismatch, DeviceLicenseOut, DeviceLogOnMisc, DIOUT, DisabledLicense,
        ERR, Error, ExpirationOfNWLicense, FailedInVIRegister, FailedToCheckviLicense, FailToConnect,
        HDRGETOUT, HttpAuthentication, HttpFailed_ConnectionFailure, HttpFailed_HostNotFound,
        HttpFailed_HttpsFailure, HttpFailed_TimeOut, HttpsAmbushWarning, HttpsConnectionRefused,
        HttpsSSLEnabled, HttpStatusCodeErr, InvalidData, InvalidDevice, INVALIDURI, LicenceExpired,
        LogOnErrorRecorder, LowMemory, MatchCatalogInfo, MaxRecordingHours, NG, Ng, NonSupport, NotFound,
        NotFoundError, NotLogin, NotRespond, OK_RESPONSE_ERROR, OperationCancel, OperationMustBeAssigned,
        Other, OtherBroken, othersError, OverConnectionNumber, PageNotFoundErr, PageNotFoundErrLogOn,
        ParamError, POSInvalidErr, POSMatchErr, POSTACCESSERROR, PosTerminalInValid, PosTerminalMatchError,
        PosTerminalUnregistered, POSTINVALID, POSTIPADDRERROR, POSTSERVERINVALIDERROR, POSTUNREGISTERED,
        POSUnregistrationErr, ProxyAuthAndResponseNg, ProxyAuthFailed, ProxyTimeout, Recorder_,
        RequiredNWLicense, ScrambleMisMatchErr, ServerSettingErr, ServerSettingError, ServerTimeout,
        SettingValueOutOfRange, SystemError, TerminalErr, TerminalError, TimeOutErr, TimeOutErrLogOn,
        UNAUTH, Unauthorized, UnauthorizedErr, Unknown, UnknownVersion, UnsupportCameraError, UseridExpires,
        UserLimit, UserMaxSession, VersionMismatch, Recorder_202002_3_EC_42153,
    }
}
