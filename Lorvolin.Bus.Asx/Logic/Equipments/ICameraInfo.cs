namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラ情報（QueryCommand の "CameraInfo"）の機能を提供するインターフェース
    /// </summary>
    public interface ICameraInfo
    {
    }
}
