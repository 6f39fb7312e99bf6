namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU300 v13x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu300v13x : DataFileCtrlNx
    {
    }
}
