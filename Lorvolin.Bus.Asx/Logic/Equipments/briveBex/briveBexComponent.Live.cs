/*
 * Holds the per-camera settings and connection strings that live display reads from the recorder
 * component, plus fisheye crop control. The camera-number dictionaries are created empty with the
 * object. Load in the main part fills ImageFormat and the three catalog-name maps from the
 * database.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
    /// <summary>
    /// レコーダー(briveBex)機器クラス: ライブ表示(LiveComponent)が読むカメラごとの設定と接続先
    /// </summary>
    public partial class briveBexComponent
    {
        /// <summary>
        /// 全体フレームレート(ログオン後に設定)
        /// </summary>
        public int AllFrameRate { get; set; }

        /// <summary>
        /// 子機器種別("Camera"はカメラ直結)
        /// </summary>
        public string ChildType { get; set; } = string.Empty;

        /// <summary>
        /// インターネットモード
        /// </summary>
        public bool InternetModeSetting { get; set; }

        /// <summary>
        /// 音声を使う
        /// </summary>
        public bool AudioSetting { get; set; }

        /// <summary>
        /// 電子ズームを権限なしで許可する(1:許可)
        /// </summary>
        public int ElZoomNoPermissionCheck { get; set; }

        /// <summary>
        /// 機器が応答している
        /// </summary>
        public bool IsAlive { get; set; } = true;

        /// <summary>
        /// UIDを使わない接続
        /// </summary>
        public bool IsNoUseUID { get; set; }

        /// <summary>カメラ番号ごとの機種名(表示用)</summary>
        public Dictionary<int, string> CameraDispCatalogName { get; } = new Dictionary<int, string>();

        /// <summary>カメラ番号ごとの機種名(ベース)</summary>
        public Dictionary<int, string> CameraBaseCatalogName { get; } = new Dictionary<int, string>();

        /// <summary>カメラ番号ごとの機種種別("CAMERA_4K2K"...)</summary>
        public Dictionary<int, string> CameraCatalogName { get; } = new Dictionary<int, string>();

        /// <summary>カメラ番号ごとの画像形式(1:JPEG 5:H.265 その他:H.264)</summary>
        public Dictionary<int, int> ImageFormat { get; } = new Dictionary<int, int>();

        /// <summary>カメラ番号ごとの音声ビットレート</summary>
        public Dictionary<int, int> AudioBitrate { get; } = new Dictionary<int, int>();

        /// <summary>カメラ番号ごとの音声間隔</summary>
        public Dictionary<int, int> AudioInterval { get; } = new Dictionary<int, int>();

        /// <summary>カメラ番号ごとのSSL</summary>
        public Dictionary<int, bool> SslList { get; } = new Dictionary<int, bool>();

        /// <summary>カメラ番号ごとの暗号化</summary>
        public Dictionary<int, bool> CipherList { get; } = new Dictionary<int, bool>();

        /// <summary>カメラ番号ごとの暗号鍵</summary>
        public Dictionary<int, string> CipherKeyList { get; } = new Dictionary<int, string>();

        /// <summary>カメラ番号ごとのネットワークマイク</summary>
        public Dictionary<int, MicComponent> MicInfo { get; } = new Dictionary<int, MicComponent>();

        /// <summary>
        /// URLに使うホスト名(IPv6は[]で囲み、ポートを付ける)
        /// </summary>
        public string ConvertedHostName
        {
            // Combines host and HTTP port, e.g. host rec01 and port 80 give "rec01:80".
            get { return ConvertName(HostName, HttpPort); }
        }

        /// <summary>
        /// URLに使うプロキシ名
        /// </summary>
        public string ConvertedProxyName
        {
            // Empty when ProxySetting is off, whatever ProxyName holds.
            get { return ProxySetting ? ConvertName(ProxyName, ProxyPort) : string.Empty; }
        }

        private static string ConvertName(string name, int port)
        {
            IPAddress address;
            // Only a name that parses as an IPv6 literal is bracketed, because its colons would
            // otherwise clash with the port separator; IPv4 literals and host names are left as
            // they are.
            if (IPAddress.TryParse(name, out address) && address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                name = "[" + name + "]";
            }
            return name + ":" + port;
        }

        /// <summary>
        /// 魚眼カメラの切り出し表示を設定する
        /// </summary>
        public void SetFishEyeCrop(WebMediaActiveX activeX, bool cropping, bool update)
        {
            // The mode is always stored, but the view is redrawn only when update is true, with 1
            // for cropping on and 0 for off.
            activeX.CroppingMode = cropping;
            if (update)
            {
                activeX.UpdateCroppingView(cropping ? 1 : 0);
            }
        }
    }
}
