using AxWEBMEDIALib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic
{
    /// <summary>
    /// カメラに連動するネットワークマイク
    /// 連動するマイクがあれば、カメラ映像の音声をマイクから受けるよう映像コントロールに設定する
    /// </summary>
    public class MicComponent
    {
        private const string PORT_MIC = "MIC";

        /// <summary>
        /// 連動先カメラ番号
        /// </summary>
        public int CameraId { get; private set; }

        /// <summary>
        /// マイクのホスト名(ポート付き、未連動は空)
        /// </summary>
        public string MicHostName { get; set; } = string.Empty;

        /// <summary>
        /// マイクの音声UDPポート
        /// </summary>
        public int AudioUDPPort { get; set; }

        public MicComponent(int cameraId)
        {
            CameraId = cameraId;
        }

        /// <summary>
        /// カメラにマイクが連動しているか
        /// </summary>
        public bool CheckNetworkMicLinkageCamera()
        {
            return !string.IsNullOrEmpty(MicHostName);
        }

        /// <summary>
        /// マイク音声の共通設定を映像コントロールに渡す
        /// </summary>
        public void SetNetworkMicCommon(AxWebMedia webVideoCtrl)
        {
            webVideoCtrl.AudioMode = 1;
            webVideoCtrl.AudioMyPortString = PORT_MIC;
            webVideoCtrl.AudioUDPPort = AudioUDPPort;
            webVideoCtrl.AudioHealthCheckUrl = "http://" + MicHostName + "/cgi-bin/mic_healthcheck.cgi";
        }
    }
}
