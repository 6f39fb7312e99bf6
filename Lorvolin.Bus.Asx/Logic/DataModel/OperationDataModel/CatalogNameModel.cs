/*
 * Wraps a single CatalogName string, which stays null until set.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// 機種名のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CatalogNameModel
    {
        public string CatalogName { get; set; }
    }
}
