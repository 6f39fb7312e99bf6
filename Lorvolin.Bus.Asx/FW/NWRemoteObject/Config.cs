/*
 * Authentication takes its values from HttpConnection.AuthenticationType, so casting between the
 * two enums keeps the meaning: none, Digest, or left to the device. WebcamAuthenticationIsEnabled
 * gives the 0 or 1 stored for whether authentication can be chosen.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.FW.NWRemoteObject
{
    /// <summary>
    /// 機器設定の値の名前（設定画面の認証の選択肢）
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// 値の名前
        /// </summary>
        public static class ValueNames
        {
            /// <summary>
            /// 認証（CameraModel.Authentication の HttpConnection.AuthenticationType と同じ値）
            /// </summary>
            public enum Authentication
            {
                /// <summary>認証なし</summary>
                NoAuthentication = HttpConnection.AuthenticationType.None,
                /// <summary>認証あり（Digest）</summary>
                Authentication = HttpConnection.AuthenticationType.Digest,
                /// <summary>不明（機器に任せる）</summary>
                NotSupport = HttpConnection.AuthenticationType.Auto,
            }

            /// <summary>
            /// 認証の選択可否（AuthenticationIsEnabled の値）
            /// </summary>
            public enum WebcamAuthenticationIsEnabled
            {
                /// <summary>
                /// Disable is 0, so a default or unset value of this enum reads as Disable.
                /// </summary>
                Disable = 0,
                Enable = 1,
            }
        }
    }
}
