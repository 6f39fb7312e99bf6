/*
 * Serializable camera group: key, name and screen count, plus the camera entries for each area.
 */
using System;
using System.Collections.ObjectModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// グループ設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class GroupSettingModel
    {
        public int CameraGroupSeq { get; set; }
        public int ScreenCount { get; set; }
        /// <summary>
        /// Starts empty rather than null, so entries can be added directly.
        /// </summary>
        public Collection<GroupSettingInfoModel> SettingInfoCollection { get; set; } = new Collection<GroupSettingInfoModel>();
        public string GroupName { get; set; }
    }
}
