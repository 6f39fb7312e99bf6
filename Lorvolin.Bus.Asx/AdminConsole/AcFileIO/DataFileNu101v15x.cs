namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU101 v15x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu101v15x : DataFileCtrlNx
    {
    }
}
