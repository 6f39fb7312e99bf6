namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// フォルダーアイコンの種別（GetFolderIcon の引数。DBGroupFolderIconTypes と同じ値）
    /// </summary>
    public enum FolderType
    {
        /// <summary>閉じたフォルダー</summary>
        Folder = 0,
        /// <summary>閉じたフォルダー(選択中)</summary>
        FolderSelected = 1,
        /// <summary>開いたフォルダー</summary>
        FolderOpen = 2,
        /// <summary>開いたフォルダー(選択中)</summary>
        FolderOpenSelected = 3,
    }
}
