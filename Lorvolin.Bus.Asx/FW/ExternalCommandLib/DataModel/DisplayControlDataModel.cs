using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.HttpCommandLib;

namespace Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel
{
    /// <summary>
    /// Fields left at -1 mean "not given" when a position list is supplied instead.
    /// </summary>
    public class DisplayControlDataModel
    {
        /// <summary>
        /// 外部コマンド種別
        /// </summary>
        public HttpCommandType CommandType { get; set; }

        /// <summary>
        /// 座標(カメラ画像に対する警報の座標) PosInfoListを設定する場合にはnullを設定すること
        /// </summary>
        public List<PosInfo> PosInfos { get; set; } = new List<PosInfo>();

        /// <summary>
        /// グループNo PosInfoListを設定する場合には-1を設定すること
        /// </summary>
        public int GroupNo { get; set; }

        /// <summary>
        /// シーケンス番号 PosInfoListを設定する場合には-1を設定すること
        /// </summary>
        public int SequenceNo { get; set; }

        /// <summary>
        /// 画面分割数 PosInfoListを設定する場合には-1を設定すること
        /// </summary>
        public int ScreenCount { get; set; }

        /// <summary>
        /// 連続再生の切替え間隔　PosInfoListを設定する場合には-1を設定すること
        /// </summary>
        public int Interval { get; set; } = -1;

        /// <summary>
        /// 赤枠判定種別 PosInfoListを設定する場合には-1を設定すること  0:SVM　1:INN
        /// </summary>
        public int JudgeScreenType { get; set; } = -1;

        /// <summary>
        /// Starts as an empty list, so callers can add frames without creating it first.
        /// </summary>
        public List<AlarmFrameInfo> AlarmFrameInfos { get; set; } = new List<AlarmFrameInfo>();

        /// <summary>
        /// 再生開始日時
        /// </summary>
        public DateTime PlayDate { get; set; } = DateTime.Now;
    }
}
