namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// カメラの AI プライバシーガード設定（CameraModel.AIPrivacyGuard の値。0:オフ 1:オン）
    /// </summary>
    public enum PrivacyGuardType
    {
        ON = 1,
    }
}
