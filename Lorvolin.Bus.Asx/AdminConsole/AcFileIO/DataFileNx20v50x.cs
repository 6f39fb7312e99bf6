namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX20 v50x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v50x : DataFileCtrlNx
    {
    }
}
