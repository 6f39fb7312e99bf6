using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 録画機設定ファイルの映像機種データ一覧
    /// </summary>
    public class PropEditorCameraData
    {
    }
}
