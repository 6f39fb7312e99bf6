namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX30 v50x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx30v50x : DataFileCtrlNx
    {
    }
}
