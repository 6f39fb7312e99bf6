/*
 * Serializable entry for one camera placed in a group layout: the area number it fills, plus its
 * camera ID, name and equipment ID.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// グループ設定内項目のデータモデルクラス
    /// </summary>
    [Serializable]
    public class GroupSettingInfoModel
    {
        public int AreaNo { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public int EquipmentId { get; set; }
    }
}
