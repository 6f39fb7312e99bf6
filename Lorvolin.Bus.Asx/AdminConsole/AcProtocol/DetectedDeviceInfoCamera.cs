using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcProtocol
{
    /// <summary>
    /// 機器検索で見つかった機器の情報
    /// </summary>
    public class DetectedDeviceInfoCamera : InfoIpAddr
    {
        /// <summary>
        /// 機器の状態
        /// </summary>
        public enum eErrorInformation
        {
            /// <summary>正常（IPアドレス変更可）</summary>
            OK = 0,
            /// <summary>異常（IPアドレス変更不可）</summary>
            NG = 1
        }

        /// <summary>機種名</summary>
        public string ModelName { get; set; }
        /// <summary>カメラタイトル</summary>
        public string CamTitle { get; set; }
        /// <summary>ユーザー認証状態（PSSSDK.UserAuthState の値）</summary>
        public int UserAuthState { get; set; }
        /// <summary>統合モデル区分（0:DHCPのみ、1:DHCP/AutoIP統合、その他:個別）</summary>
        public int IntegrateModel { get; set; }
        /// <summary>機器の状態</summary>
        public eErrorInformation ErrorInformation { get; set; }
    }
}
