/*
 * Serializable link between a POS terminal number and the camera tied to it.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// POS連動映像のデータモデルクラス
    /// </summary>
    [Serializable]
    public class POSLinkageCameraModel
    {
        public int CameraID { get; set; }
        public int POSNumber { get; set; }
    }
}
