namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v11x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v11x : DataFileCtrlNx
    {
    }
}
