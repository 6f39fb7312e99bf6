/*
 * Pairs a camera ID with a cropping type as ints, both 0 until set.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// クロッピング設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CroppingInfoModel
    {
        public int CameraID { get; set; }
        public int CroppingType { get; set; }
    }
}
