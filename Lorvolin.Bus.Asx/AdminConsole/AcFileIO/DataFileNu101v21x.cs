namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU101 v21x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu101v21x : DataFileCtrlNx
    {
    }
}
