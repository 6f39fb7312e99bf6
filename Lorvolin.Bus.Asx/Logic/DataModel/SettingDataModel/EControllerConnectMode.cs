/*
 * Controller connection mode enum whose only member, PreView, has the implicit value 0.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// コントローラー接続モード
    /// </summary>
    [Serializable]
    public enum EControllerConnectMode
    {
        PreView
    }
}
