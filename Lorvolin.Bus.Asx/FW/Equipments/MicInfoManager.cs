/*
 * Decides whether an equipment model is a network microphone by reading its "Type" information
 * through EquipmentManager. The model is given either directly by catalog name and version, or by
 * first loading a registered camera's record through the database wrapper. One lazily created
 * instance is shared.
 */
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// ネットワークマイクの判定(機種定義の Type が NetworkMic の機種)
    /// </summary>
    public class MicInfoManager
    {
        private const string NETWORK_MIC_TYPE = "NetworkMic";
        private static MicInfoManager _instance = null;
        private static object _syncRoot = new object();

        /// <summary>
        /// MicInfoManagerのInstanceを返却
        /// </summary>
        public static MicInfoManager Instance
        {
            get
            {
                // The lock makes concurrent first calls create only one instance.
                lock (_syncRoot)
                {
                    if (_instance == null)
                    {
                        _instance = new MicInfoManager();
                    }
                    return _instance;
                }
            }
        }

        private MicInfoManager()
        {
        }

        /// <summary>
        /// ネットワークマイクの機種かどうか
        /// </summary>
        /// <param name="catalogName">カタログ名</param>
        /// <param name="version">バージョン</param>
        /// <returns>true:ネットワークマイク</returns>
        public bool CheckNetworkMic(string catalogName, string version)
        {
            // The match is exact and case-sensitive. A model with no "Type" entry yields an empty
            // string, and so false.
            return EquipmentManager.Instance.GetEquipmentType(catalogName, version).GetInfo("Type") == NETWORK_MIC_TYPE;
        }

        /// <summary>
        /// 登録済カメラがネットワークマイクかどうか
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        /// <returns>true:ネットワークマイク(カメラが無ければ false)</returns>
        public bool CheckNetworkMic(int cameraId)
        {
            CameraModel camera = new CameraModel();
            // Any nonzero result from GetCameraInfo is treated as failure and reported as not a
            // microphone.
            if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref camera) != 0 || camera == null)
            {
                return false;
            }
            return CheckNetworkMic(camera.CatalogName, camera.VersionNo);
        }
    }
}
