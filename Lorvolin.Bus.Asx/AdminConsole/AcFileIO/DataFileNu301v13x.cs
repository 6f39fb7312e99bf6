namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// NU301 v13x 設定ファイルの読み込み
    /// </summary>
    public class DataFileNu301v13x : DataFileCtrlNx
    {
    }
}
