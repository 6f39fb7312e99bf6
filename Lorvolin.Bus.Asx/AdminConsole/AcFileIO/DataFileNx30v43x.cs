namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX300 v43x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx30v43x : DataFileCtrlNx
    {
    }
}
