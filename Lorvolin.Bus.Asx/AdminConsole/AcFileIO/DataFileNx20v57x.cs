namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v57x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v57x : DataFileCtrlNx
    {
    }
}
