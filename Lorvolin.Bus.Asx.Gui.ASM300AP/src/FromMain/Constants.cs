namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// 運用クライアント（FromMain）の定数
    /// </summary>
    public static class Constants
    {
        /// <summary>利用可能一覧の種別（EnableCameraCollection.Contains の kind）</summary>
        public enum EQUIWPMENT_TYPE
        {
            Camera = 1,
        }
    }
}
