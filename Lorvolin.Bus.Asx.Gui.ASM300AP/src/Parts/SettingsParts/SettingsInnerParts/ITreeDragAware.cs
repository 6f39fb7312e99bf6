namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Parts.SettingsParts.SettingsInnerParts
{
    /// <summary>
    /// ドラッグ元のノードを持つツリー（ドロップ先のツリーの Tag に入れる。AdvancedSettingInnerCameraRegister.RegistTree_Drop が呼ぶ）
    /// </summary>
    public interface ITreeDragAware
    {
        /// <summary>ドロップを受けた: ドラッグ操作を終える</summary>
        void DropNodeFromClearance();

        /// <summary>登録しないドロップ: ドラッグしたノードを捨てる</summary>
        void AbortDragingBackgroundChange();
    }
}
