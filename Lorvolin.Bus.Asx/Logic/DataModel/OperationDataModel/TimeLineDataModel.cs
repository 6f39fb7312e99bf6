using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// タイムライン情報のデータモデルクラス
    /// (タイムラインの1行＝映像エリアの1カメラ分の録画区間)
    /// </summary>
    [Serializable]
    public class TimeLineDataModel
    {
        /// <summary>
        /// カメラID(カメラの無い行は-1)
        /// </summary>
        public int CameraID { get; set; } = -1;

        /// <summary>
        /// カメラ名
        /// </summary>
        public string CameraName { get; set; }

        /// <summary>
        /// カメラアイコン(画面側の描画ブラシ)
        /// </summary>
        public object Icon { get; set; }

        /// <summary>
        /// 行番号(映像エリアの並び順)
        /// </summary>
        public int Line { get; set; }

        /// <summary>
        /// タイムライン描画フラグ(録画区間を持たない機器はfalse)
        /// </summary>
        public bool TimeLineFlg { get; set; }

        /// <summary>
        /// 録画区間(録画機のローカル日時・タイムゾーン・サマータイム)
        /// </summary>
        public Collection<TimeLineInfoResult> TimeLineInfoColl { get; set; } = new Collection<TimeLineInfoResult>();
    }
}
