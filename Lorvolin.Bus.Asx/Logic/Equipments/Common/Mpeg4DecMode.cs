namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// WebMediaのMPEG-4デコードモード(MPEG4DecMode)
    /// </summary>
    public enum Mpeg4DecMode
    {
        /// <summary>
        /// 全フレーム
        /// </summary>
        Mpeg4DecMode10 = 0,
        /// <summary>
        /// PC-MOR利用時
        /// </summary>
        Mpeg4DecMode30 = 2,
    }
}
