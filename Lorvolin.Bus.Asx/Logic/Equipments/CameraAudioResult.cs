/*
 * Audio status result codes. OK and NG have case and synonym aliases, and the ErrorCode names
 * alias the certificate and HTTPS errors 5 to 8.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラ音声状態取得結果
    /// </summary>
    public enum CameraAudioResult
    {
        NONE = 0,
        OK = 1,
        Ok = OK,
        Success = OK,
        NG = 2,
        Ng = NG,
        AUDIOMODE_OFF = 3,
        ConnectFail = 4,
        CertificateErr = 5,
        CertificateErrExpiredDate = 6,
        CertificateErrNameMismatch = 7,
        HttpsConnectionRefused = 8,
        /// <summary>
        /// The ErrorCode suffixes are not the values. For example, ErrorCode16 equals 8 and
        /// ErrorCode4 equals 7.
        /// </summary>
        ErrorCode1 = CertificateErr,
        ErrorCode2 = CertificateErrExpiredDate,
        ErrorCode4 = CertificateErrNameMismatch,
        ErrorCode16 = HttpsConnectionRefused
    }
}
