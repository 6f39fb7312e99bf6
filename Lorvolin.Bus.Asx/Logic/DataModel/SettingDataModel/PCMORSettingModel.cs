/*
 * Serializable PC-MOR setting that carries only the target camera ID.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// PC MOR設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class PCMORSettingModel
    {
        public int CameraID { get; set; }
    }
}
