namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v31x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v31x : DataFileCtrlNx
    {
    }
}
