/*
 * Pairs a layout sequence number with its screen count; both are 0 until set.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// レイアウト設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class LayoutSettingModel
    {
        public int LayoutSeq { get; set; }
        public int ScreenCount { get; set; }
    }
}
