using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// 階層設定内映像のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HierarchyCameraModel
    {
        public int CameraID { get; set; }
    }
}
