/*
 * Serializable camera group owned by one user (UserSeq), with its display order, name, detail
 * text, screen count and camera entries.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 個別グループ設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class IndividualGroupSettingModel
    {
        public int CameraGroupSeq { get; set; }
        public string GroupDetail { get; set; }
        public string GroupName { get; set; }
        public int Order { get; set; }
        public int ScreenCount { get; set; }
        /// <summary>
        /// Unlike GroupSettingModel, this holds a List rather than a Collection. It also starts
        /// empty instead of null.
        /// </summary>
        public List<GroupSettingInfoModel> SettingInfoCollection { get; set; } = new List<GroupSettingInfoModel>();
        public int UserSeq { get; set; }
    }
}
