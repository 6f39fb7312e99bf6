/*
 * A process-wide cache of logon info keyed by the equipment ID, stream type and camera ID triple.
 * Add stores or replaces an entry, Search and GetValue look entries up, and Delete removes one.
 * Each call locks the dictionary, so calls from several threads are serialized. Values are held as
 * object and returned unchanged, so callers cast them to the type they stored.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// マルチキャスト自動起動で得たログオン情報の保持
    /// </summary>
    /// <remarks>
    /// 機器ID、ストリーム種別、カメラIDの組ごとにログオン情報を持ち、同じ組の次のライブはカメラへログオンせずにこれを使う。
    /// </remarks>
    public class MultiAutoLogOnInfoManager
    {
        /// <summary>
        /// Created eagerly when the type is initialized; the private constructor keeps this the
        /// only instance.
        /// </summary>
        private static readonly MultiAutoLogOnInfoManager _instance = new MultiAutoLogOnInfoManager();

        // ログオン情報(キー:機器ID、ストリーム種別、カメラID)
        private readonly Dictionary<string, object> _logOnInfos = new Dictionary<string, object>();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static MultiAutoLogOnInfoManager Instance
        {
            get { return _instance; }
        }

        private MultiAutoLogOnInfoManager()
        {
        }

        /// <summary>
        /// ログオン情報を登録する(同じ組は置き換える)
        /// </summary>
        public void Add(string equipmentId, string streamType, string cameraId, object logOnInfo)
        {
            lock (_logOnInfos)
            {
                _logOnInfos[Key(equipmentId, streamType, cameraId)] = logOnInfo;
            }
        }

        /// <summary>
        /// ログオン情報があるか
        /// </summary>
        public bool Search(string equipmentId, string streamType, string cameraId)
        {
            lock (_logOnInfos)
            {
                return _logOnInfos.ContainsKey(Key(equipmentId, streamType, cameraId));
            }
        }

        /// <summary>
        /// ログオン情報を取得する(無い場合はnull)
        /// </summary>
        public object GetValue(string equipmentId, string streamType, string cameraId)
        {
            lock (_logOnInfos)
            {
                object logOnInfo;
                // Null comes back both for a missing key and for a stored null, so use Search when
                // the two cases must be told apart.
                return _logOnInfos.TryGetValue(Key(equipmentId, streamType, cameraId), out logOnInfo) ? logOnInfo : null;
            }
        }

        /// <summary>
        /// ログオン情報を削除する
        /// </summary>
        public void Delete(string equipmentId, string streamType, string cameraId)
        {
            lock (_logOnInfos)
            {
                _logOnInfos.Remove(Key(equipmentId, streamType, cameraId));
            }
        }

        private static string Key(string equipmentId, string streamType, string cameraId)
        {
            // For example ("12","H264","3") gives "12/H264/3". A null part adds empty text, so
            // ("12",null,"3") gives "12//3".
            return equipmentId + "/" + streamType + "/" + cameraId;
        }
    }
}
