namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU101 v13x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu101v13x : DataFileCtrlNx
    {
    }
}
