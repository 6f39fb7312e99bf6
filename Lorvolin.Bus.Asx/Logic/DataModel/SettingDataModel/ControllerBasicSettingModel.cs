/*
 * Serializable property bag for a controller's basic connection settings; it stores values only
 * and checks none of them.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// コントローラー基本設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class ControllerBasicSettingModel
    {
        public string ConnectionKey { get; set; }
        public int ConnectionMode { get; set; }
        public string IPAddress { get; set; }
    }
}
