namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU300 v15x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu300v15x : DataFileCtrlNx
    {
    }
}
