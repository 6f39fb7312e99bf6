/*
 * Serializable record mapping a controller group number to a camera group, keeping the group's
 * name and screen count alongside it.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// コントローラーグループ番号設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ControllerGroupNumberSettingModel
    {
        public int ControllerGroupId { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public int ScreenCount { get; set; }
    }
}
