/*
 * Names one camera preset by its camera ID and preset ID.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// プリセット情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class PresetInfoModel
    {
        public int CameraID { get; set; }
        public string PresetName { get; set; }
        public int PresetID { get; set; }
    }
}
