namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// PC-MORの入力フレームレート（PCMORComponent.PcMorFrameRate の値）
    /// </summary>
    public enum PCMORFramerateValueDefine
    {
        /// <summary>1fps</summary>
        FRAMERATE_1FPS = 1,
        /// <summary>5fps</summary>
        FRAMERATE_5FPS = 5,
    }
}
