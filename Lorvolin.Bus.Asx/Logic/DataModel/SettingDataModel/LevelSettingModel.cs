/*
 * Serializable permission level holding a list of category strings, empty by default rather than
 * null.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 権限レベル設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class LevelSettingModel
    {
        public List<string> CategoryCollection { get; set; } = new List<string>();
    }
}
