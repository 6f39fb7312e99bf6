namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 映像の取得先(briveBexComponent.DisplayImage の値)
    /// </summary>
    public enum CameraMode
    {
        /// <summary>
        /// カメラから直接取得
        /// </summary>
        PlayBack_Mode = 2,
    }
}
