namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 画像の取得先（imageInfo.getTarget の値）
    /// </summary>
    public enum GET_TARGET
    {
        /// <summary>カメラの SD カード</summary>
        GET_TARGET_SD = 2,
    }
}
