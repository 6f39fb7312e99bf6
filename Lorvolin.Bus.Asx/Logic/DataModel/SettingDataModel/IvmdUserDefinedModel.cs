/*
 * Serializable iVMD user-defined item: a string Id, a display name and a separate integer key.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// iVMDユーザー定義のデータモデルクラス
    /// </summary>
    [Serializable]
    public class IvmdUserDefinedModel
    {
        public string Id { get; set; }
        public string ItemName { get; set; }
        public int IvmdUserDefinedId { get; set; }
    }
}
