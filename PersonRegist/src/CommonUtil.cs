/*
 * Holds process-wide startup state and wraps the face matching server's JSON interfaces. Each
 * server call builds a DynamicJson request, and PostInterface adds JsonUtil's current check key
 * and posts it to a URL built from ParameterInfo.InterfacePath. A reply counts only when the first
 * X-Status entry is RES_OK and the body is not empty. ParameterInfo.FixInitialize must run before
 * any call. Depending on the method, failed calls come back as null, 0, false or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Codeplex.Data;
using PersonRegist.Const;

namespace PersonRegist
{
    /// <summary>
    /// 共通ユーティリティ（起動情報と顔照合サーバーの情報）
    /// </summary>
    public static class CommonUtil
    {
        //再生映像からの起動か
        public static bool IsFromPlayBackVideo { get; set; }
        //SSL通信を使えるか
        public static bool CanUseSSL { get; set; }
        //操作ユーザー名（部署）
        public static string OperationUserName { get; set; }
        //FMユニットのバージョン（6.04 → 604）。0以下は取得失敗
        public static int FMUnitVersion { get; set; }
        //カテゴリ一覧
        public static SortedList<int, string> CategoryList { get; set; }
        //最大登録数
        public static int MaxRegist { get; private set; }

        //起動時に渡された設定値（"名前=値" をカンマ区切り）
        private static Dictionary<string, int> asInt = new Dictionary<string, int>();

        /// <summary>
        /// 設定値を "名前=値,名前=値" の形式から取り込む
        /// </summary>
        public static void SetAsInt(string values)
        {
            // Clearing first means a null or empty string drops every earlier value. Example:
            // "A=1, B = 2,C=x,D=1=2" stores A=1 and B=2; C fails TryParse and D splits into three
            // parts, so both are skipped. A repeated name keeps its last value.
            asInt.Clear();
            if (string.IsNullOrEmpty(values))
            {
                return;
            }
            foreach (string pair in values.Split(','))
            {
                string[] kv = pair.Split('=');
                int val;
                if (kv.Length == 2 && int.TryParse(kv[1].Trim(), out val))
                {
                    asInt[kv[0].Trim()] = val;
                }
            }
        }

        /// <summary>
        /// 設定値を取得。無ければ0
        /// </summary>
        public static int GetAsInt(string name)
        {
            int val;
            // A missing name and a stored 0 both give 0, so callers can't tell them apart.
            return asInt.TryGetValue(name, out val) ? val : 0;
        }

        /// <summary>
        /// 最大登録数を設定
        /// </summary>
        public static void SetMaxRegist(object val)
        {
            // Invariant culture makes a string such as "12" parse the same under any locale. Null
            // gives 0, and a non-numeric string throws FormatException.
            MaxRegist = Convert.ToInt32(val, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// FMUnitVersion holds the server version times 100, so 6.04 is stored as 604 and passes
        /// both checks; the failure codes -3 to 0 pass neither.
        /// </summary>
        public static bool IsOverFMVer6_00()
        {
            return FMUnitVersion >= 600;
        }

        public static bool IsOverFMVer6_04()
        {
            return FMUnitVersion >= 604;
        }

        /// <summary>
        /// インターフェースのURL
        /// </summary>
        public static string GetInterfaceUrl(string key, string ipAddr, string port)
        {
            string scheme = (CanUseSSL && XmlConfig.GetBrokerNode().PassWord != null) ? "https" : "http";
            return scheme + "://" + ipAddr + ":" + port + "/" + ParameterInfo.InterfacePath[key];
        }

        //インターフェースを呼び、正常時は応答のJSONを返す
        private static dynamic CallInterface(string key, string ipAddr, string port, string matchingInfoId = null)
        {
            dynamic jsonObj = new DynamicJson();
            if (matchingInfoId != null)
            {
                jsonObj.rt_alarm_matching_info_id = matchingInfoId;
            }
            return PostInterface(key, ipAddr, port, jsonObj);
        }

        //要求のJSONにチェックキーを付けてインターフェースを呼ぶ
        private static dynamic PostInterface(string key, string ipAddr, string port, dynamic jsonObj)
        {
            jsonObj.check_key = JsonUtil.GetCheckKey();
            InterfaceHeader header = new InterfaceHeader();
            string results = new JsonUtil().PostJson(GetInterfaceUrl(key, ipAddr, port), (string)jsonObj.ToString(), null, header);
            // InterfaceHeader starts as RES_NG, so a failed post or a reply without X-Status
            // counts as a failure here. Only the first comma-separated entry is checked.
            if (FaceMatchingConst.RES_OK != header.XStatus[0] || string.IsNullOrEmpty(results))
            {
                return null;
            }
            return DynamicJson.Parse(results);
        }

        /// <summary>
        /// FMユニットのバージョンを取得。証明書の検証失敗は -1～-3、その他の失敗は 0
        /// </summary>
        public static int GetServerVersion(string ipAddr, string port)
        {
            dynamic jsonData = CallInterface(ParameterInfo.KEY2_GET_VERSION, ipAddr, port);
            if (jsonData == null)
            {
                // A rejected certificate leaves JsonUtil.CertificateError at -1, -2 or -3 after
                // the failed post; any other failure returns VER_ERR_OTHER (0).
                return JsonUtil.CertificateError != 0 ? JsonUtil.CertificateError : FaceMatchingConst.VER_ERR_OTHER;
            }
            // A reply version of "6.04" becomes 604. Rounding ensures that a double product just
            // under or just over 604 still gives 604.
            return (int)Math.Round(double.Parse((string)jsonData.version, CultureInfo.InvariantCulture) * 100);
        }

        /// <summary>
        /// インターフェースのバージョンを取得。失敗時は0
        /// </summary>
        public static float GetServerInfo(string ipAddr, string port)
        {
            dynamic jsonData = CallInterface(ParameterInfo.KEY2_GET_INTERFACE_INFO, ipAddr, port);
            // if_ver is parsed with invariant culture, so a "." decimal point works under any
            // locale.
            return jsonData == null ? 0f : float.Parse((string)jsonData.if_ver, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 入退管理（エリア）が有効か
        /// </summary>
        public static bool GetServerUnRegist(string ipAddr, string port, int ifver)
        {
            // Below 500 the server is not asked at all, and the result is false.
            if (ifver < 500)
            {
                return false;
            }
            dynamic jsonData = CallInterface(ParameterInfo.KEY2_GET_SYSTEM_INFO, ipAddr, port);
            if (jsonData == null)
            {
                return false;
            }
            foreach (var item in jsonData.system_info)
            {
                // The first entry with this key decides the result: only a val of "1" gives true,
                // and a reply without the key gives false.
                if (item.key == "entrance_manager.enable")
                {
                    return item.val == "1";
                }
            }
            return false;
        }

        /// <summary>
        /// エリア情報を取得
        /// </summary>
        public static List<SaveArea> GetAreaInfo(string ipAddr, string port)
        {
            List<SaveArea> areas = new List<SaveArea>();
            dynamic jsonData = CallInterface(ParameterInfo.KEY2_GET_AREA_INFO, ipAddr, port);
            // On failure the list is empty rather than null.
            if (jsonData != null)
            {
                foreach (var item in jsonData.area_info)
                {
                    areas.Add(new SaveArea { area_id = item.area_id, area_name = item.area_name });
                }
            }
            return areas;
        }

        /// <summary>
        /// 登録済みの顔の一覧（照合情報IDを指定するとその人物の顔のみ）
        /// </summary>
        public static List<dynamic> GetFaceList(string matchingInfoId)
        {
            List<dynamic> faces = new List<dynamic>();
            XmlConfig.ServerInfo svrinf = XmlConfig.GetBrokerNode();
            // The broker entry from XmlConfig supplies the address. A null ID leaves the filter
            // out of the request.
            dynamic jsonData = CallInterface(ParameterInfo.KEY2_GET_FACE_LIST, svrinf.IpAddr, svrinf.Port, matchingInfoId);
            if (jsonData != null)
            {
                foreach (var item in jsonData.face_info)
                {
                    faces.Add(item);
                }
            }
            return faces;
        }

        /// <summary>
        /// 顔を登録する。照合情報IDが無ければ新規人物（名前、エリア）、有ればその人物に顔を追加。
        /// 成功時は personData に照合情報IDを設定して true
        /// </summary>
        public static bool RegistFace(PersonData personData, byte[] faceImage, string[] eyesPoint, string facePosStr)
        {
            dynamic jsonObj = new DynamicJson();
            // The name is sent only for a new person, with a null name sent as an empty string.
            // When area_id is set, it is sent in both cases.
            if (personData.rt_alarm_matching_info_id != null)
            {
                jsonObj.rt_alarm_matching_info_id = personData.rt_alarm_matching_info_id;
            }
            else
            {
                jsonObj.name = personData.name ?? string.Empty;
            }
            if (personData.area_id != null)
            {
                jsonObj.area_id = personData.area_id;
            }
            // Example: eyesPoint {"10","20","30","40"} is sent as "10,20,30,40". A null faceImage
            // makes Convert.ToBase64String throw ArgumentNullException.
            jsonObj.face_image = Convert.ToBase64String(faceImage);
            if (eyesPoint != null)
            {
                jsonObj.eyes_point = string.Join(",", eyesPoint);
            }
            if (facePosStr != null)
            {
                jsonObj.face_position = facePosStr;
            }
            XmlConfig.ServerInfo svrinf = XmlConfig.GetBrokerNode();
            dynamic jsonData = PostInterface(ParameterInfo.KEY2_REGIST_FACE, svrinf.IpAddr, svrinf.Port, jsonObj);
            if (jsonData == null)
            {
                return false;
            }
            // The ID from the reply overwrites the one in personData, so the caller gets a new
            // person's ID this way.
            personData.rt_alarm_matching_info_id = (string)jsonData.rt_alarm_matching_info_id;
            return true;
        }
    }
}
