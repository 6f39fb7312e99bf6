namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 設定取得対象（CameraModel.GetTarget の値）
    /// </summary>
    public enum GetSettingTargetDefine
    {
        /// <summary>通常</summary>
        GET_SERVERSETDATA_TARGET_NORMAL = 0,
        /// <summary>PC-MOR</summary>
        GET_SERVERSETDATA_TARGET_PCMOR = 1,
    }
}
