using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Threading;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラのSDメモリカード操作(ログ一覧のFTP取得、SD録画のCGI検索)の機能を提供するインターフェース
    /// </summary>
    public interface ICameraFtpDownload
    {
        /// <summary>
        /// SDメモリカードのログ一覧を取得し、リストへ追加する
        /// </summary>
        /// <param name="logType">0:アラームログ 1:ローカル(手動)ログ</param>
        /// <param name="fileList">取得したログを追加するリスト</param>
        /// <returns>0:正常 -1:取得失敗</returns>
        int GetLogFileList(int logType, ref List<FoFtpFileListInfoDisp> fileList);

        /// <summary>
        /// 保存先フォルダに同名ファイルがあるか確認する
        /// </summary>
        /// <returns>0:無し 1:有り -1:書込み不可</returns>
        int CheckFileNameINFolder(Collection<string> fileNameList, string path);

        /// <summary>カメラのUIDを取得する</summary>
        bool setCameraUID(Mutex mutex, SharedMemoryName memName, ref bool workingFile, out int errCode);

        /// <summary>カメラのUIDの維持(end=true で解放)</summary>
        bool getCameraUIDHealthCheck(Mutex mutex, SharedMemoryName memName, bool end, out int errCode);

        /// <summary>カメラの設定値(TIMEZONE 等)を取得する</summary>
        HttpStatusCode GetSetData(ref Dictionary<string, string> setData, out int errCode);

        /// <summary>SD録画の期間を取得する</summary>
        bool getRecordingSummary(ref GetRecordingSummaryInfoCommon info, bool stream2);

        /// <summary>SD録画を検索する</summary>
        void getSDRecordingSearchResult(string type, string from, string fromDate, string to, string toDate, string page,
            string channel, string device, Mutex mutex, SharedMemoryName memName, int cameraCh, ref GetRecSeqSearchResultsInfoCommon info);
    }
}
