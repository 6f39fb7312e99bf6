using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// EControllerConnectMode
    /// </summary>
    [Serializable]
    public enum EControllerConnectMode
    {
        PreView
    }
}
