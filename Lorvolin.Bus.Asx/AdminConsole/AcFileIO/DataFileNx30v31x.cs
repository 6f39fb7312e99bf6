namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX300 v31x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx30v31x : DataFileCtrlNx
    {
    }
}
