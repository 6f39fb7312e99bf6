using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 録画機設定ファイルの分の値
    /// </summary>
    [Serializable]
    public enum MinuteIndex
    {

    }
}
