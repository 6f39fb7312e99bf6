/*
 * Serializable holder for one key string, null until assigned.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 暗号化情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class CipherInfoData
    {
        public string CipherKey { get; set; }
    }
}
