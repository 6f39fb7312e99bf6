namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// SSL通信(AdvancedSettingViewModel.SSL の値。SSLItem の行 0/1)
    /// </summary>
    public enum SSL
    {
        NotUse = 0,
        Use = 1,
    }
}
