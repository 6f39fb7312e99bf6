namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NX200 v56x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNx20v56x : DataFileCtrlNx
    {
    }
}
