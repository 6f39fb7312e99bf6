/*
 * Holds, in one shared instance, the mic-to-camera linkage map plus health flags for each mic and
 * each linked camera. SetHealthStateInitialize rebuilds all three from the linkage settings, marks
 * every entry healthy and swaps them in. The lookups then read the map: GetCamID looks up by mic
 * key, while GetMicID scans the values for the camera.
 */
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.NetworkMic
{
    /// <summary>
    /// ネットワークマイクと連動カメラの生存監視（ヘルスチェック）状態
    /// マイク連動設定（マイク → 連動カメラ）ごとに、マイクとカメラの状態（true:正常）を持つ。
    /// </summary>
    public class MicHealthStateManager
    {
        private static readonly MicHealthStateManager _instance = new MicHealthStateManager();

        /// <summary>マイク → 連動カメラ</summary>
        private Dictionary<int, int> _linkage = new Dictionary<int, int>();

        private MicHealthStateManager()
        {
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public static MicHealthStateManager Instance
        {
            get { return _instance; }
        }

        /// <summary>マイクのカメラID → 正常</summary>
        public Dictionary<int, bool> MicHealth { get; private set; } = new Dictionary<int, bool>();

        /// <summary>連動カメラのカメラID → 正常</summary>
        public Dictionary<int, bool> CamHealth { get; private set; } = new Dictionary<int, bool>();

        /// <summary>
        /// マイク連動設定を読み直し、すべて正常にする
        /// </summary>
        public void SetHealthStateInitialize()
        {
            // New dictionaries are filled first and only then assigned, so code holding the old
            // references keeps complete maps rather than half-built ones.
            Dictionary<int, NetworkMicModel> linkages = new Dictionary<int, NetworkMicModel>();
            Dictionary<int, int> linkage = new Dictionary<int, int>();
            Dictionary<int, bool> mic = new Dictionary<int, bool>();
            Dictionary<int, bool> cam = new Dictionary<int, bool>();
            // If reading the settings fails, all three maps are replaced with empty ones rather
            // than kept.
            if (ASDBRemoteObjectWrapper.GetMicLinkageInfo(ref linkages) == 0 && linkages != null)
            {
                foreach (NetworkMicModel model in linkages.Values)
                {
                    // A repeated mic ID keeps its last camera. A camera linked from several mics
                    // still gets one CamHealth entry.
                    linkage[model.NetworkMicId] = model.LinkageCameraId;
                    mic[model.NetworkMicId] = true;
                    cam[model.LinkageCameraId] = true;
                }
            }
            // The three references are replaced one after another, once building has finished.
            _linkage = linkage;
            MicHealth = mic;
            CamHealth = cam;
            APLog.Print("MicHealthStateManager", APLog.LogLevel.INFO, "SetHealthStateInitialize() linkages=" + linkage.Count);
        }

        /// <summary>
        /// マイクの連動カメラ
        /// </summary>
        /// <param name="micId">マイクのカメラID</param>
        /// <param name="cameraId">連動カメラのカメラID（無ければ 0）</param>
        /// <returns>連動カメラがあるか</returns>
        public bool GetCamID(int micId, out int cameraId)
        {
            // TryGetValue sets cameraId to 0 when the mic has no linkage.
            return _linkage.TryGetValue(micId, out cameraId);
        }

        /// <summary>
        /// カメラに連動するマイク
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <param name="micId">マイクのカメラID（無ければ 0）</param>
        /// <returns>連動するマイクがあるか</returns>
        public bool GetMicID(int cameraId, out int micId)
        {
            // A linear scan over the map, which returns the first mic found in enumeration order
            // when several mics share the camera.
            foreach (KeyValuePair<int, int> item in _linkage)
            {
                if (item.Value == cameraId)
                {
                    micId = item.Key;
                    return true;
                }
            }
            micId = 0;
            return false;
        }
    }
}
