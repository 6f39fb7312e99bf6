using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// HDD SMART情報CGIの解析結果
    /// </summary>
    public class HDDSmartInfoCgiManager
    {
        public HDDSmartInfoCgiManager()
        {
            Result = HDDSmartResult.Error;
        }

        /// <summary>
        /// 取得結果
        /// </summary>
        public HDDSmartResult Result { get; set; }

        /// <summary>
        /// 暗号キーを受け取ったか
        /// </summary>
        public bool IsKeyCode { get; set; }

        /// <summary>
        /// 暗号キー
        /// </summary>
        public string KeyCode { get; set; }

        /// <summary>
        /// CSID
        /// </summary>
        public string CSID { get; set; }

        /// <summary>
        /// ディスク番号 → SMART情報
        /// </summary>
        public Dictionary<int, List<HDDSmartInfoCGIData>> HddSmartInfoCgiDataDic { get; set; }

        /// <summary>
        /// ディスク毎の録画情報
        /// </summary>
        public List<HDDRecordingInfoData> HddRecordingInfoDataList { get; set; }
    }
}
