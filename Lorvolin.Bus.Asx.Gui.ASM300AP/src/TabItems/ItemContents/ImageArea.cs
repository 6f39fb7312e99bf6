namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 画像欄の定義
    /// </summary>
    public static class ImageArea
    {
        /// <summary>
        /// 画像の切替の種類（StartLive の relatedOperation の値。-1 は関連操作なし）
        /// </summary>
        public enum ImageChgType
        {
            /// <summary>カメラのシングル表示</summary>
            CamSgl = 0,
        }
    }
}
