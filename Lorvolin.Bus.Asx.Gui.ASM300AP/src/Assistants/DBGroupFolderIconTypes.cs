namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// グループ階層フォルダーのアイコン種別（FolderType と同じ値）
    /// </summary>
    public enum DBGroupFolderIconTypes
    {
        /// <summary>閉</summary>
        Close = 0,
        /// <summary>閉(選択中)</summary>
        CloseSelected = 1,
        /// <summary>開</summary>
        Open = 2,
        /// <summary>開(選択中)</summary>
        OpenSelected = 3,
    }
}
