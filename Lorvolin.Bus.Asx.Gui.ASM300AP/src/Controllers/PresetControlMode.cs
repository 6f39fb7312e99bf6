namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// プリセット操作欄の設定モード（CameraControl.SetPresetControl）
    /// </summary>
    public enum PresetControlMode
    {
        /// <summary>初期化（選択エリアの切替時、先頭のプリセットを選ぶ）</summary>
        Init = 0,
        /// <summary>更新（プリセット登録成功時、選択を保つ）</summary>
        Update = 1,
    }
}
