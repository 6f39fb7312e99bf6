namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v10x : DataFileCtrlNx
    {
    }
}
