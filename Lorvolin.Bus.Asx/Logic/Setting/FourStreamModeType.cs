namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 4ストリームモード（CameraModel.FourStreamMode / EquipmentModel.FourStreamMode の値）
    /// </summary>
    public enum FourStreamModeType
    {
        /// <summary>既定（4ストリームなし）</summary>
        Default = 0,
        /// <summary>4分割（左優先）</summary>
        C4S_4Split_LeftPriority = 1,
        /// <summary>分割モード</summary>
        Cx4S_DivisionMode = 2,
    }
}
