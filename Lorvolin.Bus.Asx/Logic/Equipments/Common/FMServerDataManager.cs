/*
 * Holds the registered face-match servers and their cameras in memory. It turns that data,
 * together with further database reads, into the connection and camera records used for the server
 * link, and it supplies the message keys and error IDs used for its alarms. Load replaces the
 * whole server map at once. Until Load has run, every lookup based on the map sees no servers, so
 * CheckFMServerID is false and the info lists are empty. GetEquipmentID and GetCategoryList read
 * the database directly and do not depend on Load. One shared instance is reached through
 * Instance.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 顔照合サーバ(FM-Server)連携の情報管理
    /// 顔照合サーバから PANAP 拡張メッセージで届くアラーム（顔検索・エラー・警告）の識別と変換を行う
    /// </summary>
    public class FMServerDataManager
    {
        /// <summary>
        /// 拡張メッセージIDの種別
        /// </summary>
        public enum ExtMessageIdCodes
        {
            /// <summary>顔検索アラーム</summary>
            FaceSeach = 1,
            /// <summary>エラー</summary>
            Error = 2,
            /// <summary>警告</summary>
            Warning = 3,
        }

        /// <summary>エラーIDの接頭辞（エラーメッセージの先頭の語が無いとき）</summary>
        private const string ERROR_ID_PREFIX = "FMS_ERR_";

        /// <summary>
        /// Created once when the class is first used; the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static readonly FMServerDataManager _instance = new FMServerDataManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static FMServerDataManager Instance
        {
            get { return _instance; }
        }

        /// <summary>顔照合サーバの機器ID → カメラID → カメラ情報（Load で読む）</summary>
        private Dictionary<int, Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>> _servers = new Dictionary<int, Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>>();

        private FMServerDataManager()
        {
        }

        /// <summary>
        /// 登録されている顔照合サーバとそのカメラを ASDB から読み直す
        /// </summary>
        public void Load()
        {
            // The new map is filled completely before it replaces _servers, so readers never see a
            // half-built map.
            Dictionary<int, Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>> servers = new Dictionary<int, Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>>();
            Collection<EquipmentModel> equipments = null;
            // If the equipment list cannot be read, the empty map still replaces the old one,
            // leaving no server registered.
            if (ASDBRemoteObjectWrapper.GetEquipmentInfoList((short)DBEquipmentType.FaceMatchAnalysis, ref equipments) == 0 && equipments != null)
            {
                foreach (EquipmentModel equipment in equipments)
                {
                    Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> cameras = new Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO>();
                    Collection<FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> list = null;
                    // A server whose camera list fails to load stays registered with no cameras.
                    if (ASDBRemoteObjectWrapper.GetFMServerCameraList(equipment.EquipmentId, ref list) == 0 && list != null)
                    {
                        foreach (FMServerCameraInfoModel.FMSERVER_CAMERA_INFO camera in list)
                        {
                            // Indexing by CameraID means a duplicate ID keeps the last entry.
                            cameras[camera.CameraID] = camera;
                        }
                    }
                    servers[equipment.EquipmentId] = cameras;
                }
            }
            _servers = servers;
            APLog.Print("FMServerDataManager", APLog.LogLevel.INFO, "Load() servers=" + servers.Count);
        }

        /// <summary>
        /// 顔照合サーバ(登録済みの最初のもの)の機種情報の値(サーバが無ければ null)
        /// </summary>
        public string GetFMServerInfoFromEquipmets(string name)
        {
            // Returns on the first key the dictionary enumerates, so with several servers only one
            // of them is consulted.
            foreach (int equipmentId in _servers.Keys)
            {
                return FW.Equipments.EquipmentManager.Instance.GetInfo(equipmentId, name);
            }
            return null;
        }

        /// <summary>
        /// 機器が顔照合サーバか
        /// </summary>
        public bool CheckFMServerID(int equipmentId)
        {
            // Answers from the map built by Load, so a server added to the database after the last
            // Load is not recognised.
            return _servers.ContainsKey(equipmentId);
        }

        /// <summary>
        /// カメラが属する機器のID（カメラが登録されていなければ 0）
        /// </summary>
        public int GetEquipmentID(int cameraId)
        {
            // Reads the camera from the database rather than the loaded map, so any registered
            // camera resolves, not only face-match ones.
            CameraModel camera = null;
            if (ASDBRemoteObjectWrapper.GetCameraInfo(cameraId, ref camera) == 0 && camera != null)
            {
                return camera.EquipmentId;
            }
            return 0;
        }

        /// <summary>
        /// 顔照合サーバのカメラの GUID（無ければ空）
        /// </summary>
        public string GetGuidFromEqIdAndCamId(int equipmentId, int cameraId)
        {
            Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> cameras;
            FMServerCameraInfoModel.FMSERVER_CAMERA_INFO camera;
            if (_servers.TryGetValue(equipmentId, out cameras) && cameras.TryGetValue(cameraId, out camera))
            {
                // A stored null GUID is returned as an empty string, the same as an unknown server
                // or camera.
                return camera.GUID ?? string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// 顔検索アラームのメッセージ（アラームログ・通知のメッセージの先頭に置き、受け手はこれで顔検索アラームを見分ける）
        /// </summary>
        public string FaceSeachAlarmMsg
        {
            get { return "FACE_SEARCH"; }
        }

        /// <summary>
        /// 未登録顔（顔検知）アラームのメッセージ
        /// </summary>
        public string FaceSeachAlarmMsg2
        {
            get { return "FACE_DETECT"; }
        }

        /// <summary>
        /// 顔照合サーバの接続情報
        /// </summary>
        public class FMSERVER_INFO_INTERFACE
        {
            public int EquipmentID;
            public string FMServerName;
            public string KnowWhoServerName;
            public string IPAddress;
            public int Port;
            public string Protocol;
            public string GetSessionID;
            public string GetParam;
            public string GetCamera;
            public string Agent;
            public int Timeout;
            public bool EncryptionSupport;
            public string EncryptionKey;
            public int OperationMode;
            public string ServerVersion;
            public List<string> FMNodeList;
        }

        /// <summary>
        /// 顔照合サーバに登録されたカメラの情報
        /// </summary>
        public class FMSERVER_CAM_INFO_INTERFACE
        {
            /// <summary>
            /// ServerChannel holds the channel on the face-match server, while ChannelID holds the
            /// camera's channel on the equipment it belongs to.
            /// </summary>
            public string GUID;
            public int ServerChannel;
            public int EquipmentID;
            public string EquipmentName;
            public int EquipmentType;
            public int EquipmentTimeZone;
            public int CameraID;
            public int ChannelID;
            public string CameraName;
            public int PanTiltType;
            public string IPAddress;
        }

        /// <summary>
        /// 登録されている顔照合サーバの接続情報（ASDB の機器情報とサーバ情報から）
        /// </summary>
        public List<FMSERVER_INFO_INTERFACE> GetFMServerInfo()
        {
            List<FMSERVER_INFO_INTERFACE> list = new List<FMSERVER_INFO_INTERFACE>();
            foreach (int equipmentId in _servers.Keys)
            {
                EquipmentModel equipment = new EquipmentModel();
                FMServerInfoModel server = new FMServerInfoModel();
                ASDBRemoteObjectWrapper.GetEquipmentInfo(equipmentId, ref equipment);
                ASDBRemoteObjectWrapper.GetFMServerNodeList(equipmentId, ref server);
                // Both name fields take the equipment name, and the scheme is https when the SSL
                // flag is set, otherwise http. Encryption counts as supported exactly when the
                // server record has a non-empty key. The request paths, agent and Timeout of 30
                // are the same for every server.
                list.Add(new FMSERVER_INFO_INTERFACE
                {
                    EquipmentID = equipmentId,
                    FMServerName = equipment.EquipmentName,
                    KnowWhoServerName = equipment.EquipmentName,
                    IPAddress = equipment.IPAddress,
                    Port = equipment.HttpPortNo,
                    Protocol = equipment.SslFlag ? "https" : "http",
                    GetSessionID = "fmapi/get_version",
                    GetParam = "fmapi/get_system_info",
                    GetCamera = "fmapi/get_area_info",
                    Agent = "ASM300",
                    Timeout = 30,
                    EncryptionSupport = !string.IsNullOrEmpty(server.EncryptionKey),
                    EncryptionKey = server.EncryptionKey,
                    OperationMode = server.OperationMode,
                    ServerVersion = server.ServerVersion,
                    FMNodeList = server.NodeList,
                });
            }
            return list;
        }

        /// <summary>
        /// 顔照合サーバに登録されたカメラの情報（カメラが属する録画機・カメラの情報を添える）
        /// </summary>
        public List<FMSERVER_CAM_INFO_INTERFACE> GetFMServerCameraInfo(int equipmentId)
        {
            List<FMSERVER_CAM_INFO_INTERFACE> list = new List<FMSERVER_CAM_INFO_INTERFACE>();
            Dictionary<int, FMServerCameraInfoModel.FMSERVER_CAMERA_INFO> cameras;
            // An equipment that is not a loaded face-match server yields an empty list, not null.
            if (!_servers.TryGetValue(equipmentId, out cameras))
            {
                return list;
            }
            foreach (FMServerCameraInfoModel.FMSERVER_CAMERA_INFO info in cameras.Values)
            {
                CameraModel camera = new CameraModel();
                EquipmentModel equipment = new EquipmentModel();
                // The camera record names the equipment it belongs to, and that equipment's name,
                // type and time zone are added to the entry.
                ASDBRemoteObjectWrapper.GetCameraInfo(info.CameraID, ref camera);
                ASDBRemoteObjectWrapper.GetEquipmentInfo(camera.EquipmentId, ref equipment);
                list.Add(new FMSERVER_CAM_INFO_INTERFACE
                {
                    GUID = info.GUID,
                    ServerChannel = info.ChannelID,
                    EquipmentID = camera.EquipmentId,
                    EquipmentName = equipment.EquipmentName,
                    EquipmentType = equipment.EquipmentType,
                    EquipmentTimeZone = equipment.TimeZone,
                    CameraID = info.CameraID,
                    ChannelID = camera.ChannelId,
                    CameraName = camera.CameraName,
                    PanTiltType = camera.PanTiltType,
                    IPAddress = camera.IPAddress,
                });
            }
            return list;
        }

        /// <summary>
        /// 顔照合のカテゴリ名の一覧（ASDB のカテゴリ設定の番号順）
        /// </summary>
        public List<string> GetCategoryList()
        {
            // SortedList orders by category number, so numbers stored as 3, 1, 2 give their names
            // in the order 1, 2, 3.
            SortedList<int, string> categories = new SortedList<int, string>();
            ASDBRemoteObjectWrapper.GetCategorySetting(ref categories);
            return new List<string>(categories.Values);
        }

        /// <summary>
        /// 顔照合サーバのエラーID（ConvertFMServerErrorMessageToErrorID で作ったもの）を表示するエラー情報にする
        /// 語の無いエラー（接頭辞だけのID）は接頭辞を除いた空の情報
        /// </summary>
        public string ConvertErrorIDToErrorInfo(string errorId)
        {
            string id = errorId ?? string.Empty;
            // Null becomes empty, an ID that is ERROR_ID_PREFIX alone becomes an empty string, and
            // a code such as "E1001" is returned unchanged, reversing
            // ConvertFMServerErrorMessageToErrorID.
            return id.StartsWith(ERROR_ID_PREFIX) ? id.Substring(ERROR_ID_PREFIX.Length) : id;
        }

        /// <summary>
        /// 顔照合サーバのエラーメッセージをエラーIDに変換する
        /// メッセージの先頭の語（"E1001 disk full" の "E1001"）をIDとし、語が無いときは接頭辞付きの空ID
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <returns>エラーID</returns>
        public string ConvertFMServerErrorMessageToErrorID(string message)
        {
            // Trimming first means "  E1001 disk full " still yields "E1001"; only a space splits
            // the word, so a tab-separated message keeps its whole trimmed text as the ID.
            string text = message == null ? string.Empty : message.Trim();
            int space = text.IndexOf(' ');
            string code = space < 0 ? text : text.Substring(0, space);
            // An empty or all-space message gives ERROR_ID_PREFIX alone, which
            // ConvertErrorIDToErrorInfo maps back to an empty string.
            return code.Length == 0 ? ERROR_ID_PREFIX : code;
        }
    }
}
