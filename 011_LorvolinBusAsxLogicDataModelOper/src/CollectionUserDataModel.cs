using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// ユーザー情報一覧のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CollectionUserDataModel
    {
    }
}
