using Lorvolin.Bus.Asx.FW.DateLib;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// VMD検索条件
    /// </summary>
    public class SearchCondition
    {
        /// <summary>
        /// 検索の種類
        /// </summary>
        public enum KindOfSearch
        {
            /// <summary>
            /// RECイベント検索
            /// </summary>
            RecordSearch,
            /// <summary>
            /// VMD検索
            /// </summary>
            Vmd,
            /// <summary>
            /// サムネイル検索
            /// </summary>
            Thum,
        }

        /// <summary>
        /// 検索の種類
        /// </summary>
        public KindOfSearch SearchType { get; set; }

        /// <summary>
        /// 検索開始日時
        /// </summary>
        public AsDateTime StartTime { get; set; }

        /// <summary>
        /// 検索終了日時
        /// </summary>
        public AsDateTime EndTime { get; set; }

        #region RECイベント検索条件(未指定は検索条件にしない)

        /// <summary>手動録画</summary>
        public SearchEventExistence ManualSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>スケジュール録画</summary>
        public SearchEventExistence ScheduleSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>緊急録画</summary>
        public SearchEventExistence EmergencySearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>サイトアラーム</summary>
        public SearchEventExistence CamAlmSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>端子アラーム</summary>
        public SearchEventExistence TrmSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>コマンドアラーム</summary>
        public SearchEventExistence ComSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>VMD録画</summary>
        public SearchEventExistence VmdSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>ビデオロス</summary>
        public SearchEventExistence LossSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>SDメモリバックアップ</summary>
        public SearchEventExistence SdBackupSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>テキスト有無</summary>
        public SearchEventExistence TextSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>ストリーム</summary>
        public SearchEventExistence StreamSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>iVMD サイトアラーム</summary>
        public SearchEventExistence iVMDtrmSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>iVMD 置去り検知</summary>
        public SearchEventExistence LeftDetectSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>iVMD 方向検知</summary>
        public SearchEventExistence DirectionDetectSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>iVMD 妨害検知</summary>
        public SearchEventExistence InterferenceDetectSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>iVMD 動き検知</summary>
        public SearchEventExistence MotionDetectSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>iVMD 滞留検知</summary>
        public SearchEventExistence RetentionDetectSearch { get; set; } = SearchEventExistence.Exclusion;

        /// <summary>
        /// iVMD ユーザー定義イベント(1始まりの番号, 検索対象か)
        /// </summary>
        public Dictionary<int, bool> IvmdUserDefinedDic { get; } = new Dictionary<int, bool>();

        #endregion

        #region VMD検索条件

        /// <summary>
        /// マスク間隔(選択インデックス)
        /// </summary>
        public int MaskInterval { get; set; }

        /// <summary>
        /// VMDエリアごとの座標
        /// </summary>
        public List<int[]> VmdCoordinates { get; } = new List<int[]>();

        /// <summary>エリア1の感度</summary>
        public int Sensitive1 { get; set; }

        /// <summary>エリア2の感度</summary>
        public int Sensitive2 { get; set; }

        /// <summary>エリア3の感度</summary>
        public int Sensitive3 { get; set; }

        /// <summary>エリア4の感度</summary>
        public int Sensitive4 { get; set; }

        #endregion

        #region サムネイル検索条件

        /// <summary>
        /// 抽出時間間隔(分)
        /// </summary>
        public int DisplayInterval { get; set; }

        #endregion
    }
}
