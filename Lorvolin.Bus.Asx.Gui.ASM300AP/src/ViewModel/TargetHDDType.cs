namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    /// <summary>
    /// HDD情報検索の対象HDD(値はHDD情報検索の条件 0:全て 1:本体 2:増設全て 3～7:増設1～5)
    /// </summary>
    public enum TargetHDDType
    {
        ALL = 0,
        MAIN = 1,
        EXTENSION_ALL = 2,
        EXT1 = 3,
        EXT2 = 4,
        EXT3 = 5,
        EXT4 = 6,
        EXT5 = 7,
    }
}
