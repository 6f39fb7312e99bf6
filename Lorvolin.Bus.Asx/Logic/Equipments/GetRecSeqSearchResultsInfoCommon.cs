/*
 * Holds the HTTP status and the raw rows of an SD recording search reply. Each row is a string
 * array that GetRecord unpacks into seven ref strings.
 */
using System.Collections.Generic;
using System.Net;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SD録画の検索結果(カメラのCGI応答)
    /// </summary>
    public class GetRecSeqSearchResultsInfoCommon
    {
        /// <summary>応答のステータス</summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>結果の行(日時, 端の日時, 夏時間, ヘッダ日時, イベント種別, バー開始位置, SDデバイス)</summary>
        public List<string[]> Records { get; } = new List<string[]>();

        /// <summary>結果の件数</summary>
        public int StreamNum
        {
            // Counts the rows added to Records so far, so it is 0 before any rows are added.
            get { return Records.Count; }
        }

        /// <summary>
        /// 結果の1件を取り出す
        /// </summary>
        public void GetRecord(int index, ref string alarmName, ref string edgeDateTime, ref string alarmData,
            ref string dateTime, ref string eventType, ref string barStart, ref string sdDevice)
        {
            // Throws ArgumentOutOfRangeException if index is outside 0 to StreamNum minus 1, and
            // IndexOutOfRangeException if the row has fewer than seven fields.
            string[] record = Records[index];
            // Array positions 0 to 6 go to the seven ref parameters in their declared order; any
            // fields after position 6 are ignored.
            alarmName = record[0];
            edgeDateTime = record[1];
            alarmData = record[2];
            dateTime = record[3];
            eventType = record[4];
            barStart = record[5];
            sdDevice = record[6];
        }
    }
}
