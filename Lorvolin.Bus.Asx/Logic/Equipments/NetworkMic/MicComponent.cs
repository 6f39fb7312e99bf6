/*
 * Finds the network mic linked to a camera from the linkage settings and sets up an AxWebMedia
 * control to take its audio from that mic. The two-argument constructor looks up the linkage, then
 * the mic's equipment record, and builds the mic host name from its address and HTTP port. A
 * non-empty host name is what marks the camera as linked. SetNetworkMicCommon uses that host name
 * and AudioUDPPort, which is set separately.
 */
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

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
        /// マイク連動設定から連動するマイクを探す
        /// </summary>
        /// <param name="cameraId">isMic が true ならマイクのカメラID、false なら連動カメラID</param>
        /// <param name="isMic">cameraId がマイクか</param>
        public MicComponent(int cameraId, bool isMic) : this(cameraId)
        {
            NetworkMicModel linkage = null;
            // A nonzero return or a missing model leaves the component unlinked, with an empty
            // host name and both IDs at 0.
            if (ASDBRemoteObjectWrapper.GetMicLinkageInfo(cameraId, ref linkage, isMic) != 0 || linkage == null)
            {
                return;
            }
            _micId = linkage.NetworkMicId;
            EquipmentModel micInfo = null;
            // If the mic's record can't be read, _micId is kept but the host name stays empty.
            // GetMicID then returns a mic ID while CheckNetworkMicLinkageCamera reports no link.
            if (ASDBRemoteObjectWrapper.GetNetworkMicInfo(_micId, ref micInfo) == 0 && micInfo != null)
            {
                _micEquipmentId = micInfo.EquipmentId;
                // Address and port are joined with a colon, giving address:port, which is later
                // used as the host part of a URL.
                MicHostName = micInfo.IPAddress + ":" + micInfo.HttpPortNo;
            }
        }

        /// <summary>連動するマイクのカメラID(未連動は 0)</summary>
        private int _micId;

        /// <summary>連動するマイクの機器ID(未連動は 0)</summary>
        private int _micEquipmentId;

        /// <summary>
        /// 連動するマイクの機器IDとカメラIDを返す(未連動は 0)
        /// </summary>
        public void GetMicID(out int equipmentId, out int micId)
        {
            equipmentId = _micEquipmentId;
            micId = _micId;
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
            // AudioUDPPort is not set by either constructor, so it is 0 unless assigned before
            // this call.
            webVideoCtrl.AudioUDPPort = AudioUDPPort;
            // The URL is built from MicHostName, so its host part is empty when the camera has no
            // linked mic.
            webVideoCtrl.AudioHealthCheckUrl = "http://" + MicHostName + "/cgi-bin/mic_healthcheck.cgi";
        }
    }
}
