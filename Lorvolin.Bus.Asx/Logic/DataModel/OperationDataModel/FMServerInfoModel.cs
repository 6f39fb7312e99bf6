/*
 * Holds server settings as plain serializable properties. NodeList starts as an empty list, so
 * entries can be added without a null check, though its setter can still replace it.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// FMServer情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class FMServerInfoModel
    {
        public string EncryptionKey { get; set; }
        public int OperationMode { get; set; }
        public int ParticularPersonServerInfo { get; set; }
        public List<string> NodeList { get; set; } = new List<string>();
        public string ServerVersion { get; set; }
    }
}
