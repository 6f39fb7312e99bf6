using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// クロッピング設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CroppingInfoModel
    {
    }
}
