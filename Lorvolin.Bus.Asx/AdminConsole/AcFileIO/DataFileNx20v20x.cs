namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v20x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v20x : DataFileCtrlNx
    {
    }
}
