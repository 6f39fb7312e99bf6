/*
 * Carries one received alarm through processing: the parsed alarm data, the equipment it matched,
 * the camera IDs resolved for its channels, and flags for picture output and popup. Time, time
 * zone and summer time are not stored here but forwarded to AlarmData.SenderInfo, so AlarmData
 * must be set before these are used.
 */
using System;
using System.Collections.Generic;
using static Lorvolin.Bus.Asx.Logic.Equipments.AlarmEventArgs;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// 受信したアラームデータの情報
    /// 時刻・タイムゾーン・サマータイムは送信側機器情報メッセージのものを使います。
    /// </summary>
    public class ReceivedDataInfo
    {
        /// <summary>
        /// Filled only through AddCameraId; duplicates are kept, and the order follows the calls.
        /// </summary>
        private List<int> _cameraIdList = new List<int>();

        /// <summary>
        /// 受信データ
        /// </summary>
        public PanapAlarmData AlarmData { get; set; }

        /// <summary>
        /// FMサーバー連携アラーム情報
        /// </summary>
        public FaceMatchingAlarmData FMAlarmData { get; set; }

        /// <summary>
        /// 機器ID
        /// </summary>
        public int EquipmentId { get; set; }

        /// <summary>
        /// カメラIDリスト（アラームデータのチャンネル順）
        /// </summary>
        public List<int> CameraIdList
        {
            get { return _cameraIdList; }
        }

        /// <summary>
        /// 画像を出力するかどうか
        /// </summary>
        public bool Picout { get; set; }

        /// <summary>
        /// ポップアップするかどうか
        /// </summary>
        public bool Popup { get; set; }

        /// <summary>
        /// 4ストリームの設定が一致するかどうか
        /// </summary>
        public bool IsFourStreamMatch { get; set; }

        /// <summary>
        /// 送信側機器時刻(GMT)
        /// </summary>
        public DateTime Gmt
        {
            // Throws NullReferenceException while AlarmData is still null.
            get { return AlarmData.SenderInfo.Gmt; }
        }

        /// <summary>
        /// 送信側機器の時刻とGMTとの差異 [min]
        /// </summary>
        public int TimeZone
        {
            get { return AlarmData.SenderInfo.TimeZone; }
            // Writes through to the sender info, so the value seen via AlarmData changes as well.
            set { AlarmData.SenderInfo.TimeZone = value; }
        }

        /// <summary>
        /// サマータイムかどうか
        /// </summary>
        public bool Summertime
        {
            get { return AlarmData.SenderInfo.Summertime; }
            set { AlarmData.SenderInfo.Summertime = value; }
        }

        /// <summary>
        /// 送信側機器時刻を指定の分だけずらします（ASF900）。
        /// </summary>
        public int SetNewGMTForASF900
        {
            // Set-only: the assigned minute count is handed to SenderInfo.SetNewGMTForASF900, and
            // there is nothing to read back.
            set { AlarmData.SenderInfo.SetNewGMTForASF900(value); }
        }

        /// <summary>
        /// カメラIDを追加します。
        /// </summary>
        /// <param name="cameraId">カメラID</param>
        public void AddCameraId(int cameraId)
        {
            _cameraIdList.Add(cameraId);
        }

        /// <summary>
        /// データの中身を出力する
        /// </summary>
        public override string ToString()
        {
            // A null AlarmData adds nothing to the text instead of throwing, because string
            // concatenation treats null as empty.
            return AlarmData + "EquipmentId:" + EquipmentId + "\r\n" + "CameraId:" + String.Join(",", _cameraIdList) + "\r\n";
        }
    }
}
