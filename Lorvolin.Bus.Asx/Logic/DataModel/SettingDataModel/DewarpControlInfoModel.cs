/*
 * Serializable holder carrying only the ID of the camera that dewarp control applies to.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 歪み補正制御情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class DewarpControlInfoModel
    {
        public int CameraID { get; set; }
    }
}
