namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU101 v10x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu101v10x : DataFileCtrlNx
    {
    }
}
