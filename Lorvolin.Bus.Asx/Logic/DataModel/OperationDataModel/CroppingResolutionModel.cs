/*
 * Holds the same two ints as CroppingInfoModel, yet it is a separate type with no conversion
 * between the two.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// クロッピング解像度のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CroppingResolutionModel
    {
        public int CameraID { get; set; }
        public int CroppingType { get; set; }
    }
}
