namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v43x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v43x : DataFileCtrlNx
    {
    }
}
