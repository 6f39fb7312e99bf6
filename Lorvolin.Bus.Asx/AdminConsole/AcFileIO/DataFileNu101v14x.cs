namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU101 v14x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu101v14x : DataFileCtrlNx
    {
    }
}
