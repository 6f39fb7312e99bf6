namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX300 v41x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx30v41x : DataFileCtrlNx
    {
    }
}
