/*
 * Requests the face-matching server's area list over HTTP and rebuilds it from reply lines of the
 * form AREA_<id>=<name>. Parsing fills a fresh sorted list. The caller's list is replaced only
 * after the whole reply has been read, so a timeout, connection error or read failure is logged
 * and leaves the caller's list exactly as it was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 顔照合サーバのカメラ情報の取得
    /// 顔照合サーバの通信手順はリポジトリに無いため、エリア一覧は他の機器と同じ key=value 行の形
    /// （GET /cgi-bin/area.cgi、応答 "AREA_&lt;エリアID&gt;=&lt;エリア名&gt;" の行）で受け取る。
    /// </summary>
    public static class CameraInfo
    {
        /// <summary>
        /// Request timeout in milliseconds, passed to HttpWebRequest.Timeout.
        /// </summary>
        private const int TIMEOUT = 5000;

        private const string AREA_KEY = "AREA_";

        /// <summary>
        /// 顔照合サーバのエリア名一覧を取得する（取得できなければ一覧は変えない）
        /// </summary>
        /// <param name="ipAddress">サーバのアドレス</param>
        /// <param name="httpPort">サーバの HTTP ポート</param>
        /// <param name="areaList">エリアID → エリア名</param>
        /// <param name="excludeEmptyName">名前の無いエリアを除く</param>
        public static void GetAreaNameList(string ipAddress, int httpPort, ref SortedList<int, string> areaList, bool excludeEmptyName)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + ipAddress + ":" + httpPort + "/cgi-bin/area.cgi");
                request.Timeout = TIMEOUT;
                // A null proxy sends the request straight to the server, bypassing any system
                // proxy.
                request.Proxy = null;
                SortedList<int, string> list = new SortedList<int, string>();
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int equal = line.IndexOf('=');
                        int id;
                        // Skips a line that lacks the AREA_ prefix, lacks '=', or has no integer
                        // between the prefix and '='. For example AREA_12=Gate gives id 12, while
                        // AREA_=Gate and AREA_x=Gate are skipped.
                        if (!line.StartsWith(AREA_KEY) || equal < 0 || !int.TryParse(line.Substring(AREA_KEY.Length, equal - AREA_KEY.Length), out id))
                        {
                            continue;
                        }
                        // The name is everything after the first '=', trimmed, so AREA_3= Lobby
                        // gives Lobby.
                        string name = line.Substring(equal + 1).Trim();
                        if (excludeEmptyName && name.Length == 0)
                        {
                            continue;
                        }
                        // The indexer lets a later line with the same id overwrite the earlier
                        // one.
                        list[id] = name;
                    }
                }
                // Reached only when the whole reply was read, so an empty or unmatched reply still
                // replaces the caller's list with an empty one.
                areaList = list;
            }
            catch (Exception ex)
            {
                APLog.Print("CameraInfo", APLog.LogLevel.ERROR, "GetAreaNameList() " + ex.Message);
            }
        }
    }
}
