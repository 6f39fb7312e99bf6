namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 画像の取得先（ImageInfo.getTarget の値: 1 レコーダー経由、2 カメラ直接）
    /// </summary>
    public enum GetTargetType
    {
        /// <summary>SDカードの映像（LiveMonitorIP の SDリプレイと同じ 0）</summary>
        Video = 0,
    }
}
