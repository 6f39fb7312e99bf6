namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX300 v23x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx30v23x : DataFileCtrlNx
    {
    }
}
